using Garvedex.TIARAextension;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Garvedex.TPHIVextension
{
    public class DataCombining {

        /// <summary>
        /// The column index of where the POSITION patient ID located
        /// </summary>
        private int _piddataindex { get; set; }

        /// <summary>
        /// Combine the Pheart and survey data, then output it in the form of a class.
        /// </summary>
        /// <param name="pl">A list of patient IDs that asked to be analyzed</param>
        /// <param name="patdat">The survey data</param>
        /// <param name="br">The BioPhysics data</param>
        /// <returns>A combined OutputStructs with "null" when there is no data from either side of the data.</returns>
        [Obsolete("use CombineTPHivTheme instead", true)]
        public OutputStructs CombineThem(PatientList pl, Data patdat, BioDataRows br)
        {
            List<string> PatIDList = new List<string>();
            OutputStructs ostr = new OutputStructs();

            DataStructCollection SensorDataM = new DataStructCollection();
            DataStructCollection SurveyDataM = new DataStructCollection();
            
            SensorDataM = GarvedexToMatrix(br);
            SurveyDataM = XMLDatatoMatrix(patdat);

            List<PatDataStruct> SensorDataM_useful = SensorDataM.patdata.Where(x => x.PID != "").ToList();
            List<PatDataStruct> SurveyDataM_useful = SurveyDataM.patdata.Where(y => y.PID != "").ToList();

            List<string> PIDSensorList = SensorDataM.patdata.Select(x => x.PID).ToList();
            List<string> PIDSurveyList = SurveyDataM.patdata.Select(x => x.PID).ToList();

            List<string> IntersectPIDList = PIDSensorList.Intersect(PIDSurveyList).ToList();
            
            //Join the two and make them into the same membersss
            ostr.Pstr = new List<RowStruct>();
            PatDataStruct SensorD;
            PatDataStruct SurveyD;

            foreach (string ID in PIDSurveyList)
            {
                SensorD = null;
                SurveyD = null;
                
                foreach (PatDataStruct pat in SensorDataM.patdata)
                {
                    if (pat.PID ==ID)
                    {
                        SensorD = pat;
                        break;
                    }
                }

                foreach (PatDataStruct pat in SurveyDataM.patdata)
                {
                    if (pat.PID == ID)
                    {
                        SurveyD = pat;
                        break;
                    }
                }
                
                ostr.Pstr.Add(new RowStruct()
                {
                    PID = ID,
                    GarvedexData = SensorD,
                    SurveyData = SurveyD,
                });
            }



            return ostr;
        }

        /// <summary>
        /// Combine the Pheart and survey data, then output it in the form of a class.
        /// (Outdated version)
        /// </summary>
        /// <param name="pl">A list of patient IDs that asked to be analyzed</param>
        /// <param name="patdat">The survey data</param>
        /// <param name="br">The BioPhysics data</param>
        /// <returns>A combined OutputStructs with "null" when there is no data from either side of the data.</returns>
        [Obsolete("use CombineTPHivTheme instead", true)]
        public OutputStructs CombineThem_OLD(PatientList pl, Data patdat, BioDataRows br)
        {
            List<string> PatIDList = new List<string>();
            OutputStructs ostr = new OutputStructs();

            DataStructCollection SensorDataM = new DataStructCollection();
            DataStructCollection SurveyDataM = new DataStructCollection();
            
            SensorDataM = GarvedexToMatrix(br);
            SurveyDataM = XMLDatatoMatrix(patdat);

            List<PatDataStruct> SensorDataM_useful = SensorDataM.patdata.Where(x => x.PID != "").ToList();
            List<PatDataStruct> SurveyDataM_useful = SurveyDataM.patdata.Where(y => y.PID != "").ToList();

            List<string> PIDSensorList = SensorDataM.patdata.Select(x => x.PID).ToList();
            List<string> PIDSurveyList = SurveyDataM.patdata.Select(x => x.PID).ToList();

            List<string> IntersectPIDList = PIDSensorList.Intersect(PIDSurveyList).ToList();
            
            //Join the two and make them into the same members
            ostr.Pstr = new List<RowStruct>();
            PatDataStruct SensorD;
            PatDataStruct SurveyD;

            foreach (string ID in PIDSurveyList)
            {
                SensorD = null;
                SurveyD = null;
                
                foreach (PatDataStruct pat in SensorDataM.patdata)
                {
                    if (pat.PID == ID)
                    {
                        SensorD = pat;
                        break;
                    }
                }

                foreach (PatDataStruct pat in SurveyDataM.patdata)
                {
                    if (pat.PID == ID)
                    {
                        SurveyD = pat;
                        break;
                    }
                }
                
                ostr.Pstr.Add(new RowStruct()
                {
                    PID = ID,
                    GarvedexData = SensorD,
                    SurveyData = SurveyD,
                });
            }


            return ostr;
        }

        /// <summary>
        /// Combine the Tiara and TP HIV data, then output it in the form of a class.
        /// </summary>
        /// <param name="pl">A list of patient IDs that asked to be analyzed</param>
        /// <param name="patdat">The survey data</param>
        /// <param name="br">The data file</param>
        /// <returns>A combined OutputStructs with "null" when there is no data from either side of the data.</returns>
        public OutputStructs CombineTPHivTheme(PatientList pl, Data patdat, BioDataRows br)
        {
            List<string> PatIDList = new List<string>();
            OutputStructs ostr = new OutputStructs();

            DataStructCollection SensorDataM = new DataStructCollection();
            DataStructCollection SurveyDataM = new DataStructCollection();
            
            SensorDataM = TPhivToMatrix(br);
            SurveyDataM = XMLTPhivDatatoMatrix(patdat);

            List<string> PIDSensorList = SensorDataM.patdata.Select(x => x.PID).ToList();
            List<string> PIDSurveyList = SurveyDataM.patdata.Select(x => x.PID).ToList();

            List<string> IntersectPIDList = PIDSensorList.Intersect(PIDSurveyList).ToList();
            
            //Join the two and make them into the same membersss
            ostr.Pstr = new List<RowStruct>();
            PatDataStruct SensorD;
            PatDataStruct SurveyD;

            //Into RowStructs
            foreach (string ID in PIDSurveyList.Union(PIDSensorList))
            {
                SensorD = null;
                SurveyD = null;
                
                foreach (PatDataStruct pat in SensorDataM.patdata)
                {
                    if (pat.PID ==ID)
                    {
                        SensorD = pat;
                        break;
                    }
                }

                foreach (PatDataStruct pat in SurveyDataM.patdata)
                {
                    if (pat.PID == ID)
                    {
                        SurveyD = pat;
                        break;
                    }
                }
                
                ostr.Pstr.Add(new RowStruct()
                {
                    PID = ID,
                    GarvedexData = SensorD,
                    SurveyData = SurveyD,
                });
            }



            return ostr;
        }

        /// <summary>
        /// Combine the TIARA survey data with the biobank rows of the same PIDs, one row per survey PID.
        /// </summary>
        /// <param name="pl">A list of patient IDs that asked to be analyzed</param>
        /// <param name="patdat">The survey data</param>
        /// <param name="br">The biobank rows</param>
        /// <returns>A combined OutputStructs with "null" when there is no data from either side of the data.</returns>
        public TIARAextension.OutputStructs CombineTiaraTheme(TIARAextension.PatientList pl, TIARAextension.Data patdat, BioDataRows br)
        {
            DataStructCollection SensorDataM = TPhivToMatrix(br);
            DataStructCollection SurveyDataM = XMLTiaraDatatoMatrix(new Data() { Row = patdat?.Row });
            TIARAextension.OutputStructs ostr = new TIARAextension.OutputStructs();
            ostr.Pstr = new List<TIARAextension.RowStruct>();

            foreach (string ID in SurveyDataM.patdata.Select(x => x.PID))
            {
                ostr.Pstr.Add(new TIARAextension.RowStruct()
                {
                    PID = ID,
                    GarvedexData = SensorDataM.patdata.FirstOrDefault(pat => pat.PID == ID),
                    SurveyData = SurveyDataM.patdata.FirstOrDefault(pat => pat.PID == ID),
                });
            }
            return ostr;
        }

        /// <summary>
        /// Convert the xml data file to a PID-based data cells
        /// </summary>
        /// <param name="patdat">Input data</param>
        /// <returns>A structure based on PIDs; A PID will contain a list of sample data and the sample data contain a list of columnname-value pairings</returns>
        private DataStructCollection XMLDatatoMatrix(Data patdat)
        {
            List<string> PIDList = GetDistinctPID(patdat); //Distinct PID
            DataStructCollection ODat = new DataStructCollection();
            ODat.patdata = new List<PatDataStruct>();
            PatDataStruct patd;

            //PID iteration
            if (patdat != null)
                if (patdat.Row != null)
                    if (patdat.Row.Count > 0)
                        foreach (string pid in PIDList)
                        {
                            patd = new PatDataStruct();
                            patd.SampleRows = new List<List<ValueCell>>();
                            patd.PID = pid;

                            var items = patdat.Row.AsEnumerable().Where(x => x[_piddataindex].InnerText == pid);
                            foreach (var samp in items)
                            {
                                List<ValueCell> clist = new List<ValueCell>();
                                foreach (var single in samp)
                                {
                                    ValueCell cells = new ValueCell();
                                    cells.ColumnName = single.Name;
                                    cells.Value = single.InnerText;

                                    clist.Add(cells);
                                }

                                patd.SampleRows.Add(clist);
                             }

                            ODat.patdata.Add(patd);
                        }
            return ODat;
        }

        /// <summary>
        /// Convert the xml data file to a PID-based data cells. (A Tiara version)
        /// </summary>
        /// <param name="patdat">Input data</param>
        /// <returns>A structure based on PIDs; A PID will contain a list of sample data and the sample data contain a list of columnname-value pairings</returns>
        private DataStructCollection XMLTiaraDatatoMatrix(Data patdat)
        {
            List<string> PIDList = GetDistinctTiaraPID(patdat); //Distinct PID
            DataStructCollection ODat = new DataStructCollection();
            ODat.patdata = new List<PatDataStruct>();
            PatDataStruct patd;
            _piddataindex = 32;

            //PID iteration
            if (patdat != null)
                if (patdat.Row != null)
                    if (patdat.Row.Count > 0)
                        foreach (string pid in PIDList)
                        {
                            patd = new PatDataStruct();
                            patd.SampleRows = new List<List<ValueCell>>();
                            patd.PID = pid;

                            var items = patdat.Row.AsEnumerable().Where(x => x[_piddataindex].InnerText == pid);
                            foreach (var samp in items)
                            {
                                List<ValueCell> clist = new List<ValueCell>();
                                foreach (var single in samp)
                                {
                                    ValueCell cells = new ValueCell();
                                    cells.ColumnName = single.Name;
                                    cells.Value = single.InnerText;

                                    clist.Add(cells);
                                }

                                patd.SampleRows.Add(clist);
                             }

                            ODat.patdata.Add(patd);
                        }
            return ODat;
        }

        /// <summary>
        /// Convert the xml data file to a PID-based data cells. (A TP-HIV version)
        /// </summary>
        /// <param name="patdat">Input data</param>
        /// <returns>A structure based on PIDs; A PID will contain a list of sample data and the sample data contain a list of columnname-value pairings</returns>
        private DataStructCollection XMLTPhivDatatoMatrix(Data patdat)
        {
            List<string> PIDList = GetDistinctTiaraPID(patdat); //Distinct PID
            DataStructCollection ODat = new DataStructCollection();
            ODat.patdata = new List<PatDataStruct>();
            PatDataStruct patd;

            _piddataindex = 5;

            //PID iteration
            if (patdat != null)
                if (patdat.Row != null)
                    if (patdat.Row.Count > 0)
                        foreach (string pid in PIDList)
                        {
                            patd = new PatDataStruct();
                            patd.SampleRows = new List<List<ValueCell>>();
                            patd.PID = pid;

                            var items = patdat.Row.AsEnumerable().Where(x => x[_piddataindex].InnerText == pid);
                            foreach (var samp in items)
                            {
                                List<ValueCell> clist = new List<ValueCell>();
                                foreach (var single in samp)
                                {
                                    ValueCell cells = new ValueCell();
                                    cells.ColumnName = single.Name;
                                    cells.Value = single.InnerText;

                                    clist.Add(cells);
                                }

                                patd.SampleRows.Add(clist);
                             }

                            ODat.patdata.Add(patd);
                        }
            return ODat;
        }


        /// <summary>
        /// Find out where is the PID column from the data.
        /// NOT Recommended. Use a specific column name
        /// </summary>
        /// <param name="patdat">Input data</param>
        /// <returns>The array index of where the PID is located.</returns>
        private int IndexOF(Data patdat)
        {
            int c = 0;
            var row1 = patdat.Row.AsEnumerable().First();

            foreach (var row in row1)
            {
                if (row.Name == "v_34e9f") break; //advHiv
                c++;
            }
            
            return c;
        }

        /// <summary>
        /// This is another IndexOF function that allows you to procure out where the PID is located.
        /// </summary>
        /// <param name="patdat">Input data</param>
        /// <param name="pidname">The name of the column where PID is</param>
        /// <returns>The column index of where the PID is located</returns>
        private int IndexOF(Data patdat, string pidname)
        {
            int c = 0;
            var row1 = patdat.Row.AsEnumerable().First();

            foreach (var row in row1)
            {
                if (row.Name == pidname) break;
                c++;
            }
            
            return c;
        }
        
        /// <summary>
        /// Convert the BioPhysics data into a PID-based data cells. 
        /// </summary>
        /// <param name="br">Input data</param>
        /// <returns>A structure based on PIDs; A PID will contain a list of sample data and the sample data contain a list of columnname-value pairings</returns>
        private DataStructCollection GarvedexToMatrix(BioDataRows br)
        {
            List<string> PIDList = GetDistinctPID(br); //Distinct PID
            DataStructCollection ODat = new DataStructCollection();
            ODat.patdata = new List<PatDataStruct>();
            PatDataStruct patd;
            int i;
            


            //PID iteration
            if (br != null)
                if (br.ItemArray.Count > 0)
                    foreach (string pid in PIDList)
                    {
                        patd = new PatDataStruct();
                        patd.SampleRows = new List<List<ValueCell>>();
                        patd.PID = pid;

                        var items = br.ItemArray.Where(x => x[0].ToString() == pid);
                        foreach (var samp in items)
                        {
                            i = 0;
                            List<ValueCell> clist = new List<ValueCell>();
                            foreach (var single in samp)
                            {
                                ValueCell cells = new ValueCell();
                                cells.ColumnName = br.ColumnData[i].ColumnName;
                                cells.Value = single.ToString();

                                clist.Add(cells);
                                i++;
                            }

                            patd.SampleRows.Add(clist);
                        }

                        ODat.patdata.Add(patd);
                    }
            return ODat;
        }

        /// <summary>
        /// Convert the TiaraData into a matrix. Currently just a copy of the GarvedexToMatrix
        /// </summary>
        /// <param name="br">Input data</param>
        /// <returns>A structure based on PIDs; A PID will contain a list of sample data and the sample data contain a list of columnname-value pairings</returns>
        private DataStructCollection TPhivToMatrix(BioDataRows br)
        {
            List<string> PIDList = GetDistinctTiaraPID(br); //Distinct PID
            DataStructCollection ODat = new DataStructCollection();
            ODat.patdata = new List<PatDataStruct>();
            PatDataStruct patd;
            int i;
            
            //PID iteration
            if (br != null)
                if (br.ItemArray.Count > 0)
                    foreach (string pid in PIDList)
                    {
                        patd = new PatDataStruct();
                        patd.SampleRows = new List<List<ValueCell>>();
                        patd.PID = pid;

                        var items = br.ItemArray.Where(x => x[0].ToString() == pid);
                        foreach (var samp in items)
                        {
                            i = 0;
                            List<ValueCell> clist = new List<ValueCell>();
                            foreach (var single in samp)
                            {
                                ValueCell cells = new ValueCell();
                                cells.ColumnName = br.ColumnData[i].ColumnName;
                                cells.Value = single.ToString();

                                clist.Add(cells);
                                i++;
                            }

                            patd.SampleRows.Add(clist);
                        }

                        ODat.patdata.Add(patd);
                    }
            return ODat;
        }
        /// <summary>
        /// Get a list of unique PIDs. Not recommended to be used anymore since the logic of the first column being the ID is 'destroyed'
        /// </summary>
        /// <param name="br">Input data</param>
        /// <returns>A list of strings of PIDs</returns>
        private List<string> GetDistinctPID(BioDataRows br)
        {
            List<string> PIDList = new List<string>();
            int indexc = 0;
            foreach (var item in br.ItemArray)
            {
                if (!PIDList.Contains(item[indexc].ToString())) //PIDlist doesn't contain this PID. Put it in the PID list
                    PIDList.Add(item[indexc].ToString());
                
            }

            return PIDList;
        }

        /// <summary>
        /// Get all the unique PIDs from a Tiara dataset
        /// </summary>
        /// <param name="br">Input data</param>
        /// <returns>A list of strings of PIDs</returns>
        private List<string> GetDistinctTiaraPID(BioDataRows br)
        {
            List<string> PIDList = new List<string>();
            foreach (var item in br.ItemArray)
            {
                this._piddataindex = 0;
                if (!PIDList.Contains(item[_piddataindex].ToString())) //PIDlist doesn't contain this PID. Put it in the PID list
                    PIDList.Add(item[_piddataindex].ToString());
            }

            return PIDList;
        }

        /// <summary>
        /// Get a list of unique PIDs from a survey data
        /// </summary>
        /// <param name="patdat">Input Data</param>
        /// <returns>A list of strings of PIDs</returns>
        private List<string> GetDistinctPID(Data patdat)
        {
            List<string> PIDList = new List<string>();
            if (patdat == null)
                return PIDList;

            if (patdat.Row == null) return PIDList;
            foreach(var x in patdat.Row.AsEnumerable()) //Each row
            {
                _piddataindex = 794;
                if (!PIDList.Contains(x[_piddataindex].InnerText.ToString())) //PIDlist doesn't contain this PID. Put it in the PID list
                    if (x[_piddataindex].InnerText != "-66" &&
                    x[_piddataindex].InnerText != "-99" &&
                        x[_piddataindex].InnerText != "Test")
                    PIDList.Add(x[_piddataindex].InnerText);
            }

            return PIDList;
        }

        /// <summary>
        /// Get all the unique PIDs from a Tiara dataset
        /// </summary>
        /// <param name="patdat">Input Data</param>
        /// <returns>A list of strings of PIDs</returns>
        private List<string> GetDistinctTiaraPID(Data patdat)
        {
            List<string> PIDList = new List<string>();
            if (patdat == null)
                return PIDList;

            if (patdat.Row == null) return PIDList;
            foreach(var x in patdat.Row.AsEnumerable()) //Each row
            {
                _piddataindex = 5;
                if (!PIDList.Contains(x[_piddataindex].InnerText.ToString())) //PIDlist doesn't contain this PID. Put it in the PID list
                    if (x[_piddataindex].InnerText != "-66" &&
                    x[_piddataindex].InnerText != "-99" &&
                        x[_piddataindex].InnerText != "Test")
                    PIDList.Add(x[_piddataindex].InnerText);
            }

            return PIDList;
        }
   }
}
