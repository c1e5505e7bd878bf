/*
 * Reads an XML export of variable definitions and data, and turns the header row of a delimited
 * export into a MetaData map of column positions. The row helpers expect _meta to hold a map from
 * GetMetaData, because GetFollowUpDate, GetConsentDate, GetTherapies, GetPauses, GetDiagnoses,
 * GetInfectRisk and GetColumIndex all index a row array through it. Most cell values pass through
 * NoNeg, which turns the codes -55, -66, -77 and -99 and empty cells into a default. Date text is
 * parsed with DateTime under the current culture. Header lists can also be written to text files
 * beside the executable.
 */
using Garvedex.TPHIVextension;
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;

namespace Garvedex.TIARAextension
{
    /// <summary>
    /// Reports changes of Message to bound listeners through INotifyPropertyChanged.
    /// </summary>
    public class Fileprocessing : INotifyPropertyChanged
    {
        private void OnPropertyRaised(string propertyname)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
        }
        /// <summary>
        /// Starts with an empty handler, so raising the event works even when no listener has
        /// subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate (object s, PropertyChangedEventArgs e) { };

        PatientList _plist;
        MetaData _meta;
        string _message;
        /// <summary>
        /// Raises PropertyChanged("Message") only when the new text differs, so setting the same
        /// message twice notifies once.
        /// </summary>
        public string Message
        {
            get { return _message; }
            set
            {
                if (_message != value)
                {
                    _message = value;
                    OnPropertyRaised("Message");
                }
            }
        }
        /// <summary>
        /// Returns the data part of an Export deserialized from the given XML path. For an empty
        /// path or a missing file it returns a new, empty Data instead of throwing.
        /// </summary>
        public Data Load_XMLfile(string filepathname)
        {
            Data retData = new Data();
            if (!string.IsNullOrEmpty(filepathname) && File.Exists(filepathname))
            {
                XmlHelper xmlHelper = new XmlHelper();
                retData = xmlHelper.DeserializeFromFile<Export>(filepathname).data;
            }
            return retData;
        }
        /// <summary>
        /// Uses the same guards as Load_XMLfile, but takes the Variables part of the Export.
        /// </summary>
        public Variables Load_XMLVariables(string filepathname)
        {
            Variables retVariables = new Variables();
            if (!string.IsNullOrEmpty(filepathname) && File.Exists(filepathname))
            {
                XmlHelper xmlHelper = new XmlHelper();
                retVariables = xmlHelper.DeserializeFromFile<Export>(filepathname).Variables;
            }
            return retVariables;
        }
        /// <summary>
        /// Turns a raw value t0 into its code label when the variable has a code list, by taking
        /// the Text of the first code whose Key equals t0. If no key matches, the result is null.
        /// Without a code list, the fallback text tt comes back unchanged.
        /// </summary>
        string GetCodeText(Variable vv, string t0, string tt)
        {
            string retCodeText = string.Empty;
            if (vv.Codes != null && vv.Codes.Code != null)
            {
                retCodeText = vv.Codes.Code.Where(x => x.Key == t0).Select(y => y.Text).FirstOrDefault();
            }
            else retCodeText = tt;
            return retCodeText;
        }
        /// <summary>
        /// Builds the column map from the header row sgg. Each Index property gets the position of
        /// its header name, or -1 when that name is absent, and a row access with -1 later throws.
        /// Because of the try/catch, a null header array yields a MetaData with zero indexes and
        /// null lists instead of an exception.
        /// </summary>
        MetaData GetMetaData(string[] sgg)
        {
            MetaData retObj = new MetaData();
            try
            {
                retObj.FieldsCount = sgg.Length;
                if (retObj.Headers == null) retObj.Headers = new List<string>();
                // Headers keeps a copy of the header row, which GetColumIndex searches later.
                retObj.Headers = sgg.ToList<string>();
                retObj.IndexLfdn = retObj.Headers.ToList<string>().IndexOf("lfdn");
                retObj.IndexPID = retObj.Headers.ToList<string>().IndexOf("v_34e9f");
                retObj.IndexDOB = retObj.Headers.ToList<string>().IndexOf("v_4252");
                retObj.IndexGender = retObj.Headers.ToList<string>().IndexOf("v_146");
                retObj.IndexSeroConv = retObj.Headers.ToList<string>().IndexOf("v_1988");
                retObj.IndexConsentDate = retObj.Headers.ToList<string>().IndexOf("v_4251");
                retObj.IndexDecreaseFirst = retObj.Headers.ToList<string>().IndexOf("dupl1_dupl1_v_7764");
                retObj.IndexInfectRisk = retObj.Headers.ToList<string>().IndexOf("v_3135");

                retObj.IndexTherapy = retObj.Headers.ToList<string>().IndexOf("v_3995");
                retObj.IndexTherapyDate = retObj.Headers.ToList<string>().IndexOf("v_3996");
                retObj.BloddTaken = retObj.Headers.ToList<string>().IndexOf("v_4481");

                // These are follow-up counter columns keyed by their month number. GetFollowUpDate
                // looks them up by FUnumber and reads the entries for months 1, 3, 12, 24 and 36.
                retObj.FUlist = new List<MetaFU>();
                retObj.FUlist.Add(new MetaFU() { FUnumber = 0, IndexFU = retObj.Headers.ToList<string>().IndexOf("c_0001") });
                retObj.FUlist.Add(new MetaFU() { FUnumber = 1, IndexFU = retObj.Headers.ToList<string>().IndexOf("c_0002") });
                retObj.FUlist.Add(new MetaFU() { FUnumber = 3, IndexFU = retObj.Headers.ToList<string>().IndexOf("c_0003") });
                retObj.FUlist.Add(new MetaFU() { FUnumber = 12, IndexFU = retObj.Headers.ToList<string>().IndexOf("c_0004") });
                retObj.FUlist.Add(new MetaFU() { FUnumber = 24, IndexFU = retObj.Headers.ToList<string>().IndexOf("c_0005") });
                retObj.FUlist.Add(new MetaFU() { FUnumber = 36, IndexFU = retObj.Headers.ToList<string>().IndexOf("c_0006") });


                // Nine diagnosis slots, each with separate columns for the code, the free text and
                // the date. GetDiagnoses walks exactly these nine by position.
                retObj.DiagnoseList = new List<MetaDiagnose>();
                retObj.DiagnoseList.Add(new MetaDiagnose() { DiagnoseNumber = 1, IndexDiagnose = retObj.Headers.ToList<string>().IndexOf("v_4299"), IndexDiagnoseText = retObj.Headers.ToList<string>().IndexOf("v_4298"), IndexDiagnoseDate = retObj.Headers.ToList<string>().IndexOf("v_4300") });
                retObj.DiagnoseList.Add(new MetaDiagnose() { DiagnoseNumber = 2, IndexDiagnose = retObj.Headers.ToList<string>().IndexOf("v_4304"), IndexDiagnoseText = retObj.Headers.ToList<string>().IndexOf("v_4303"), IndexDiagnoseDate = retObj.Headers.ToList<string>().IndexOf("v_4305") });
                retObj.DiagnoseList.Add(new MetaDiagnose() { DiagnoseNumber = 3, IndexDiagnose = retObj.Headers.ToList<string>().IndexOf("v_4309"), IndexDiagnoseText = retObj.Headers.ToList<string>().IndexOf("v_4308"), IndexDiagnoseDate = retObj.Headers.ToList<string>().IndexOf("v_4310") });
                retObj.DiagnoseList.Add(new MetaDiagnose() { DiagnoseNumber = 4, IndexDiagnose = retObj.Headers.ToList<string>().IndexOf("v_4314"), IndexDiagnoseText = retObj.Headers.ToList<string>().IndexOf("v_4313"), IndexDiagnoseDate = retObj.Headers.ToList<string>().IndexOf("v_4315") });
                retObj.DiagnoseList.Add(new MetaDiagnose() { DiagnoseNumber = 5, IndexDiagnose = retObj.Headers.ToList<string>().IndexOf("v_4319"), IndexDiagnoseText = retObj.Headers.ToList<string>().IndexOf("v_4318"), IndexDiagnoseDate = retObj.Headers.ToList<string>().IndexOf("v_4325") });
                // The date index here points at the column that follows the diagnosis code, v_4325.
                retObj.DiagnoseList.Add(new MetaDiagnose() { DiagnoseNumber = 6, IndexDiagnose = retObj.Headers.ToList<string>().IndexOf("v_4324"), IndexDiagnoseText = retObj.Headers.ToList<string>().IndexOf("v_4323"), IndexDiagnoseDate = retObj.Headers.ToList<string>().IndexOf("v_4325") });
                retObj.DiagnoseList.Add(new MetaDiagnose() { DiagnoseNumber = 7, IndexDiagnose = retObj.Headers.ToList<string>().IndexOf("v_4329"), IndexDiagnoseText = retObj.Headers.ToList<string>().IndexOf("v_4328"), IndexDiagnoseDate = retObj.Headers.ToList<string>().IndexOf("v_4330") });
                retObj.DiagnoseList.Add(new MetaDiagnose() { DiagnoseNumber = 8, IndexDiagnose = retObj.Headers.ToList<string>().IndexOf("v_4334"), IndexDiagnoseText = retObj.Headers.ToList<string>().IndexOf("v_4333"), IndexDiagnoseDate = retObj.Headers.ToList<string>().IndexOf("v_4335") });
                retObj.DiagnoseList.Add(new MetaDiagnose() { DiagnoseNumber = 9, IndexDiagnose = retObj.Headers.ToList<string>().IndexOf("v_4339"), IndexDiagnoseText = retObj.Headers.ToList<string>().IndexOf("v_4338"), IndexDiagnoseDate = retObj.Headers.ToList<string>().IndexOf("v_4340") });

                retObj.IndexSecContactsHomo = retObj.Headers.ToList<string>().IndexOf("v_3144");
                retObj.IndexDrugUse = retObj.Headers.ToList<string>().IndexOf("v_3145");
                retObj.IndexHAEM = retObj.Headers.ToList<string>().IndexOf("v_3146");
                retObj.IndexTRAN = retObj.Headers.ToList<string>().IndexOf("v_3147");
                retObj.IndexHET = retObj.Headers.ToList<string>().IndexOf("v_3148");
                retObj.IndexENDE = retObj.Headers.ToList<string>().IndexOf("v_3149");
                retObj.IndexANR1 = retObj.Headers.ToList<string>().IndexOf("v_3150");
                retObj.IndexANR2 = retObj.Headers.ToList<string>().IndexOf("v_3128");

                // Four pause slots, each with an IndexPauseVon and an IndexPauseBis column.
                // GetPauses reads all four by position, the first as the start and the second as
                // the end.
                retObj.PauseList = new List<MetaPause>();
                retObj.PauseList.Add(new MetaPause() { PauseNumber = 1, IndexPauseVon = retObj.Headers.ToList<string>().IndexOf("v_4001"), IndexPauseBis = retObj.Headers.ToList<string>().IndexOf("v_4003") });
                retObj.PauseList.Add(new MetaPause() { PauseNumber = 2, IndexPauseVon = retObj.Headers.ToList<string>().IndexOf("v_4006"), IndexPauseBis = retObj.Headers.ToList<string>().IndexOf("v_4008") });
                retObj.PauseList.Add(new MetaPause() { PauseNumber = 3, IndexPauseVon = retObj.Headers.ToList<string>().IndexOf("v_4011"), IndexPauseBis = retObj.Headers.ToList<string>().IndexOf("v_4013") });
                retObj.PauseList.Add(new MetaPause() { PauseNumber = 4, IndexPauseVon = retObj.Headers.ToList<string>().IndexOf("v_4016"), IndexPauseBis = retObj.Headers.ToList<string>().IndexOf("v_4018") });

                retObj.IndexVirusLoad = retObj.Headers.ToList<string>().IndexOf("v_4255");
                retObj.IndexCD4 = retObj.Headers.ToList<string>().IndexOf("v_4268");
            }
            catch { }
            return retObj;
        }

        /// <summary>
        /// Overwrites header_csv.txt in the executable's folder with one trimmed header per line,
        /// UTF-8 encoded. A null or empty list leaves any existing file untouched.
        /// </summary>
        void WriteColumnHeaderToFile(List<string> lst)
        {
            string exec_dir = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            string filepathName = Path.Combine(exec_dir, "header_csv.txt");
            if (lst != null && lst.Count > 0)
            {
                using (var writer = new StreamWriter(filepathName, false, Encoding.UTF8))
                {
                    foreach (var item in lst)
                        writer.WriteLine(item.Trim());
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Writes each XML variable as index|name|label, so the third variable gives a line
        /// starting with 2|. The prefix goes in front of the fixed name header_xml.txt, and the
        /// file is replaced on each call. A null vars throws, and an empty Variable list writes no
        /// file.
        /// </summary>
        public void WriteColumnHeaderToFile(Variables vars, string dateinamenprefix = "")
        {
            int i = 0;
            string exec_dir = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            string filepathName = Path.Combine(exec_dir, dateinamenprefix + "header_xml.txt");
            if (vars.Variable.Count > 0)
            {
                using (var writer = new StreamWriter(filepathName, false, Encoding.UTF8))
                {
                    foreach (var item in vars.Variable)
                    {
                        string line = string.Empty;
                        string nn = item.Name;
                        string ll = item.Label;
                        line = string.Format("{0}|{1}|{2}", i, nn, ll);
                        writer.WriteLine(line);
                        i++;
                    }
                    writer.Close();
                }
            }
        }
        /// <summary>
        /// Converts the XML variables into VariableStruct items whose Index is their position in
        /// the list, matching the numbering in header_xml.txt. Codes is always a list, empty when
        /// the variable has none, and null code keys or texts become empty strings.
        /// </summary>
        public List<VariableStruct> GetXMLVariables(Variables vars)
        {
            int i = 0;
            List<VariableStruct> retLst = new List<VariableStruct>();

            if (vars.Variable.Count > 0)
            {
                foreach (var item in vars.Variable)
                {
                    List<CodeStruct> codes = new List<CodeStruct>();
                    string line = string.Empty;
                    string nn = item.Name;
                    string ll = item.Label;
                    string tt = item.Type;
                    Codes cc = item.Codes;
                    if (cc != null && cc.Code != null && cc.Code.Count > 0)
                    {
                        foreach (var cci in cc.Code)
                        {
                            codes.Add(new CodeStruct() { Key = cci.Key ?? "", Value = cci.Text ?? "" });
                        }
                    }
                    retLst.Add(new VariableStruct() { Index = i, Name = nn, Label = ll, DataType = tt, Codes = codes });
                    i++;
                }
            }
            return retLst;
        }
        /// <summary>
        /// Parses a full ten-character date, or a shorter month-year text by prefixing day 01.
        /// Under a culture that reads day.month.year, "03.2015" becomes "01.03.2015". Anything
        /// else, including a ten-character text that fails to parse, yields 1 January 1900, and a
        /// null argument throws on Length.
        /// </summary>
        DateTime GetDate(string dtStr)
        {
            DateTime dt;
            if (dtStr.Length == 10 && DateTime.TryParse(dtStr, out dt))
                return dt;
            else if (dtStr.Length < 10 && DateTime.TryParse("01." + dtStr, out dt))
                return dt;
            else
                return DateTime.Parse("01.01.1900 00:00:00");
        }
        /// <summary>
        /// Returns the parsed date or null. Empty, null and unparsable text all give null, so
        /// callers can tell missing dates apart from real ones.
        /// </summary>
        DateTime? GetNullDate(string dtStr)
        {
            DateTime dt;
            if (DateTime.TryParse(dtStr, out dt))
                return dt;
            else
                return null;
        }
        /// <summary>
        /// Estimates the latest follow-up date by adding months to the consent date, weighting each
        /// follow-up counter by the gap to the previous visit. Example: consent 10.01.2015 with
        /// counters 1, 1 and 1 for months 1, 3 and 12 gives 1 + 2 + 9 = 12 months, so 10.01.2016. A
        /// missing column or a bad index is swallowed by the catch and gives null.
        /// </summary>
        DateTime? GetFollowUpDate(string[] sgg)
        {
            /*
            +1 >> 1
            +2 >> 3
            +9 >> 12
            +12 >> 24
            +12 >> 36
            */
            DateTime? dt = null;
            try
            {
                // This is the same lookup as _meta.IndexConsentDate, done through the header list.
                int iConsentDate = GetColumIndex("v_4251");
                // FirstOrDefault gives 0 when no entry has this FUnumber, so the first column of
                // the row would be read instead.
                int ifu1 = _meta.FUlist.Where(x => x.FUnumber == 1).Select(y => y.IndexFU).FirstOrDefault();
                int ifu3 = _meta.FUlist.Where(x => x.FUnumber == 3).Select(y => y.IndexFU).FirstOrDefault();
                int ifu12 = _meta.FUlist.Where(x => x.FUnumber == 12).Select(y => y.IndexFU).FirstOrDefault();
                int ifu24 = _meta.FUlist.Where(x => x.FUnumber == 24).Select(y => y.IndexFU).FirstOrDefault();
                int ifu36 = _meta.FUlist.Where(x => x.FUnumber == 36).Select(y => y.IndexFU).FirstOrDefault();
                int addMonth = 0;
                int ifu1m = 0, ifu3m = 0, ifu12m = 0, ifu24m = 0, ifu36m = 0;
                // NoNeg turns missing codes into "0". A non-numeric cell fails TryParse and adds
                // nothing.
                if (int.TryParse(NoNeg(sgg[ifu1], "0"), out ifu1m)) addMonth += ifu1m;
                if (int.TryParse(NoNeg(sgg[ifu3], "0"), out ifu3m)) addMonth += ifu3m * 2;
                if (int.TryParse(NoNeg(sgg[ifu12], "0"), out ifu12m)) addMonth += ifu12m * 9;
                if (int.TryParse(NoNeg(sgg[ifu24], "0"), out ifu24m)) addMonth += ifu24m * 12;
                if (int.TryParse(NoNeg(sgg[ifu36], "0"), out ifu36m)) addMonth += ifu36m * 12;

                // Without a parsable consent date no follow-up date is returned, whatever the
                // counters say.
                DateTime? dateOfConsent = GetNullDate(sgg[iConsentDate]);
                if (dateOfConsent.HasValue)
                    dt = dateOfConsent.Value.AddMonths(addMonth);
            }
            catch { }
            return dt;
        }
        /// <summary>
        /// Reads the consent column of one row. The ?? guards against a null cell, and text that
        /// does not parse gives null.
        /// </summary>
        DateTime? GetConsentDate(string[] sgg)
        {
            string compStr = sgg[_meta.IndexConsentDate] ?? "";
            DateTime? dt = null;
            DateTime dtt;
            if (DateTime.TryParse(compStr, out dtt))
                dt = dtt;
            return dt;
        }
        /// <summary>
        /// Maps a yes/no cell: "1" gives yes and "0" gives no. The missing codes, empty text and
        /// any other value give nc.
        /// </summary>
        string GetYesNoNc(string sInput)
        {
            string ret = "nc";
            string[] nc = { "-55", "-66", "-77", "-99" };
            if (!string.IsNullOrEmpty(sInput) && !nc.Where(x => x == sInput).Any())
            {
                switch (sInput)
                {
                    case "1":
                        ret = "yes";
                        break;
                    case "0":
                        ret = "no";
                        break;
                    default:
                        break;
                }
            }
            return ret;
        }
        /// <summary>
        /// Wraps the single therapy column and its date into a one-item list.
        /// </summary>
        List<TherapyStruct> GetTherapies(string[] sgg)
        {
            List<TherapyStruct> ret = new List<TherapyStruct>();
            ret.Add(new TherapyStruct() { Therapies = sgg[_meta.IndexTherapy], TherapyDate = GetNullDate(sgg[_meta.IndexTherapyDate]) });
            return ret;
        }
        /// <summary>
        /// Always returns four entries, one per pause slot, even when both dates are null. An index
        /// of -1 from a missing header throws here, since there is no catch.
        /// </summary>
        List<MetaPauseStruct> GetPauses(string[] sgg)
        {
            List<MetaPauseStruct> ret = new List<MetaPauseStruct>();
            for (int i = 0; i < 4; i++)
            {
                ret.Add(new MetaPauseStruct()
                {
                    PauseBegin = GetNullDate(sgg[_meta.PauseList[i].IndexPauseVon]),
                    PauseEnd = GetNullDate(sgg[_meta.PauseList[i].IndexPauseBis])
                });
            }
            return ret;
        }
        /// <summary>
        /// Returns the position of a header name, or -1 when no header map is loaded, the name is
        /// empty or the header is absent.
        /// </summary>
        int GetColumIndex(string ColumnName)
        {
            int retInt = -1;
            if (_meta != null && _meta.Headers != null && !string.IsNullOrEmpty(ColumnName))
            {
                try
                {
                    retInt = _meta.Headers.ToList<string>().IndexOf(ColumnName);
                }
                catch { }
            }
            return retInt;
        }
        /// <summary>
        /// Collects only filled diagnosis slots. A slot counts when its code or its text survives
        /// NoNeg, so a slot holding only a date is skipped. DiagDateTxt keeps the cleaned text,
        /// while DiagDate holds its parsed value or null.
        /// </summary>
        List<DiagnosisStruct> GetDiagnoses(string[] sg)
        {
            List<DiagnosisStruct> ret = new List<DiagnosisStruct>();
            for (int i = 0; i < 9; i++)
            {
                if (NoNeg(sg[_meta.DiagnoseList[i].IndexDiagnose]) != "" || NoNeg(sg[_meta.DiagnoseList[i].IndexDiagnoseText]) != "")
                {
                    ret.Add(new DiagnosisStruct()
                    {
                        DiagText = NoNeg(sg[_meta.DiagnoseList[i].IndexDiagnoseText]),
                        ICD10 = NoNeg(sg[_meta.DiagnoseList[i].IndexDiagnose]),
                        DiagDateTxt = NoNeg(sg[_meta.DiagnoseList[i].IndexDiagnoseDate]),
                        DiagDate = GetNullDate(NoNeg(sg[_meta.DiagnoseList[i].IndexDiagnoseDate]))
                    });
                }
            }
            return ret;
        }
        /// <summary>
        /// With AsText, a cleaned code from 1 to 9 becomes its German category label, and any other
        /// or non-numeric value gives an empty string. With AsText false, the cleaned raw code is
        /// returned, so "-99" becomes empty.
        /// </summary>
        string GetInfectRisk(string[] sgg, bool AsText = true)
        {
            string ret = string.Empty;
            string compStr = NoNeg(sgg[_meta.IndexInfectRisk]);
            if (AsText)
            {
                int iret;
                if (int.TryParse(compStr, out iret))
                {
                    switch (iret)
                    {
                        case 1:
                            ret = "Sexuelle Kontakte unter Männern";
                            break;
                        case 2:
                            ret = "iv-Drogengebrauch";
                            break;
                        case 3:
                            ret = "Hämophilie";
                            break;
                        case 4:
                            ret = "Bluttransfusion/-produkte (außer Hämophilie)";
                            break;
                        case 5:
                            ret = "Heterosexuelle Kontakte";
                            break;
                        case 6:
                            ret = "Patient/in aus Endemiegebiet (siehe Hinweisblatt)";
                            break;
                        case 7:
                            ret = "Berufliche Exposition (Medizinberufe)";
                            break;
                        case 8:
                            ret = "Prä-/perinatale Infektion";
                            break;
                        case 9:
                            ret = "Andere Risiken";
                            break;
                        default:
                            break;
                    }
                }
            }
            else
                ret = compStr;
            return ret;
        }
        /// <summary>
        /// Cleans a cell: empty text and the codes -55, -66, -77 and -99 give Default, and anything
        /// else comes back as is. For example, NoNeg("-77", "0") returns "0" and NoNeg("4") returns
        /// "4".
        /// </summary>
        string NoNeg(string sgt, string Default = "")
        {
            string retStr = string.Empty;
            string[] nc = { "-55", "-66", "-77", "-99" };
            if (!string.IsNullOrEmpty(sgt) && !nc.Where(x => x == sgt).Any())
                retStr = sgt;
            else
                retStr = Default;
            return retStr;
        }
    }
}
