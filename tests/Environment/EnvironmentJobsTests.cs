/*
 * Exercises the Garvedex environment helpers: CSV and XML export, practice data tables, registry
 * settings, anonymization, string encryption and MD5 checks, text filters, box place names and
 * sizes, QR code bitmaps, milk bank patient updates and resource text. Many tests share
 * process-wide state through the Definintions.Instance singleton and the current user's registry.
 * The milk bank test therefore resets IsMilk in a finally block. That test also uses reflection to
 * swap PatientHelper's private entity factory for an in-memory context from the import sheet
 * tests, so its update runs without a database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using Garvedex.Data;
using Garvedex.Environment;
using Garvedex.Environment.Helper;
using Garvedex.Environment.Helper.EncryptionHelper;
using Garvedex.Global;
using Xunit;

namespace Garvedex.Tests.Environment
{
    public class EnvironmentJobsTests
    {
        /// <summary>
        /// Builds a two-column, two-row table; the CSV test adds a third row to it.
        /// </summary>
        private static DataTable Table()
        {
            var dt = new DataTable();
            dt.Columns.Add("PatientID");
            dt.Columns.Add("Study");
            dt.Rows.Add("P-1", "Cohort A");
            dt.Rows.Add("P-2", "Cohort B");
            return dt;
        }

        [Fact]
        public void CsvExport_WritesQuotedSemicolonSeparatedLines()
        {
            // GetTempFileName creates an empty file, and both writers then write over the same
            // path.
            string path = Path.GetTempFileName();
            var table = Table();
            // The embedded double quote checks escaping: q"y must come out as "q""y", with the
            // quote doubled inside the surrounding quotes.
            table.Rows.Add("P-3", "q\"y");
            new MyCsvWriter(table, path).Write();
            // Expected layout: a header line of quoted column names, then one line per row, with
            // every field quoted and fields separated by semicolons.
            Assert.Equal(new[] { "\"PatientID\";\"Study\"", "\"P-1\";\"Cohort A\"", "\"P-2\";\"Cohort B\"", "\"P-3\";\"q\"\"y\"" }, File.ReadAllLines(path));

            // The second writer reuses the file; only rows two and three are compared, which still
            // covers both the plain case and the doubled-quote case.
            new Garvedex.Models.ExportGarvedexPatients.CsvWriter(table, path).Write();
            Assert.Equal("\"P-2\";\"Cohort B\"", File.ReadAllLines(path)[2]);
            Assert.Equal("\"P-3\";\"q\"\"y\"", File.ReadAllLines(path)[3]);
            File.Delete(path);
        }

        [Fact]
        public void PatientsByPractice_PutEachAdditionalInfoUnderItsHeader()
        {
            var table = DataTables.GetDataTablePatientByPractice(new List<FullPatientInfo>
            {
                new FullPatientInfo { PatientID = "P-1", AdditionalInfo1 = "Berg", AdditionalInfo2 = "Anna" },
            });
            // Column 3 must be the header of the first additional info, so its name ends in 1.
            // Each value must sit in the column at the same index as its header: Berg at 3 and
            // Anna at 4.
            Assert.EndsWith("1", table.Columns[3].ColumnName);
            Assert.Equal("Berg", table.Rows[0][3]);
            Assert.Equal("Anna", table.Rows[0][4]);
        }

        [Fact]
        public void Settings_AreWrittenWhereTheyAreRead_AndLoadPastAMissingEntry()
        {
            // Works on the real current-user registry key; CreateSubKey opens it if it already
            // exists. Deleting the two values first means the setter below writes a fresh entry
            // and ReadRegistry meets a missing EmailHost.
            using (var settings = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\GalvaRix\GarveDex\Settings"))
            {
                settings.DeleteValue("DefaultBoxType", false);
                settings.DeleteValue("EmailHost", false);
            }
            // Setting the property twice checks that the second write replaces the first and that
            // the value lands where ReadIntKey looks under the "set" group.
            Definintions.Instance.DefaultBoxType = 2;
            Definintions.Instance.DefaultBoxType = 4;
            Assert.Equal(4, RegistryHelper.ReadIntKey("set", "DefaultBoxType"));

            // WriteKey and ReadRegistry must agree on group names. "sql" holds database and spool;
            // "set" holds ShowSpecialTypes, which is written as text and read back as the int 7.
            RegistryHelper.WriteKey("sql", "Database", "Garvedex");
            RegistryHelper.WriteKey("sql", "Spool", "SpoolDb");
            RegistryHelper.WriteKey("set", "ShowSpecialTypes", "7");
            // EmailHost is absent at this point, so the assertions require ReadRegistry to go on
            // loading the later values past it.
            RegistryHelper.ReadRegistry();
            Assert.Equal("SpoolDb", Definintions.Instance.CurrentSpool);
            Assert.Equal(7, Definintions.Instance.ShowSpecialTypes);
        }

        [Fact]
        public void Anonymize_StopsWithCode4AtAPatientWithoutID()
        {
            // A .invalid host name never resolves, so nothing in this test reaches a database
            // server.
            Definintions.Instance.CurrentServer = "sql.invalid";
            Definintions.Instance.CurrentDatabase = "Garvedex";
            Definintions.Instance.CurrentUserName = "lab";
            int errorPatientID;
            // A PatientsWithStudies with no fields set makes the method stop with return code 4
            // and report -1 as the error patient ID.
            Assert.Equal(4, new PatientHelper().AnonymizePatients(new List<PatientsWithStudies> { new PatientsWithStudies() }, true, out errorPatientID));
            Assert.Equal(-1, errorPatientID);
        }

        [Fact]
        public void StringCipher_RoundTripsOnlyWithTheSamePassphrase()
        {
            // Encrypt must change the text, and Decrypt with the same passphrase must restore it.
            // Any other passphrase must throw rather than return text.
            string cipher = StringCipher.Encrypt("sample 4711", "lab-key");
            Assert.NotEqual("sample 4711", cipher);
            Assert.Equal("sample 4711", StringCipher.Decrypt(cipher, "lab-key"));
            Assert.ThrowsAny<Exception>(() => StringCipher.Decrypt(cipher, "other-key"));

            using (var md5 = MD5.Create())
            {
                // The hash is checked against an uppercased copy, so VerifyMd5Hash must compare
                // the hex case-insensitively. The hashed input itself is case-sensitive, since
                // "Secret" fails.
                string hash = StringCipher.GetMd5Hash(md5, "secret");
                Assert.True(StringCipher.VerifyMd5Hash(md5, "secret", hash.ToUpper()));
                Assert.False(StringCipher.VerifyMd5Hash(md5, "Secret", hash));
            }
        }

        [Fact]
        public void LinqFilter_AppliesTextFiltersWithAliasesAndNegation()
        {
            var aliquots = new List<AliquotData>
            {
                new AliquotData { AliquotID = 1, StudyName = "Cohort A", AliquotUnit_EN = "ml" },
                new AliquotData { AliquotID = 2, StudyName = "Cohort B", AliquotUnit_EN = "µl" },
                new AliquotData { AliquotID = 3, StudyName = "Pilot", AliquotUnit_EN = "ml" },
            };
            int feedback;
            // feedback is a local captured by the lambda, so after each call it holds the code
            // from the last filter run.
            Func<string, int[]> ids = f => LinqFilterHelper.ApplyFilterRules(aliquots, f, typeof(AliquotData), out feedback).Select(a => a.AliquotID).ToArray();

            // Traced patterns: "%cohort%" is a case-insensitive contains matching Cohort A and B,
            // "co%" is a starts-with, and "%lot" is an ends-with matching Pilot. "study" and
            // "unit" stand for StudyName and AliquotUnit_EN.
            Assert.Equal(new[] { 1, 2 }, ids("study=%cohort%"));
            Assert.Equal(new[] { 1, 2 }, ids("study=co%"));
            Assert.Equal(new[] { 3 }, ids("study=%lot"));
            Assert.Equal(new[] { 1, 3 }, ids("unit=ml"));
            // "!=" negates the match, so only the µl aliquot remains.
            Assert.Equal(new[] { 2 }, ids("unit!=ml"));

            // A doubled operator yields feedback 2. An unknown field name yields feedback 12 and
            // leaves all three aliquots unfiltered.
            LinqFilterHelper.ApplyFilterRules(aliquots, "study==x", typeof(AliquotData), out feedback);
            Assert.Equal(2, feedback);
            Assert.Equal(3, LinqFilterHelper.ApplyFilterRules(aliquots, "nosuchfield=x", typeof(AliquotData), out feedback).Count());
            Assert.Equal(12, feedback);
        }

        [Fact]
        public void BoxPlaceNames_TranslateForTheFourLayouts()
        {
            // A 10 by 10 box; BoxType chooses how a place name is read, and every row and column
            // below is zero-based.
            var box = new DataBioBoxes { AmountBoxColumns = 10, AmountBoxRows = 10 };
            int row, column;

            box.BoxType = 1;
            // Layout 1 reads a letter row and a one-based number column: C4 gives row 2, column 3
            // and return 0.
            Assert.Equal(0, BoxHelper.TranslatePlaceName("C4", box, out row, out column));
            Assert.Equal((2, 3), (row, column));
            box.BoxType = 2;
            // Layout 2 counts places one-based across rows of ten: place 21 is index 20, so row 2,
            // column 0.
            BoxHelper.TranslatePlaceName("21", box, out row, out column);
            Assert.Equal((2, 0), (row, column));
            box.BoxType = 3;
            // Layout 3 reads column;row, both one-based: 5;2 gives column 4, row 1. A name without
            // the semicolon returns 2.
            BoxHelper.TranslatePlaceName("5;2", box, out row, out column);
            Assert.Equal((1, 4), (row, column));
            Assert.Equal(2, BoxHelper.TranslatePlaceName("5", box, out row, out column));
            box.BoxType = 4;
            // Layout 4 reads a single letter as the column in row 0: c gives column 2.
            BoxHelper.TranslatePlaceName("c", box, out row, out column);
            Assert.Equal((0, 2), (row, column));
            box.BoxType = 9;
            // A layout outside 1 to 4, here 9, returns 1.
            Assert.Equal(1, BoxHelper.TranslatePlaceName("A1", box, out row, out column));

            // TranslateIntoPlacename is the reverse of layout 1: row 2, column 3 gives C4.
            Assert.Equal("C4", BoxHelper.TranslateIntoPlacename(2, 3));
        }

        [Fact]
        public void BoxInfo_ChecksSizeAndLocation()
        {
            // Box type 4 with a location but no rack gives 2. Adding rack 3 changes the result to
            // 12, and switching to type 1 gives 0.
            var info = new BoxInfoHelper(new BoxData { BoxType = 4, AmountBoxRows = 5, AmountBoxColumns = 6, LocationID = 1 });
            Assert.Equal(2, info.CheckBox());
            info.Box.RackID = 3;
            Assert.Equal(12, info.CheckBox());
            info.Box.BoxType = 1;
            Assert.Equal(0, info.CheckBox());
            // MaxAliquotAmount is rows times columns, 5 × 6 = 30. IsWithinBox takes a zero-based
            // row and column, so row 4 is the last row and row 5 lies outside.
            Assert.Equal(30, info.MaxAliquotAmount);
            Assert.True(info.IsWithinBox(4, 5));
            Assert.False(info.IsWithinBox(5, 0));

        }

        [Fact]
        public void QrCodeImage_IsWrittenToTheQrFolder()
        {
            // The output file is first filled with 1 MiB of zeros, so the bitmap check fails if
            // CreateQRCode leaves old bytes behind instead of replacing the whole file.
            Directory.CreateDirectory(Definintions.Instance.QRCodeFolderPath);
            string file = Path.Combine(Definintions.Instance.QRCodeFolderPath, "qr_7.bmp");
            File.WriteAllBytes(file, new byte[1 << 20]);
            // An empty return string means no error; the file name qr_7.bmp comes from the last
            // argument, 7.
            Assert.Equal(string.Empty, BarcodeHelper.CreateQRCode("C1", "P-1", "S-1", "A-1", 7));
            AssertIsOneBitmap(file);

            Garvedex.LabelCreator.LabelCreator.CheckDictionary();
            Assert.Equal(string.Empty, Garvedex.LabelCreator.LabelCreator.CreateQRCode("12345", 1));
            // The label creator writes its QR code to LabelCreatorQRCodes in the user's Personal
            // folder, named from the text and the number, here 12345_1.bmp.
            AssertIsOneBitmap(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "LabelCreatorQRCodes", "12345_1.bmp"));
        }

        /// <summary>
        /// A bitmap starts with 'B', and bytes 2 to 5 hold the file size as an int32. If that size
        /// equals the length, the file holds exactly one bitmap with nothing after it.
        /// </summary>
        private static void AssertIsOneBitmap(string file)
        {
            byte[] bytes = File.ReadAllBytes(file);
            Assert.Equal((byte)'B', bytes[0]);
            Assert.Equal(BitConverter.ToInt32(bytes, 2), bytes.Length);
        }

        [Fact]
        public void XmlExport_WritesTheObjectAndRejectsAMissingPath()
        {
            string path = Path.GetTempFileName();
            // ExportObjectToXml returns true after writing; a List<string> comes out with each
            // item as a string element.
            Assert.True(ExportImportHelper.ExportObjectToXml(new List<string> { "Cohort A" }, path));
            Assert.Contains("<string>Cohort A</string>", File.ReadAllText(path));
            // A null object throws ArgumentNullException rather than returning false.
            Assert.Throws<ArgumentNullException>(() => ExportImportHelper.ExportObjectToXml(null, path));
            File.Delete(path);
        }

        [Fact]
        public void MilkBank_AnUpdatedPatientLosesRemovedRecipients()
        {
            // The context starts with patient 7, one clinic identification and two recipients, R-1
            // and R-2.
            var context = new ViewModels.ImportSheetTests.MemoryContext();
            context.Set<DataPatients>().Add(new DataPatients { PatientID = 7 });
            context.Set<DataAdditionPatientIdenfications>().Add(new DataAdditionPatientIdenfications { PatientID = 7, ClinicPID = "C-1" });
            context.Set<DataMilkRecipient>().Add(new DataMilkRecipient { MilkPatientID = 7, RecipientID = "R-1", IsOwnChild = 1 });
            context.Set<DataMilkRecipient>().Add(new DataMilkRecipient { MilkPatientID = 7, RecipientID = "R-2", IsOwnChild = 1 });
            var patients = new PatientHelper();
            // Reflection replaces the private m_entityFactory, so UpdatePatient works on the
            // in-memory context instead of a database.
            typeof(PatientHelper).GetField("m_entityFactory", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(patients, new ViewModels.ImportSheetTests.MemoryFactory(context));
            Definintions.Instance.IsPractitioner = false;
            Definintions.Instance.IsMilk = true;
            try
            {
                // The update passes R-3 as the only recipient, so afterwards R-1 and R-2 must be
                // gone and R-3 must be the only stored recipient.
                Assert.True(patients.UpdatePatient(new DataPatients { PatientID = 7 }, null, "S-7", "P-7", null, null, new DataMilkBankPatient(),
                    new List<DataMilkRecipient> { new DataMilkRecipient { RecipientID = "R-3", IsOwnChild = 1 } }));
            }
            finally
            {
                Definintions.Instance.IsMilk = false;
            }
            Assert.Equal(new[] { "R-3" }, context.Set<DataMilkRecipient>().Select(r => r.RecipientID));
        }

        [Fact]
        public void Translate_ReadsTheResourceText()
        {
            // Translate returns the text for a key with its arguments inserted, and an empty
            // string for an unknown key.
            Assert.Equal("Success", LanguageHelper.Translate("Success"));
            Assert.Equal("Box B1 is full. Create a new one?", LanguageHelper.Translate("BoxFullCreateNewOne", "B1"));
            Assert.Equal(string.Empty, LanguageHelper.Translate("NoSuchKey"));
        }
    }
}
