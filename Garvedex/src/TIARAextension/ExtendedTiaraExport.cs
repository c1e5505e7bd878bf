using Garvedex.TPHIVextension;
using System;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;

namespace Garvedex.TIARAextension
{
    /// <summary>
    /// Extended by specific properties for initializing the TIARA export, e.g. UI connection
    /// </summary>
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    public class ExtendedTiaraExport : INotifyPropertyChanged
    {
        private string _message { get; set; }
        private string _xmlfilename { get; set; }

        /// <summary>
        /// Raises PropertyChanged so a bound UI picks up the new value. The event starts with an
        /// empty delegate, so it is never null.
        /// </summary>
        private void OnPropertyRaised(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public string Message
        {
            get { return _message; }
            // Every assignment notifies the UI, even when the text is unchanged. This lets each
            // step of the export show up as progress.
            set { _message = value; OnPropertyRaised("Message"); }
        }

        /// <summary>
        /// Gets or sets the name of the GARVEDEX database.
        /// </summary>
        /// <value>
        /// The name of the database.
        /// </value>
        public string DatabaseName_ { get; set; }

        /// <summary>
        /// Gets or sets the name of the GARVEDEX server.
        /// </summary>
        /// <value>
        /// The name of the server.
        /// </value>
        public string ServerName_ { get; set; }

        /// <summary>
        /// Gets or sets the path to the TIARA export XML.
        /// </summary>
        /// <value>
        /// The path XML_exportfile.
        /// </value>
        public string XML_exportfilepath_ { get; set; }

        /// <summary>
        /// Gets or sets the user for DB connection.
        /// </summary>
        /// <value>
        /// User name.
        /// </value>
        public string DbUser_ { get; set; }

        /// <summary>
        /// Gets or sets the user password.
        /// </summary>
        /// <value>
        /// The password of the GARVEDEX user.
        /// </value>
        public string DbUserPwd_ { get; set; }

        /// <summary>
        /// Gets or sets the output file path.
        /// </summary>
        /// <value>
        /// The output XML file.
        /// </value>
        public string OutputFilePath_ { get; set; }
        /// <summary>
        /// Starts the tiara export process.
        /// </summary>
        public void StartTiaraExportProcess()
        {
            // City is fixed to "multiple" and appears in the default output file name.
            InputData _inpData = new InputData
            {
                Purpose = ResearchPurpose.Tiara,
                ResearchStudyIdentification = "Tiara",
                City = "multiple",
                XML_FilePath = XML_exportfilepath_,
                DatabaseName = DatabaseName_,
                ServerName = ServerName_,
                DbUser = DbUser_,
                DbUserPwd = DbUserPwd_,
                OutputFilePath = OutputFilePath_
            };
            Run(_inpData);
        }
        /// <summary>
        /// Runs the specified input.
        /// </summary>
        /// <param name="inp">The inp.</param>
        private void Run(InputData inp)
        {
            PatientList FilteredCohort = null;
            Data xmldata = null;
            Variables xmlvars = null;
            Fileprocessing prc = new Fileprocessing();
            List<string> cohortPIDstrings = new List<string>();

            if (inp != null)
            {
                _xmlfilename = inp.XML_FilePath;
                // The XML is loaded only when a path is given. Without one, xmldata and xmlvars
                // stay null.
                if (!String.IsNullOrEmpty(_xmlfilename))
                {
                    Message = "Lade XML Daten ...";
                    xmldata = prc.Load_XMLfile(_xmlfilename);
                    xmlvars = prc.Load_XMLVariables(_xmlfilename);
                }
                // Stores the database name in shared state before the registry is queried.
                Commons.GarvedexTiaraName = inp.DatabaseName;
                CommonScripts.SetConnection(inp.ServerName, inp.DatabaseName, inp.DbUser, inp.DbUserPwd);
            }
            if (xmldata == null)
            {
                Message = "Keine XML Daten geladen.";
                return;
            }
            List<VariableStruct> xmlVariables = prc.GetXMLVariables(xmlvars);
            Message = "GarveDex-Daten werden ergänzt ...";
            // Keeps only IDs from the "v_1" element that do not start with a minus sign and do not
            // contain "test" in any letter case. For example, "-12" and "TestPat" are dropped,
            // while "4711" is kept. Empty IDs from rows without that element still pass the
            // filter.
            cohortPIDstrings = ExtractPIDs(xmldata, "v_1").Where(x => !x.StartsWith("-") & x.IndexOf("test", StringComparison.OrdinalIgnoreCase) < 0)
                                    .Select(y => y).ToList();
            // Turns the filtered ID list into a single string for the registry query. The biodata
            // therefore covers only patients that survived the filter above.
            BioDataRows dbBioGarvedex = GetTiaraBioData(CommonScripts.CreateSQLarray(cohortPIDstrings));

            Message = "Daten werden kombiniert ...";
            DataCombining oData = new DataCombining();
            OutputStructs DOut = oData.CombineTiaraTheme(FilteredCohort, xmldata, dbBioGarvedex);
            // Attaches the variable definitions from the study XML to the combined result so they
            // are written together with it.
            DOut.Vartructs = xmlVariables;
            RunTiaraExport(DOut, inp);
        }

        /// <summary>
        /// Runs the TIARA export from the XML outputs.
        /// </summary>
        /// <param name="dout">TIARA export the output XML structures.</param>
        /// <param name="inp">The user input XML structures.</param>
        private void RunTiaraExport(OutputStructs dout, InputData inp)
        {
            try
            {
                DataTable resultsettable = new DataTable();
                Message = "Write to xml";
                TiaraPatientDataToXML pdatexmlWriter = new TiaraPatientDataToXML();
                string outpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Garvedex_TiaraExports");
                if (!Directory.Exists(outpath)) Directory.CreateDirectory(outpath);
                // The timestamp goes down to milliseconds, so repeated runs do not overwrite each
                // other. For example, a run at 14:05:07.123 on 3 March 2024 writes
                // TIARA_multiple_PatientData_20240303_1405_07-123.xml.
                string dfln = Path.Combine(outpath, "TIARA_" + inp.City + "_PatientData_" + DateTime.Now.ToString("yyyyMMdd_HHmm_ss-fff") + ".xml");
                // A non-empty OutputFilePath replaces the generated name in the documents folder
                // completely. The default folder is still created in that case.
                if (inp != null && !String.IsNullOrEmpty(inp.OutputFilePath)) dfln = inp.OutputFilePath;
                pdatexmlWriter.WritePatientToXML(dout, dfln);
                Message = "XML done and saved";
            }
            catch (Exception ex)
            {
                // Any failure while writing is shown to the UI through Message instead of being
                // thrown. Callers must read Message to learn whether the export worked.
                Message = "StartExport:\n" + ex.Message;
            }
        }
        /// <summary>
        /// Gets the TIARA biodata.
        /// </summary>
        /// <param name="PIDcsv">The cohort PIDs.</param>
        /// <returns>All data requested by TIARA specifications</returns>
        private BioDataRows GetTiaraBioData(string PIDcsv)
        {
            Database garvedexDb = new Database();
            DataTable garvedexTiaraData = new DataTable();
            garvedexTiaraData = garvedexDb.GetDataTable(CommonScripts.GetTiaraDataForXMLExport(PIDcsv), CommonScripts.PIDParameter(PIDcsv));
            // An empty PID means no filtering, so every returned row is kept.
            BioDataRows bioTable = GetBioDataRows(garvedexTiaraData, "");
            return bioTable;
        }

        /// <summary>
        /// Gets the biodata rows.
        /// </summary>
        /// <param name="dt">Biodata query results.</param>
        /// <param name="PID">The patient PID.</param>
        /// <returns>List of biodata</returns>
        private BioDataRows GetBioDataRows(DataTable dt, string PID)
        {
            BioDataRows outputRows = new BioDataRows();
            outputRows.ItemArray = new List<object[]>();
            List<ColumnInfo> ColumnData = new List<ColumnInfo>();
            int i = 0;
            IEnumerable<object> varresult;
            foreach (var col in dt.Columns)
            {
                // Records each column's name and the short name of its CLR type, for example
                // "String" or "Int32", in table order.
                ColumnData.Add(new ColumnInfo { ColumnName = col.ToString(), DataType = dt.Columns[i].DataType.Name });
                i++;
            }
            outputRows.ColumnData = ColumnData;
            if (!String.IsNullOrEmpty(PID))
                varresult = dt.AsEnumerable().ToArray().Where(x => x.ItemArray[0].ToString() == PID).ToList();
            else
                varresult = dt.AsEnumerable().ToArray().ToList();
            foreach (DataRow tr in varresult)
                outputRows.ItemArray.Add(tr.ItemArray);
            return outputRows;
        }

        /// <summary>
        /// Extracts the PIDs.
        /// </summary>
        /// <param name="patdat">The patient data, e.g. from XML.</param>
        /// <param name="element">The element which should be used for identification task, default "v_34e9f"</param>
        /// <returns></returns>
        private List<string> ExtractPIDs(Data patdat, string element = "v_34e9f")
        {
            List<string> patlist = new List<string>();
            foreach (var p in patdat.Row)
            {
                // Null rows are skipped, so the result can be shorter than the number of rows.
                if (p != null)
                    patlist.Add(GetElement(p, element));
            }
            return patlist;
        }
        /// <summary>
        /// Gets the XML inner text by its tag name.
        /// </summary>
        /// <param name="rw">The rw.</param>
        /// <param name="header">The header.</param>
        /// <returns>inner text of XML node based on name</returns>
        private string GetElement(dynamic rw, string header)
        {
            string iText = String.Empty;
            try
            {
                foreach (var cln in rw)
                    if (cln.LocalName.Equals(header, StringComparison.OrdinalIgnoreCase)) { iText = cln.InnerText; break; }
            }
            catch { }
            return iText;
        }
    }
}
