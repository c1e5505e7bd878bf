using Garvedex.TPHIVextension;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using System.Reflection;
using System.IO.Compression;
using System.ComponentModel;

namespace Garvedex.TIARAextension
{
    public partial class TiaraPatientDataToXML : INotifyPropertyChanged
    {
        #region Event handling
        public event PropertyChangedEventHandler PropertyChanged;
        private List<MedicationStruct> _antiinfectiva { get; set; }
        private List<VariableStruct> _varlist { get; set; }
        private Database dbs { get; set; }

        private void OnPropertyRaised(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
        #endregion

        #region Properties
        private string _message { get; set; }  
        private string _FilePathToSaveTo { get; set; } = "";
        public string _OrgaAG { get; set; } = "";
        public string FileName { get; set; } = "PatientData.xml";

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                if (value != _message)
                {
                    _message = value;
                    OnPropertyRaised ("Message");
                }
            }
        }
        public string FilePathToSaveTo
        {
            get
            {
                return _FilePathToSaveTo;
            }
            set
            {
                _FilePathToSaveTo = value;
            }
        }

        #endregion

        #region METHODS
        /// <summary>
        /// Serializes the patient data to a XML file.
        /// </summary>
        public void WritePatientToXML(Garvedex.TIARAextension.OutputStructs dout, string XmlPathFile = "")
        {
            // The Database is created on first use only, reusing an existing instance if one is
            // set.
            dbs = dbs ?? new Database();
            
            ConversionHelper conv = new ConversionHelper();

            var garvedexData = dout.Pstr
                .Select(x => x.GarvedexData);

            var Ptemps = garvedexData
                .Where(z => z != null); 

            var surveyData = dout.Pstr
                .Select(x => x.SurveyData);

            var Stemps = surveyData.Where(z => z != null);

            // Each distinct PID is processed exactly once, in order of first appearance among the
            // non-null Garvedex records.
            var PatSet = Ptemps.Select(x => x.PID).Distinct().ToList();

            // An explicit path argument overrides any path set earlier through FilePathToSaveTo.
            if (!string.IsNullOrEmpty(XmlPathFile))
                FilePathToSaveTo = XmlPathFile;

            // When no path is given at all, the fallback is built from the executing assembly's
            // folder, with a bin\Debug or bin\Release folder segment replaced by FileName.
            if (string.IsNullOrEmpty(FilePathToSaveTo))
                FilePathToSaveTo = new Uri(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath
                                   .Replace("ObjectToXML\\bin\\Debug", FileName)
                                   .Replace("ObjectToXML\\bin\\Release", FileName);

            // Nothing is written, and no file is created, when no target path could be determined.
            if (string.IsNullOrEmpty(FilePathToSaveTo)) return;

            PatientDataExchange sitecollect = new PatientDataExchange();

            _varlist = dout.Vartructs;
            _antiinfectiva = GetMedicationAttributes();

            // Serialize the collection
            System.Xml.Serialization.XmlSerializer writer =
                new System.Xml.Serialization.XmlSerializer(typeof(PatientDataExchange));

            // append is false, so an existing file is truncated as soon as it is opened. An
            // exception that escapes the per-sample try leaves the old content gone even though
            // nothing new is written.
            using (TextWriter xmlWriter = new StreamWriter(FilePathToSaveTo, false, Encoding.UTF8))
            {
                sitecollect.Source = "XMLIMPORT";

                sitecollect.EffectData = new EffectData();
                sitecollect.EffectData.PatientDataSet = new List<PatientDataSet>();

                string LastPID = string.Empty;
                string LastSampleID = string.Empty;
                PatientDataSet pas = new PatientDataSet();
                int i = 0;

                foreach (string PID in PatSet)
                {
                    // Progress goes out through Message, one PID per patient. Because the setter
                    // only raises PropertyChanged on a change, the same PID twice in a row would
                    // notify only once.
                    Message = PID;
                    // The first three characters of the PID pick the data provider code. This sits
                    // outside the per-sample try, so a PID shorter than three characters throws
                    // and stops the whole export before anything is serialized.
                    string Standort = PID.Substring(0, 3);
                    _OrgaAG = GetTiaraDataProvider(Standort);

                    var PatientSamples = Ptemps.Where(x => x.PID == PID)?.Distinct()?.ToList();
                    int j = 0;

                    // PatDataStructs without any sample rows contribute nothing.
                    foreach (PatDataStruct pss in PatientSamples.Where(z => z.SampleRows.Count > 0))
                    {
                        // The survey struct is matched by PID and only the first match is used.
                        // With no survey data, sss is null and every survey lookup below returns
                        // an empty string.
                        PatDataStruct sss = Stemps.Where(x => x.PID == PID)?.Distinct()?.FirstOrDefault();
                        string INO = GetTiaraSurvElement(sss, "v_1"); // Einwilligungsnummer kommt aus Befragungstabelle
                        string Geschlecht = GetTiaraSurvElement(sss, "u_gender");
                        string Gewicht = GetTiaraSurvElement(sss, "v_16");
                        string Groesse = GetTiaraSurvElement(sss, "v_15");
                        string Codesys = "ICD-10";
                        string Diagdate = GetMainDiagnoseDate(sss);
                        string Diagnose = GetMainDiagnosisICD(sss);
                        string TherapieAntibiot = "ja";
                        string ICF = GetTiaraSurvElement(sss, "v_2");
                        string Operation = GetTiaraSurvElement(sss, "v_43848");
                        string OperationDatum = GetTiaraSurvElement(sss, "v_43857");
                        string AdmissionDate = GetTiaraSurvElement(sss, "v_38706");
                        string DiscargeDate = GetTiaraSurvElement(sss, "v_38707");
                        string Geburtsdatum = GetDOBfromConsentDate(ICF, GetTiaraSurvElement(sss, "v_13")); 
                        string SurgeryCode = GetTiaraSurvElement(sss, "v_24192");
                        string SurgeryDate = GetTiaraSurvElement(sss, "v_30016");
                        string TransplantDate = GetTiaraSurvElement(sss, "v_125");
                        string Transplanted = GetTiaraSurvElement(sss, "v_43848");
                        string Chemo = GetChemoYesNo(sss);

                        int k = 0;

                        foreach (var Sample in pss.SampleRows)
                        {
                            try
                            {
                                string DecreaseDate = GetTiaraElement(Sample, "ExaminationStartDate");
                                string SampleDate = DecreaseDate;
                                string SampleType = GetTiaraElement(Sample, "SampleTypeID");
                                string DerivalDate = GetTiaraElement(Sample, "DecreaseDate");
                                string SampleContainer = GetTiaraElement(Sample, "SampleContainerID");
                                string SampleID = GetTiaraElement(Sample, "SampleID");
                                string StockAmount = GetTiaraElement(Sample, "InitialAmount");
                                string StockUnit = GetTiaraElement(Sample, "InitialAmountUnitID");

                                // Rows with an empty, missing (null) or "0" initial amount are
                                // skipped before the PID check. A patient's data set is therefore
                                // opened by the first row that has an amount, and a patient with
                                // no such row produces no data set at all.
                                if (string.IsNullOrEmpty(StockAmount) || StockAmount == "0")
                                {
                                    continue;
                                }
    
                                // The first sample of a patient that has a stock amount builds the
                                // whole PatientDataSet: master data, episode, diagnosis,
                                // pathogens, consent and the first master sample. Later samples of
                                // the same PID only append master samples. LastPID survives across
                                // PatDataStructs, so several structs for one PID merge into one
                                // data set.
                                if (PID != LastPID)
                                {
                                    LastPID = PID;
                                    LastSampleID = SampleID;

                                    pas = new PatientDataSet()
                                    {

                                        DeleteBeforeImport = "true", 

                                        IDContainer = new IDContainer()
                                        {
                                            FlexibleID = new FlexibleID()
                                            {
                                                Key = "PSN",
                                                Value = conv.GetPSN(PID, _OrgaAG)
                                            }
                                        },
                                        Masterdata = new Masterdata()
                                        {
                                            DateOfBirth = new DateOfBirth()
                                            {
                                                Date = conv.ConvertDRAROTECDate(PID, Geburtsdatum),
                                                Precision = string.IsNullOrEmpty(conv.ConvertDRAROTECDate(PID, Geburtsdatum)) ? "UNKNOWN" : "YEAR"
                                            },
                                            Gender = conv.ConvDRAROTECGender(Commons.IntParse(Geschlecht, "0")),
                                            FlexibleDataSet = new List<FlexibleDataSet>()
                                        }
                                    };

                                    pas.Masterdata.FlexibleDataSet.Add(new FlexibleDataSet()
                                    {
                                        FlexibleDataSetTypeRef = "DRAROTEC_BASIC_DATA_SET",
                                        InstanceName = "DRAROTEC - Allgemeine Daten - "+ conv.GetPSN(PID, _OrgaAG),
                                        Date = new Date()
                                        {
                                            date = (string.IsNullOrEmpty(ICF) ? string.Empty : conv.ConvertDRAROTECDate(DateTime.Parse(ICF))),                                                                
                                            Precision = string.IsNullOrEmpty(ICF) ? "UNKNOWN" : "DAY"
                                        },
                                        EnumerationValue = new List<EnumerationValue>()
                                        {
                                            new EnumerationValue()
                                            {
                                                FlexibleValueTypeRef = "DRAROTEC_AFFILIATION_TTU_TI",
                                                UserDefinedCatalogEntryRef = new List<string>()
                                                {
                                                    "HAARBI"
                                                }
                                            },
                                            new EnumerationValue()
                                            {
                                                FlexibleValueTypeRef = "DRAROTEC_LOSS_TO_FOLLOW_UP",
                                                Value = "N"
                                            },
                                            new EnumerationValue()
                                            {
                                                FlexibleValueTypeRef = "DRAROTEC_CONSENT",
                                                Value = !string.IsNullOrEmpty(ICF) ? "Y" : "N"
                                            },
                                            new EnumerationValue()
                                            {
                                                FlexibleValueTypeRef = "DRAROTEC_CONSENT_RESTRICTION",
                                                Value = "keine"
                                            },
                                            new EnumerationValue()
                                            {
                                                FlexibleValueTypeRef = "DRAROTEC_WITHDRAWAL",
                                                Value = "NA"
                                            }
                                        }
                                    });

                                    pas.Episode = new Episode()
                                    {
                                        EpisodeIDContainer = new EpisodeIDContainer()
                                        {
                                            FlexibleID = new FlexibleID()
                                            {
                                                Key = "EPISODEID",
                                                Value = conv.GetEpisodeRef(Commons.NZ<string>(PID, "UNKNOWN"), _OrgaAG, DecreaseDate)
                                            }
                                        },
                                        EpisodeRef = conv.GetEpisodeRef(Commons.NZ<string>(PID, "UNKNOWN"), _OrgaAG, DecreaseDate),
                                        HabitationRef = _OrgaAG,
                                        StayTypeRef = "DRAROTEC_BASELINE",
                                        ValidFrom = new ValidFrom()
                                        {
                                            Date = conv.ConvertDRAROTECDate(DerivalDate),
                                            Precision = "DAY"
                                        },
                                        FlexibleDataSet = new List<FlexibleDataSet>()
                                        {
                                            new FlexibleDataSet()
                                            {
                                                FlexibleDataSetTypeRef = "DRAROTEC_VISIT_DATA_SET",
                                                InstanceName = "DRAROTEC - Visite - "+ conv.GetPSN(PID, _OrgaAG)+" - "+ conv.ConvertDRAROTECInstanceDate(DerivalDate),
                                                Date = new Date()
                                                {
                                                    date = conv.ConvertDRAROTECDate(DerivalDate),
                                                    Precision = "DAY"
                                                }
                                            },
                                            new FlexibleDataSet()
                                            {
                                                FlexibleDataSetTypeRef = "DRAROTEC_MEDICAL_DATA_SET",
                                                InstanceName = "DRAROTEC - Medizinische Daten - "+ conv.GetPSN(PID, _OrgaAG)+" - "+conv.ConvertDRAROTECInstanceDate(DerivalDate),
                                                Date = new Date()
                                                {
                                                    date = conv.ConvertDRAROTECDate(DerivalDate),
                                                    Precision = "DAY"
                                                },
                                                DecimalValue = new List<DecimalValue>()
                                                {
                                                    new DecimalValue()
                                                    {
                                                        FlexibleValueTypeRef = "DRAROTEC_HEIGHT",
                                                        Value = Groesse
                                                    },
                                                    new DecimalValue()
                                                    {
                                                        FlexibleValueTypeRef = "DRAROTEC_WEIGHT",
                                                        Value = Gewicht
                                                    }
                                                }
                                            }
                                        }
                                    };

                                    // A survey answer that is empty or starts with "-" counts as
                                    // not given, so no Surgery element is written in that case.
                                    if (!string.IsNullOrEmpty(SurgeryDate) && !SurgeryDate.StartsWith("-"))
                                    {
                                        pas.Episode.Surgery = new Surgery()
                                        {
                                            SURGERY_CODE = SurgeryCode,
                                            SURGERY_CODESYS = "OPS Version 2022",
                                            SURGERY_DATE = new Date()
                                            {
                                                date = conv.ConvertDRAROTECSimpleDate(SurgeryDate),
                                                Precision = "DAY"
                                            }
                                        };
                                    }

                                    pas.Diagnosis = new Diagnosis()
                                    {
                                        EpisodeRef =
                                            conv.GetEpisodeRef(Commons.NZ<string>(PID, "UNKNOWN"),
                                                _OrgaAG, DecreaseDate),
                                        Date = new Date()
                                        {
                                            date = Diagdate,
                                            Precision = "MONTH"
                                        },
                                        MainDiagnosis = Diagnose,
                                        IcdEntryRef = new IcdEntryRef()
                                        {
                                            IcdCatalogRef = new IcdCatalogRef()
                                            {
                                                Kind = Codesys,
                                                Version = "2022"
                                            },
                                            Code = Diagnose,
                                            Kind = Codesys
                                        }
                                    };

                                    pas.Episode.CHEMOTHERAPY = Chemo;
                                    pas.Episode.FlexibleDataSet.Add(new FlexibleDataSet()
                                    {
                                        InstanceName = "DRAROTEC - TX - Infektionsrelevante Daten - " + conv.GetPSN(PID, _OrgaAG),
                                        Date = new Date()
                                        {
                                            date = "",
                                            Precision = "DAY"
                                        },
                                        EnumerationValue = new List<EnumerationValue>()
                                        {
                                            new EnumerationValue()
                                            {
                                                FlexibleValueTypeRef = "DRAROTEC_TX_BACTERIAL_INFECTION_TREATMENT",
                                                Value = HasAntibiotics(sss) ? "Y" : "N"
                                            },
                                            new EnumerationValue()
                                            {
                                                FlexibleValueTypeRef = "DRAROTEC_TX_VIRAL_INFECTION_TREATMENT",
                                                Value = HasVirostatics(sss) ? "Y" : "N"
                                            },
                                            new EnumerationValue()
                                            {
                                                FlexibleValueTypeRef = "DRAROTEC_TX_FUNGAL_INFECTION_TREATMENT",
                                                Value = HasAntimyotics(sss) ? "Y" : "N"
                                            }
                                        }
                                    });
                                    
                                    // Pathogens whose name or cultivation date starts with "-"
                                    // count as unanswered and are dropped before any output.
                                    List<PathogenStruct> withgenus = 
                                        GetPathogens(sss).Where(x => !x.PathoName.StartsWith("-") && !x.PathoCultDate.StartsWith("-")).ToList();

                                    if (withgenus != null && withgenus.Count > 0)
                                    {
                                        pas.Episode.Pathogen = new List<Pathogen>();

                                        Get_PathoEnviron(sss);

                                        foreach (var pathotemp in withgenus)
                                        {
                                            // A pathogen whose genus cannot be derived from its
                                            // name is left out, even though it passed the filter
                                            // above.
                                            if (string.IsNullOrEmpty(Get_PTG_GENUS(pathotemp.PathoName))) continue;

                                            var ratios = GetAntibiogramm(pathotemp.PathoIndex, pathotemp.PathoName, sss);
                                            pas.Episode.Pathogen.Add
                                                (new Pathogen()
                                                {
                                                    PTG_CULTIVATION_DATE = new Date()
                                                    {
                                                        date = pathotemp.PathoCultDate,
                                                        Precision = "DAY"
                                                    },
                                                    PTG_GENUS = Get_PTG_GENUS(pathotemp.PathoName),
                                                    PTG_SPECIES = Get_PTG_SPECIES(pathotemp.PathoName),
                                                    PTG_ANTIBIOGRAMM = ratios.Where(x => x.ResitList.Count > 0).Any() ? "Y" : "N"
                                                });
                                        }
                                    }


                                    pas.SampleData = new SampleData();
                                    pas.SampleData.MasterSample = pas.SampleData.MasterSample ?? new List<MasterSample>();
                
                                    // Probedaten                                   
                                    pas.SampleData.MasterSample.Add(new MasterSample()
                                    {
                                        SampleIDContainer = new SampleIDContainer()
                                        {
                                            FlexibleID = new FlexibleID()
                                            {
                                                Key = "SAMPLEID",
                                                Value = conv.GetDRAROTECSampleID(SampleID, _OrgaAG)
                                            }
                                        },
                                        InitialAmount = new InitialAmount()
                                        {
                                            Volume = StockAmount,
                                            Unit = conv.ConvDRAROTECUnits(StockUnit)
                                        },
                                        AmountRest = new AmountRest()
                                        {
                                            Volume = StockAmount,
                                            Unit = conv.ConvDRAROTECUnits(StockUnit)
                                        },
                                        SampleTypeCatalogueTypeRef = conv.ConvertDRAROTECSampleType(SampleType),
                                        SampleKind = conv.ConvertDRAROTECSampleKind(Commons.IntParse(SampleType, "0")),
                                        SamplingDate = new SamplingDate()
                                        {
                                            Date = conv.ConvertDRAROTECDate(DerivalDate),
                                            Precision = !string.IsNullOrEmpty(DerivalDate) ? "EXACT" : "UNKNOWN"
                                        },
                                        SampleReceptacleTypeRef = "Y",
                                        EpisodeRef = conv.GetEpisodeRef(Commons.NZ<string>(PID, "UNKNOWN"), _OrgaAG, DecreaseDate),
                                        OrganisationUnitTypeRef = _OrgaAG,
                                        ConsentRef = conv.GetPSN(PID, _OrgaAG),
                                        HasChildren = SampleHasChildren(pss, SampleID),
                                        AliquotGroup = new AliquotGroup()
                                        {
                                            SampleTypeCatalogueTypeRef = conv.ConvertDRAROTECSampleType(SampleType),
                                            HasChildren = SampleHasChildren(pss, SampleID),
                                            SampleKind = conv.ConvertDRAROTECSampleKind(Commons.IntParse(SampleType, "0")),
                                            DerivedSample = new List<DerivedSample>(GetTiaraAliquots(pss, SampleID, PID))
                                        },
                                        FlexibleDataSet = new List<FlexibleDataSet>(FlexiTiaraStammProbe(DerivalDate, Commons.IntParse(SampleType, "0"), Commons.IntParse(SampleID, "0")))
                                    });

                                    pas.Consent = new Consent()
                                    {
                                        ConsentRef = conv.GetPSN(PID, _OrgaAG),
                                        ConsentType = "DRAROTEC_TIARA_CONSENT",
                                        SignedOn = new SignedOn()
                                        {
                                            Date = (string.IsNullOrEmpty(ICF) ? string.Empty : conv.ConvertDRAROTECDate(DateTime.Parse(ICF))),
                                            Precision = "DAY"
                                        },
                                        ValidFrom = new ValidFrom()
                                        {
                                            Date = (string.IsNullOrEmpty(ICF) ? string.Empty : conv.ConvertDRAROTECDate(DateTime.Parse(ICF))),
                                            Precision = "DAY"
                                        },
                                        ValidUntil = new ValidUntil()
                                        {
                                            Precision = "UNKNOWN"
                                        }
                                    };

                                    sitecollect.EffectData.PatientDataSet.Add(pas);
                                }
                                else
                                {
                                    // Sample rows repeat once per aliquot, so a row whose SampleID
                                    // equals the previous one is skipped. Only the immediately
                                    // preceding ID is compared: the same SampleID appearing again
                                    // after a different one adds a second master sample.
                                    if (LastSampleID == SampleID) {
                                        continue;
                                    }
                                    else
                                    {
                                        LastSampleID = SampleID;
                                        if (pas.SampleData == null) pas.SampleData = new SampleData();
                                        if (pas.SampleData.MasterSample == null) pas.SampleData.MasterSample = new List<MasterSample>();

                                        // Probedaten                                   

                                        pas.SampleData.MasterSample.Add(new MasterSample()
                                        {
                                            SampleIDContainer = new SampleIDContainer()
                                            {
                                                FlexibleID = new FlexibleID()
                                                {
                                                    Key = "SAMPLEID",
                                                    Value = conv.GetDRAROTECSampleID(SampleID, _OrgaAG)
                                                }
                                            },
                                            InitialAmount = new InitialAmount()
                                            {
                                                Volume = StockAmount,
                                                Unit = conv.ConvDRAROTECUnits(StockUnit)
                                            },
                                            AmountRest = new AmountRest()
                                            {
                                                Volume = StockAmount,
                                                Unit = conv.ConvDRAROTECUnits(StockUnit)
                                            },
                                            SampleTypeCatalogueTypeRef = conv.ConvertDRAROTECSampleType(SampleType),
                                            SampleKind = conv.ConvertDRAROTECSampleKind(Commons.IntParse(SampleType, "0")),
                                            SamplingDate = new SamplingDate()
                                            {
                                                Date = conv.ConvertDRAROTECDate(DerivalDate),
                                                Precision = !string.IsNullOrEmpty(DerivalDate) ? "EXACT" : "UNKNOWN"
                                            },
                                            SampleReceptacleTypeRef = "Y",
                                            EpisodeRef = conv.GetEpisodeRef(PID, _OrgaAG, DecreaseDate),
                                            OrganisationUnitTypeRef = _OrgaAG,
                                            ConsentRef = conv.GetPSN(PID, _OrgaAG),
                                            HasChildren = SampleHasChildren(pss, SampleID),
                                            AliquotGroup = new AliquotGroup()
                                            {
                                                SampleTypeCatalogueTypeRef = conv.ConvertDRAROTECSampleType(SampleType),
                                                HasChildren = SampleHasChildren(pss, SampleID),
                                                SampleKind = conv.ConvertDRAROTECSampleKind(Commons.IntParse(SampleType, "0")),
                                                DerivedSample = new List<DerivedSample>(GetTiaraAliquots(pss, Commons.NZ(LastSampleID, "0"), PID))
                                            },
                                            FlexibleDataSet = new List<FlexibleDataSet>(FlexiTiaraStammProbe(DerivalDate, Commons.IntParse(SampleType, "0"), Commons.IntParse(SampleID, "0")))
                                        });

                                        // The consent block is rebuilt for every further sample.
                                        // The values come from the same ICF as before, and the
                                        // same parse requirement applies.
                                        pas.Consent = new Consent()
                                        {
                                            ConsentRef = conv.GetPSN(PID, _OrgaAG),
                                            ConsentType = "DRAROTEC_TIARA_CONSENT",
                                            SignedOn = new SignedOn()
                                            {
                                                Date = (string.IsNullOrEmpty(ICF) ? string.Empty : conv.ConvertDRAROTECDate(DateTime.Parse(ICF))),
                                                Precision = "DAY"
                                            },
                                            ValidFrom = new ValidFrom()
                                            {
                                                Date = (string.IsNullOrEmpty(ICF) ? string.Empty : conv.ConvertDRAROTECDate(DateTime.Parse(ICF))),
                                                Precision = "DAY"
                                            },
                                            ValidUntil = new ValidUntil()
                                            {
                                                Precision = "UNKNOWN"
                                            }
                                        };
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure on one sample row is caught here and the loop moves on
                                // to the next row. Message keeps only the latest error text, so
                                // earlier errors in the run are overwritten.
                                Message = ex.Message;
                            }
                            k++;
                        }
                        j++;
                    }
                    i++;
                }

                // The whole collection is serialized in a single call after all patients are
                // processed, so the file holds no data until this point.
                writer.Serialize(xmlWriter, sitecollect);
                // dbs is reset after each export, so the next call to this method creates a fresh
                // Database at the top.
                dbs = null;
                conv = null;
                xmlWriter.Close();
            }
        }

        private string GetTiaraElement(List<ValueCell> sr, string header)
        {
            string result = string.Empty;
            try
            {
                // Column names are matched case-insensitively and the first match wins. A missing
                // column yields null, not an empty string, and any exception is swallowed and
                // returns the initial empty string.
                result = sr.Where(x => x.ColumnName.Equals(header, StringComparison.OrdinalIgnoreCase))
                    .Select(y => y.Value).FirstOrDefault();
            }
            catch
            {

            }
            return result;
        }
        public string GetTiaraSurvElement(PatDataStruct pss, string header)
        {
            string result = string.Empty;
            try
            {
                // Only the first row of the survey struct is read. A null struct, a missing column
                // or an empty value all come back as an empty string. An empty row list throws,
                // the error is reported through Message, and an empty string is returned.
                if (pss != null)
                result = pss.SampleRows[0].Where(t => t.ColumnName.Equals(header, StringComparison.OrdinalIgnoreCase))
                    .Select(z => z.Value).FirstOrDefault();
                if (string.IsNullOrEmpty(result))
                    result = string.Empty;
            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Falls back to the default when the input is empty or null, and to "0" when the default
        /// is empty as well. For example, ("", "") gives "0", ("", "5") gives "5", and ("7", "5")
        /// gives "7".
        /// </summary>
        private string zNZ (string Input, string Default)
        {
            string result = string.Empty;

            if (string.IsNullOrEmpty(Input))
            {
                if (string.IsNullOrEmpty(Default))
                    result = "0";
                else
                    result = Default;
            }
            else
                result = Input;

            return result;
        }

        /// <summary>
        /// The site code is compared case-insensitively, so "T03" and "t03" map alike. Empty or
        /// unlisted codes give "NN".
        /// </summary>
        private string GetTiaraDataProvider(string Standort)
        {
            string Webbert = "NN";

            try
            {
                if (!string.IsNullOrEmpty(Standort))
                {
                    switch (Standort.ToLower())
                    {
                        case "t01":
                            Webbert = "F";
                            break;
                        case "t02":
                            Webbert = "FR";
                            break;
                        case "t03":
                            Webbert = "GI";
                            break;
                        case "t04":
                            Webbert = "HD";
                            break;
                        case "t05":
                            Webbert = "K";
                            break;
                        case "t06":
                            Webbert = "HL";
                            break;
                        case "t07":
                            Webbert = "M";
                            break;
                        case "t08":
                            Webbert = "TUE";
                            break;
                        default:
                            Webbert = "NN";
                            break;
                    }
                }
                else
                    Webbert = "NN";
            }
            catch { }

            return Webbert;
        }

        /// <summary>
        /// Unlike GetTiaraElement, this lookup matches column names case-sensitively. It also
        /// returns null for a missing column.
        /// </summary>
        private string GetGarvedexElement(List<ValueCell> sr, string header)
        {
            string result = string.Empty;
            try
            {
                result = sr.Where(x => x.ColumnName == header)
                    .Select(y => y.Value).FirstOrDefault();
            }
            catch
            {

            }
            return result;
        }

        private List<FlexibleDataSet> FlexiTiaraStammProbe(string SampleDate, int SampleType, int SampleID = 0)
        {
            ConversionHelper conv = new ConversionHelper();
            List<FlexibleDataSet> fls = new List<FlexibleDataSet>();
            List<EnumerationValue> ens = new List<EnumerationValue>();
            List<string> OriginOfSkin = new List<string>();
            OriginOfSkin.Add(_OrgaAG);

            // Sample types 4 and 16 get "EIGEN" as a second retrieval location, after the provider
            // code.
            if (SampleType == 4 || SampleType == 16)
                OriginOfSkin.Add("EIGEN");

            ens.Add(new EnumerationValue()
            {
                FlexibleValueTypeRef = "DRAROTEC_LOCATION_OF_SAMPLE_RETRIEVAL",
                UserDefinedCatalogEntryRef = OriginOfSkin
            });

            fls.Add(new FlexibleDataSet()
            {
                FlexibleDataSetTypeRef = "DRAROTEC_PRIMARY_SAMPLE_DATA_SET",
                InstanceName = "DRAROTEC - Stammprobe - " + conv.GetDRAROTECSampleID(SampleID.ToString(), _OrgaAG),
                Date = new Date()
                {
                    date = !string.IsNullOrEmpty(SampleDate) ? conv.ConvertDRAROTECDate(SampleDate) : null,
                    Precision =  !string.IsNullOrEmpty(SampleDate) ? "DAY" : "UNKNOWN"
                },
                EnumerationValue = ens
            });

            return fls;
        }

        /// <summary>
        /// Builds one DerivedSample per aliquot of the given sample. Rows are matched on both PID
        /// and SampleID by exact string comparison.
        /// </summary>
        private List<DerivedSample> GetTiaraAliquots(PatDataStruct pst, string SampleID, string PID)
        {
            List<DerivedSample> ret = new List<DerivedSample>();
            string LastAliquot = string.Empty;
            string Box = string.Empty;
            ConversionHelper conv = new ConversionHelper();

            foreach (List<ValueCell> sr in pst.SampleRows)
            {
                if (GetGarvedexElement(sr, "PID") == PID && GetGarvedexElement(sr, "SampleID") == SampleID)
                {
                    string StockBoxID = GetGarvedexElement(sr, "SampleContainerID");
                    string AliquotFromDate = GetGarvedexElement(sr, "AliTakenFromSample");
                    string AliquotID = GetGarvedexElement(sr, "AliquotID");
                    string AliquotTypeID = GetGarvedexElement(sr, "AliquotTypeID");
                    string AliquotType = GetGarvedexElement(sr, "AliquotType");
                    string AliquotAmount = GetGarvedexElement(sr, "AliAmount");
                    string AliquotAmountUnitID = GetGarvedexElement(sr, "AliAmountUnitID");
                    string PrimaryContainerID = GetGarvedexElement(sr, "AliquotContainerID");
                    string PrimaryContainer = GetGarvedexElement(sr, "AliquotContainer");
                    string StorageID = GetGarvedexElement(sr, "StorageID");
                    string AliquotDate = GetGarvedexElement(sr, "DecreaseDate");
                    string Temperatur = GetGarvedexElement(sr, "Temperatur");
                    string IsAvailable = GetGarvedexElement(sr, "IsAvailable");

                    // Rows repeat per aliquot, so an aliquot is emitted only when its ID differs
                    // from the previous row's ID. Non-adjacent repeats of the same ID are emitted
                    // again.
                    if (AliquotID != LastAliquot)
                    {
                        var storage = new List<EnumerationValue>();
                        // An empty or non-numeric temperature is passed on as 0.
                        storage = GetAliquotStorageTemperture(Commons.IntParse(Temperatur, "0"));

                        LastAliquot = AliquotID;

                        DerivedSample tmp = new DerivedSample()
                        {
                            SampleIDContainer = new SampleIDContainer()
                            {
                                FlexibleID = new FlexibleID()
                                {
                                    Key = "SAMPLEID",
                                    Value = conv.GetDRAROTECAliquotID(Commons.IntParse(AliquotID, "0"), _OrgaAG)
                                }
                            },
                            SampleTypeCatalogueTypeRef = conv.ConvertDRAROTECAliquotType(int.Parse(zNZ(AliquotTypeID, "0"))),
                            OrganisationUnitTypeRef = _OrgaAG,
                            HasChildren = "false",
                            InitialAmount = new InitialAmount()
                            {
                                // 114 marks pieces
                                Volume = Commons.IntParse(AliquotAmountUnitID, "0") == 114 ? "1" : conv.ConvertDecimal(AliquotAmount),
                                Unit = conv.ConvDRAROTECUnits(AliquotAmountUnitID)
                            },
                            PostCentrifugationDelayRef = "X",
                            PreCentrifugationDelayRef = "X",
                            PrimarySampleContainerRef = conv.SprecSampleContainer(StockBoxID),
                            SampleKind = conv.ConvertDRAROTECSampleKind(int.Parse(zNZ(AliquotTypeID, "0"))),
                            SecondProcessingRef = "X",
                            StockProcessingRef = "X",
                            UseSPREC = "true",
                            SamplingDate = new SamplingDate()
                            {
                                Date = conv.ConvertDRAROTECDate(AliquotDate),
                                Precision = "EXACT"
                            },
                            FirstRepositionDate = new FirstRepositionDate()
                            {
                                Date = conv.ConvertDRAROTECDate(AliquotFromDate),
                                Precision = "DAY"
                            },
                            DerivalDate = new DerivalDate()
                            {
                                Precision = "UNKNOWN"
                            },
                            FlexibleDataSet = new FlexibleDataSet()
                            {
                                FlexibleDataSetTypeRef = "DRAROTEC_ALIQUOT_DATA_SET",
                                InstanceName = "DRAROTEC - Aliquot - " + conv.GetDRAROTECAliquotID(Commons.IntParse(AliquotID, "0"), _OrgaAG),
                                Date = new Date()
                                {
                                    date = conv.ConvertDRAROTECDate(AliquotDate),
                                    Precision = !string.IsNullOrEmpty(AliquotDate) ? "EXACT" : "UNKNOWN"
                                },
                                EnumerationValue = new List<EnumerationValue>(storage)
                            }
                        };

                        string tmpCont = conv.SprecAliquotContainer(Commons.IntParse(PrimaryContainerID, "0"));

                        // "X" comes back when no receptacle mapping exists, and the receptacle
                        // type is then left unset.
                        if (tmpCont != "X") 
                            tmp.SampleReceptacleTypeRef = tmpCont;

                        if (tmp.AmountRest != null && tmp.AmountRest.Volume != "0")
                            tmp.SampleLocationRef = "K"; 

                        ret.Add(tmp);
                    }
                }
            }
            return ret;
        }

        private List<EnumerationValue> GetAliquotStorageTemperture(int Temperature)
        {
            ConversionHelper conv = new ConversionHelper();
            List<EnumerationValue> temps = new List<EnumerationValue>();
            temps.Add(new EnumerationValue()
            {
                FlexibleValueTypeRef = "DRAROTEC_TEMPERATURE",
                UserDefinedCatalogEntryRef = new List<string>() { conv.ConvDRAROTECTemperature(Temperature) }
            });

            return temps;
        }

        /// <summary>
        /// Returns the strings "true" or "false" for the XML. The value is "true" when any row's
        /// SampleID column exactly equals the given ID.
        /// </summary>
        private string SampleHasChildren(PatDataStruct pst, string SampleID)
        {
            int cnt = 0;
            foreach (List<ValueCell> sr in pst.SampleRows)
            {
                if ((sr.Where(x => x.ColumnName == "SampleID")).ToList().Where(s => s.Value == SampleID).Count() > 0)
                    cnt++;
            }
            string res = ((cnt > 0) ? "true" : "false");
            return res;
        }

        /// <summary>
        /// Assembles an ICD code from nine survey answers. The first three answers are letter
        /// indexes, where 1 to 26 map to A to Z and 27 maps to "-". The next three are digits
        /// stored as value plus one. The last three are post-decimal digits stored as value plus
        /// one, with the seventh answer adding the ".". A value of 0 or out of range adds nothing
        /// at its position. For example, the answers 10,0,0,1,10,0,2,0,0 give "J09.1".
        /// </summary>
        private string GetMainDiagnosisICD(PatDataStruct SurveyStruct)
        {
            string ret = string.Empty;
            string ICDCode = string.Empty;
            string[] alph = { "","A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z","-" };

            try
            {
                string diag1x1 = GetTiaraSurvElement(SurveyStruct, "v_44");
                string diag1x2 = GetTiaraSurvElement(SurveyStruct, "v_45");
                string diag1x3 = GetTiaraSurvElement(SurveyStruct, "v_46");
                string diag1x4 = GetTiaraSurvElement(SurveyStruct, "v_47");
                string diag1x5 = GetTiaraSurvElement(SurveyStruct, "v_48");
                string diag1x6 = GetTiaraSurvElement(SurveyStruct, "v_49");
                string diag1x7 = GetTiaraSurvElement(SurveyStruct, "v_50");
                string diag1x8 = GetTiaraSurvElement(SurveyStruct, "v_51");
                string diag1x9 = GetTiaraSurvElement(SurveyStruct, "v_52");

                // Any empty or non-numeric answer makes int.Parse throw. The message is then
                // reported and an empty code is returned, because the partial code is assigned to
                // ret only at the end.
                int dix1 = int.Parse(GetTiaraSurvElement(SurveyStruct, "v_44"));
                if (dix1 > 0 && dix1 < 28) ICDCode += alph[dix1];

                int dix2 = int.Parse(GetTiaraSurvElement(SurveyStruct, "v_45"));
                if (dix2 > 0 && dix2 < 28) ICDCode += alph[dix2];

                int dix3 = int.Parse(GetTiaraSurvElement(SurveyStruct, "v_46"));
                if (dix3 > 0 && dix3 < 28) ICDCode += alph[dix3];

                int dix4 = int.Parse(GetTiaraSurvElement(SurveyStruct, "v_47"));
                // Values up to 101 are accepted here, so a single position can add two or three
                // characters. For example, a value of 51 adds "50".
                if (dix4 > 0 && dix4 < 102) ICDCode += (dix4-1).ToString();

                int dix5 = int.Parse(GetTiaraSurvElement(SurveyStruct, "v_48"));
                if (dix5 > 0 && dix5 < 102) ICDCode += (dix5 - 1).ToString();

                int dix6 = int.Parse(GetTiaraSurvElement(SurveyStruct, "v_49"));
                if (dix6 > 0 && dix6 < 102) ICDCode += (dix6-1).ToString();

                int dix7 = int.Parse(GetTiaraSurvElement(SurveyStruct, "v_50"));
                if (dix7 > 0 && dix7 < 12) ICDCode += string.Format(".{0}", dix7-1);

                int dix8 = int.Parse(GetTiaraSurvElement(SurveyStruct, "v_51"));
                if (dix8 > 0 && dix8 < 12) ICDCode += (dix8-1).ToString();

                int dix9 = int.Parse(GetTiaraSurvElement(SurveyStruct, "v_52"));
                if (dix9 > 0 && dix9 < 12) ICDCode += (dix9-1).ToString();

                ret = ICDCode;
            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }
            return ret;
        }


        #endregion
    }

}
