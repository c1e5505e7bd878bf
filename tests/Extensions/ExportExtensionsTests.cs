/*
 * Tests the TIARA and TPHIV survey export extensions: variable listing, date conversion, combining
 * survey rows with biobank rows, and writing the combined data as XML. WriteSurvey builds a survey
 * export for any list of PIDs in a per-test temporary folder. A test can add PIDs to
 * m_withoutConsent beforehand to blank their consent date. The full export runs point at localhost
 * port 1, so no biobank data can be read. The combination tests instead pass biobank rows in
 * directly as a BioDataRows with a column list and object arrays.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garvedex.TIARAextension;
using Garvedex.TPHIVextension;
using Xunit;

namespace Garvedex.Tests.Extensions
{
    public class ExportExtensionsTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder and its own
        /// consent set.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "exports-" + Guid.NewGuid().ToString("N"));
        private readonly HashSet<string> m_withoutConsent = new HashSet<string>();

        /// <summary>
        /// A survey export: 33 variables per row; v_1 (index 5) and v_34e9f (index 32) hold the PID,
        /// v_39420 a medication code (5 Amoxicillin), u_gender a coded value, v_2 the consent date
        /// (empty for the PIDs in m_withoutConsent), v_24192 and v_30016 a surgery code and date,
        /// v_62810 and v_62807 the years since the main diagnosis and its month, v_62802 and v_28486
        /// a pathogen and its cultivation date, whose resistance code (v_29857) is left empty, and
        /// v_3135, the TPHIV infection risk, asked but unanswered.
        /// </summary>
        private string WriteSurvey(params string[] pids)
        {
            Directory.CreateDirectory(m_dir);
            // Unused slots keep the placeholder names v_9 plus their index. The fixed variables
            // take indexes 0 to 6 and 32, and the seven answers fill indexes 7 to 13.
            var names = Enumerable.Range(0, 33).Select(i => "v_9" + i).ToArray();
            names[0] = "lfdn"; names[1] = "u_gender"; names[2] = "v_2"; names[3] = "v_13"; names[5] = "v_1";
            names[6] = "v_39420"; names[32] = "v_34e9f";
            var answers = new Dictionary<string, string> { { "v_24192", "5-123" }, { "v_30016", "2023-05-01" }, { "v_62810", "3" }, { "v_62807", "3" },
                { "v_62802", "Staphylococcus aureus" }, { "v_28486", "2024-03-05" }, { "v_3135", "" } };
            int slot = 7;
            foreach (var n in answers.Keys)
                names[slot++] = n;
            // Each variable is declared with a label and a type; only u_gender is int and carries
            // a code list.
            var xml = new StringBuilder("<export date=\"2026-12-01\"><missings numeric=\"-99\" text=\"-99\" text_empty=\"\" /><variables>");
            foreach (var n in names)
                xml.Append("<variable name=\"" + n + "\" type=\"" + (n == "u_gender" ? "int" : "string") + "\"><label>Label " + n + "</label>"
                    + (n == "u_gender" ? "<codes><code key=\"1\">male</code><code key=\"2\">female</code></codes>" : "") + "</variable>");
            xml.Append("</variables><data>");
            int lfdn = 1;
            foreach (var pid in pids)
            {
                xml.Append("<row>");
                foreach (var n in names)
                {
                    // lfdn counts rows from 1. Every variable without a fixed value or an answer
                    // is written empty.
                    string value = n == "v_1" || n == "v_34e9f" ? pid : n == "lfdn" ? (lfdn++).ToString() : n == "u_gender" ? "2"
                        : n == "v_2" ? (m_withoutConsent.Contains(pid) ? "" : "2020-06-15") : n == "v_13" ? "45" : n == "v_39420" ? "5"
                        : answers.ContainsKey(n) ? answers[n] : "";
                    xml.Append("<" + n + ">" + value + "</" + n + ">");
                }
                xml.Append("</row>");
            }
            xml.Append("</data></export>");
            string path = Path.Combine(m_dir, "survey.xml");
            File.WriteAllText(path, xml.ToString());
            return path;
        }

        [Fact]
        public void SurveyVariables_AreListedAndWrittenAsHeaderList()
        {
            var fp = new Garvedex.TIARAextension.Fileprocessing();
            // Load_XMLVariables reads the variable declarations, and GetXMLVariables turns them
            // into indexed entries with name, label, type and codes.
            var vars = fp.Load_XMLVariables(WriteSurvey("T01-0001"));
            var list = fp.GetXMLVariables(vars);

            Assert.Equal(33, list.Count);
            Assert.Equal((1, "u_gender", "Label u_gender", "int"), (list[1].Index, list[1].Name, list[1].Label, list[1].DataType));
            Assert.Equal(new[] { "1=male", "2=female" }, list[1].Codes.Select(c => c.Key + "=" + c.Value));
            // A variable without a code list gets an empty Codes collection, not null.
            Assert.Empty(list[0].Codes);

            // The folder is passed with a trailing slash; header_xml.txt gets one line per
            // variable, written as index|name|label.
            fp.WriteColumnHeaderToFile(vars, m_dir + "/");
            Assert.Equal("5|v_1|Label v_1", File.ReadAllLines(Path.Combine(m_dir, "header_xml.txt"))[5]);
        }

        [Fact]
        public void TiaraExport_WritesTheXmlWhenNoBiobankAnswers()
        {
            string output = Path.Combine(m_dir, "tiara.xml");
            // Three PIDs, including "-12" and "TestPat", are checked against a database on the
            // closed port 1, so no biobank answers come back.
            var export = new ExtendedTiaraExport
            {
                XML_exportfilepath_ = WriteSurvey("T01-0001", "-12", "TestPat"),
                ServerName_ = "localhost,1", DatabaseName_ = "Garvedex", DbUser_ = "lab", DbUserPwd_ = "pw",
                OutputFilePath_ = output
            };
            export.StartTiaraExportProcess();

            // With no biobank data the XML is still written; it contains XMLIMPORT but no patient
            // data set.
            Assert.Equal("XML done and saved", export.Message);
            string xml = File.ReadAllText(output);
            Assert.Contains("XMLIMPORT", xml);
            Assert.DoesNotContain("PatientDataSet>", xml);

            export.XML_exportfilepath_ = "";
            export.StartTiaraExportProcess();
            // An empty survey path stops the run with this message; the TIARA message ends in a
            // period, and the TPHIV one does not.
            Assert.Equal("Keine XML Daten geladen.", export.Message);
        }

        [Fact]
        public void ExportDates_KeepAYearAloneAndTheDateOfATimedValue()
        {
            // In both extensions a year alone becomes the 15th of January of that year. dNZ drops
            // the time of day and returns a SQL Server CONVERT with style 104, which reads
            // dd.mm.yyyy.
            Assert.Equal("2020-01-15", new Garvedex.TIARAextension.ConversionHelper().ConvertDRAROTECInstanceDate("2020"));
            Assert.Equal("2020-01-15", new Garvedex.TPHIVextension.ConversionHelper().ConvertDRAROTECInstanceDate("2020"));
            Assert.Equal("CONVERT(datetime, '01.03.2024 00:00:00', 104)", new Garvedex.TIARAextension.ConversionHelper().dNZ("2024-03-01 08:30", ""));
            Assert.Equal("CONVERT(datetime, '01.03.2024 00:00:00', 104)", new Garvedex.TPHIVextension.ConversionHelper().dNZ("2024-03-01 08:30", ""));
        }

        [Fact]
        public void TiaraCombination_JoinsSurveyAndBiobankRowsIntoPatientSets()
        {
            var fp = new Garvedex.TIARAextension.Fileprocessing();
            // T02-0002 loses its consent date, and T03-0003 has no biobank rows.
            m_withoutConsent.Add("T02-0002");
            var survey = fp.Load_XMLfile(WriteSurvey("T01-0001", "T02-0002", "T03-0003"));
            var columns = new[] { "PID", "SampleID", "ExaminationStartDate", "SampleTypeID", "DecreaseDate", "SampleContainerID", "InitialAmount", "InitialAmountUnitID" };
            // Three biobank rows: two samples for T01-0001, where 4712 has amount 0, and one for
            // T02-0002.
            var bio = new BioDataRows
            {
                ColumnData = columns.Select(c => new ColumnInfo { ColumnName = c, DataType = "String" }).ToList(),
                ItemArray = new List<object[]>
                {
                    new object[] { "T01-0001", 4711, "2024-03-01T08:00:00", 1, "2024-03-01T09:00:00", 2, "5", 83 },
                    new object[] { "T01-0001", 4712, "2024-03-02T08:00:00", 1, "2024-03-02T09:00:00", 2, "0", 83 },
                    new object[] { "T02-0002", 4713, "2024-03-03T08:00:00", 1, "2024-03-03T09:00:00", 2, "2.5", 83 },
                }
            };

            // CombineTiaraTheme keeps every survey PID in survey order. T01-0001 gets both of its
            // samples, and T03-0003 gets no biobank data at all.
            var dout = new Garvedex.TPHIVextension.DataCombining().CombineTiaraTheme(null, survey, bio);
            Assert.Equal(new[] { "T01-0001", "T02-0002", "T03-0003" }, dout.Pstr.Select(r => r.PID));
            Assert.Equal(2, dout.Pstr[0].GarvedexData.SampleRows.Count);
            Assert.Null(dout.Pstr[2].GarvedexData);

            string output = Path.Combine(m_dir, "combined.xml");
            // Only two patient data sets and two master samples are written, though three PIDs and
            // three sample rows went in.
            new TiaraPatientDataToXML().WritePatientToXML(dout, output);
            string xml = File.ReadAllText(output);
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(xml, "<PatientDataSet").Count);
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(xml, "<MasterSample>").Count);
            Assert.Contains("4711", xml);
            Assert.Contains("4713", xml);
            Assert.Contains(">5-123<", xml);
            Assert.Matches("<SURGERY_DATE>\\s*<Date>2023-05-01<", xml);
            // The genus is the first word of the pathogen name, in capitals.
            Assert.Contains("<PTG_GENUS>STAPHYLOCOCCUS<", xml);
            // v_62810 = 3 years and v_62807 = month 3 give the first of March three years before
            // the current year, for example 2022-03-01 when run in 2025.
            Assert.Contains(">" + (DateTime.Now.Year - 3) + "-03-01<", xml);
            // Medication code 5 sets bacterial infection treatment to Y and viral infection
            // treatment to N.
            Assert.Matches("DRAROTEC_TX_BACTERIAL_INFECTION_TREATMENT</[^>]+>\\s*<[^>]+>Y<", xml);
            Assert.Matches("DRAROTEC_TX_VIRAL_INFECTION_TREATMENT</[^>]+>\\s*<[^>]+>N<", xml);
        }

        [Fact]
        public void TPHivExport_KeepsOnlyPatientsFoundOnBothSides()
        {
            string output = Path.Combine(m_dir, "tphiv.xml");
            var export = new ExtendedTPHivExport
            {
                XML_exportfilepath_ = WriteSurvey("H01-0001"),
                ServerName_ = "localhost,1", DatabaseName_ = "Garvedex", DbUser_ = "lab", DbUserPwd_ = "pw",
                OutputFilePath_ = output
            };
            // H01-0001 cannot be found in the database on the closed port, so it is left out of
            // the written file.
            export.StartTPHivExportProcess();

            Assert.Equal("XML done and saved", export.Message);
            Assert.DoesNotContain("H01-0001", File.ReadAllText(output));

            export.XML_exportfilepath_ = "";
            export.StartTPHivExportProcess();
            Assert.Equal("Keine XML Daten geladen", export.Message);
        }

        [Fact]
        public void TPHivCombination_WritesAPatientWhoseInfectionRiskIsUnanswered()
        {
            // TPHIV biobank rows also carry aliquot columns; this one holds aliquot 17 of sample
            // 4811.
            var survey = new Garvedex.TPHIVextension.Fileprocessing().Load_XMLfile(WriteSurvey("H01-0001"));
            var columns = new[] { "PID", "SampleID", "ExaminationStartDate", "SampleTypeID", "DecreaseDate", "SampleContainerID", "AliquotID", "AliquotTypeID", "AliAmount", "AliAmountUnitID" };
            var bio = new BioDataRows
            {
                ColumnData = columns.Select(c => new ColumnInfo { ColumnName = c, DataType = "String" }).ToList(),
                ItemArray = new List<object[]> { new object[] { "H01-0001", 4811, "2024-03-01T08:00:00", 1, "2024-03-01T09:00:00", 2, 17, 1, "0.5", 83 } }
            };

            var dout = new Garvedex.TPHIVextension.DataCombining().CombineTPHivTheme(null, survey, bio);
            string output = Path.Combine(m_dir, "tphiv-combined.xml");
            new TPhivPatientDataToXML().WritePatientToXML(dout, output);

            // The empty infection risk answer (v_3135) must not drop the patient: exactly one data
            // set is written.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(output), "<PatientDataSet"));
        }
    }
}
