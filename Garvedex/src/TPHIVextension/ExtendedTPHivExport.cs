/*
 * Runs a TPHiv export. Connection and path settings go into an InputData, and the source XML is
 * loaded for patient rows and variable definitions. One patient identifier is taken from each row,
 * the matching database records are fetched, and both sources are combined and written to a new
 * XML file. Progress and errors reach a bound UI only through Message, and the database connection
 * is configured through static members before the query runs.
 */
using Garvedex.TIARAextension;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.IO;

namespace Garvedex.TPHIVextension
{
    public class ExtendedTPHivExport : INotifyPropertyChanged
    {
        //property of string to update / notify UI when having change
        private string _message { get; set; }
        private string _xmlfilename { get; set; }

        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        private void OnPropertyRaised(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
        /// <summary>
        /// Unlike Fileprocessing.Message, there is no equality check, so assigning the same text
        /// again still raises PropertyChanged.
        /// </summary>
        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnPropertyRaised("Message");
            }
        }

        public string DatabaseName_ { get; set; }
        public string ServerName_ { get; set; }
        public string XML_exportfilepath_ { get; set; }
        public string DbUser_ { get; set; }
        public string DbUserPwd_ { get; set; }
        public string OutputFilePath_ { get; set; }

        /// <summary>
        /// Fixes the purpose, the study identification and the city "multiple", which later becomes
        /// the organisation value and part of the default file name; the public properties must be
        /// set before this call.
        /// </summary>
        public void StartTPHivExportProcess()
        {
            var input = new InputData()
            {
                Purpose = ResearchPurpose.TPHiv,
                ResearchStudyIdentification = "TTU Hiv",
                City = "multiple",
                XML_FilePath = XML_exportfilepath_,
                DatabaseName = DatabaseName_,
                ServerName = ServerName_,
                DbUser = DbUser_,
                DbUserPwd = DbUserPwd_,
                OutputFilePath = OutputFilePath_
            };
            Run(input);
        }

        /// <summary>
        /// Each step sets Message before it starts, so if a step throws, Message still names the
        /// step that was running.
        /// </summary>
        private void Run(InputData inp)
        {
            List<string> pids = new List<string>();
            Data xmlData = null;
            Variables variables = null;
            Fileprocessing fp = new Fileprocessing();

            if (inp != null)
            {
                _xmlfilename = inp.XML_FilePath;
                if (!string.IsNullOrEmpty(_xmlfilename))
                {
                    Message = "Lade XML Daten ...";
                    // Each loader deserializes the file separately and returns an empty object,
                    // not null, for a path that does not exist, so the check below catches only a
                    // missing input or an empty path.
                    xmlData = fp.Load_XMLfile(_xmlfilename);
                    variables = fp.Load_XMLVariables(_xmlfilename);
                }
                Commons.GarvedexTPHivName = inp.DatabaseName;
                // This must run before GetTPHIVBioData queries the database, and it runs only when
                // an input is given.
                CommonScripts.SetConnection(inp.ServerName, inp.DatabaseName, inp.DbUser, inp.DbUserPwd);
            }

            // Without an input or path nothing is loaded, and the export stops here.
            if (xmlData == null)
            {
                Message = "Keine XML Daten geladen";
                return;
            }
            List<VariableStruct> vars = fp.GetXMLVariables(variables);

            Message = "GarveDex-Daten werden ergänzt ...";
            // Every non-null row yields one entry, which is an empty string when the row has no
            // element with that name.
            pids = ExtractPIDs(xmlData, "v_34e9f").ToList<string>(); //only for Hiv
            BioDataRows biosaved = GetTPHIVBioData(pids.CreateSQLarray());
            Message = "Daten werden kombiniert ...";
            DataCombining dc = new DataCombining();
            OutputStructs output_  = dc.CombineTPHivTheme(null, xmlData, biosaved);
            // Keeps only entries where both GarvedexData and SurveyData are set; for example, 10
            // entries of which 3 lack either leave 7.
            var ldv = output_.Pstr.Where(x => x.GarvedexData != null && x.SurveyData != null).ToList();
            output_.Pstr = ldv;
            // The variable list parsed from the same XML replaces whatever the combining step put
            // there.
            output_.Vartructs = vars;
            RunTPHivExport(output_, inp);
        }

        /// <summary>
        /// Any exception from creating the folder or writing the file becomes a Message made of
        /// "StartExport:", a line break and the exception text, and it is not rethrown.
        /// </summary>
        private void RunTPHivExport(OutputStructs dout, InputData inp)
        {
            try
            {
                DataTable dt = new DataTable();
                Message = "Write to xml";
                //write to xml
                TPhivPatientDataToXML _ptphiv = new TPhivPatientDataToXML();
                _ptphiv._OrgaAG = inp.City;

                // The folder under the user's Personal folder is created even when OutputFilePath
                // is set, because that override is applied only afterwards.
                string outputFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Garvedex_TPHivExports");
                if (!Directory.Exists(outputFolder)) Directory.CreateDirectory(outputFolder);
                // A timestamp down to milliseconds keeps repeated exports within the same minute
                // from sharing a name.
                string outputFilename = Path.Combine(outputFolder, "TPHIV_" + inp.City + "_PatientData_" + DateTime.Now.ToString("yyyyMMdd_HHmm_ss-fff") + ".xml");
                if (inp != null && !string.IsNullOrEmpty(inp.OutputFilePath)) outputFilename = inp.OutputFilePath;
                _ptphiv.WritePatientToXML(dout, outputFilename);
                Message = "XML done and saved";
            }
            catch (Exception ex)
            {
                Message = string.Concat(new object[]
				{
					"StartExport:",
					"\n",
					ex.Message
				});
                return;
            }
        }

        /// <summary>
        /// A single query covers all identifiers, and the same string feeds both the SQL text and
        /// its parameter; the empty PID filter keeps every returned row.
        /// </summary>
        private BioDataRows GetTPHIVBioData(string PIDcsv)
        {
            Database db = new Database();
            DataTable dt = new DataTable();
            dt = db.GetDataTable(CommonScripts.GetTPHivDataForXMLExport(PIDcsv), CommonScripts.PIDParameter(PIDcsv));
            BioDataRows rows = GetBioDataRows(dt, "");
            return rows;
        }

        /// <summary>
        /// The counter c follows the column index alongside the foreach, so each ColumnInfo pairs a
        /// column name with its CLR type name. An empty PID keeps all rows; otherwise PID "A12"
        /// keeps only rows whose first column reads "A12".
        /// </summary>
        private BioDataRows GetBioDataRows(DataTable dt, string PID)
        {
            BioDataRows rows = new BioDataRows();
            rows.ItemArray = new List<object[]>();
            List<ColumnInfo> inf = new List<ColumnInfo>();
            int c = 0;
            foreach (var col in dt.Columns)
            {
                inf.Add(new ColumnInfo() { ColumnName = col.ToString(), DataType = dt.Columns[c].DataType.Name });
                c++;
            }
            rows.ColumnData = inf;

            var dr = string.IsNullOrEmpty(PID) ?
                dt.AsEnumerable().ToArray().ToList() :
                dt.AsEnumerable().ToArray().Where(x => x.ItemArray[0].ToString() == PID).ToList();
            foreach (dynamic rw in dr)
                rows.ItemArray.Add(rw.ItemArray);
            return rows;
        }

        private List<string> ExtractPIDs (Data patdat, string element ="v_34e9f")
        {
            List<string> pids = new List<string>();
            foreach (dynamic rw in patdat.Row)
            {
                if (rw != null)
                    pids.Add(GetElement(rw, element).ToString());
            }
            return pids;
        }

        /// <summary>
        /// Function extracts data value from a dynamic variabale array (from XML)
        /// </summary>
        /// <param name="rw">Row array containing all the data items</param>
        /// <param name="header">Index column header of selected item</param>
        /// <returns>Value of selected item</returns>
        private string GetElement(dynamic rw, string header)
        {
            string element = string.Empty;
            // The match is by local name, ignoring case, and the first match wins; an exception
            // while walking the nodes is swallowed and yields an empty string, as when nothing
            // matches.
            try
            {
                foreach (dynamic nd in rw)
                {
                    if (nd.LocalName.Equals(header, StringComparison.OrdinalIgnoreCase))
                    {
                        element = nd.InnerText;
                        break;
                    }
                }
            }
            catch { }
            return element;
        }
    }
}
