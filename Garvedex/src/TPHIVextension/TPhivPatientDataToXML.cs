/*
 * Turns patient sample rows and survey answers from an OutputStructs into one PatientDataExchange
 * object, then writes it as a UTF-8 XML file with XmlSerializer. WritePatientToXML drives the
 * whole export. For each distinct PID in the Garvedex data it builds a single PatientDataSet from
 * that patient's first sample row: master data, an episode with visit, medical, HIV medical and
 * therapy-pause data sets, a diagnosis block and consent. Each later row of the patient only
 * appends a master sample. Survey values are read by column name through GetSurvElement and sample
 * values through GetGarvedexElement, while aliquots, withdrawals and child diagnoses come from
 * helpers that scan the same rows again. ConversionHelper formats the IDs, dates and codes,
 * Message reports the current PID or the last error through PropertyChanged, and dbs is cleared
 * once the file is written.
 */
using Garvedex.TIARAextension;
namespace Garvedex.TPHIVextension
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Xml.Serialization;

    /// <summary>
    /// Implements INotifyPropertyChanged so a bound view can follow the export while it runs;
    /// Message is the only property whose setter raises the event.
    /// </summary>
    public class TPhivPatientDataToXML : INotifyPropertyChanged
    {
        /// <summary>
        /// Supplies the ART group counts read for each record. WritePatientToXML creates one when
        /// none is assigned and sets it back to null after writing, so an assigned instance serves
        /// a single call.
        /// </summary>
        public Database dbs { get; set; }
        /// <summary>
        /// Backing value of Message. It starts as null, so the first assignment raises the event
        /// even when the new value is an empty string.
        /// </summary>
        private string _message { get; set; }
        /// <summary>
        /// Backing value of FilePathToSaveTo. A path set by one call stays set, so a later call
        /// without a path writes to the same file again instead of the default.
        /// </summary>
        private string _FilePathToSaveTo { get; set; } = "";
        /// <summary>
        /// Organisation code passed into every PSN, episode, sample and aliquot ID conversion. It
        /// is also written as HabitationRef, OrganisationUnitRefs and OrganisationUnitTypeRef; the
        /// empty default is passed on as it is.
        /// </summary>
        public string _OrgaAG { get; set; } = "";
        /// <summary>
        /// Starts with an empty handler, so raising the event works even when no view has
        /// subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (e, i) => { };
        /// <summary>
        /// Raises PropertyChanged with the given property name; only the Message setter calls it.
        /// </summary>
        private void OnPropertyRaised(string propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        /// <summary>
        /// Carries progress and error text: the PID being processed, the message of an exception
        /// caught in the row loop, or a GetDiagnosis error with its prefix. Assigning the same
        /// string again raises no event.
        /// </summary>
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
                    // The name must match the property name exactly for a data binding to refresh.
                    OnPropertyRaised("Message");
                }
            }
        }

        /// <summary>
        /// Target file of the export. Unlike Message, setting it raises no PropertyChanged.
        /// </summary>
        public string FilePathToSaveTo
        {
            get
            {
                return _FilePathToSaveTo;
            }

            set
            {
                // Stored as given; WritePatientToXML falls back to the default path only when this
                // is null or empty.
                _FilePathToSaveTo = value;
            }
        }

        /// <summary>
        /// Used only to build the default path. The trims leave this literal unchanged, so the
        /// default file name is PatientData.xml.
        /// </summary>
        public string FileName { get; set; } = "PatientData.xml".TrimStart('\n', '\r', '\t', ' ').TrimEnd('\n', '\r', '\t', ' ');
        /// <summary>
        ///  Method to write the object to the specified XML file.
        /// </summary>
        /// <param name="XmlPathFile"></param>
        public virtual void WritePatientToXML(OutputStructs dout , string XmlPathFile = "")
        {
            // Reuses an assigned Database, otherwise creates one for this call.
            dbs = dbs ?? new Database();
            // This single helper serves every ID, date and code built in this method; the helper
            // methods further down each create their own.
            ConversionHelper con = new ConversionHelper();
            // Both sequences are deferred LINQ queries over dout.Pstr and are evaluated again each
            // time they are used in the loops below.
            IEnumerable<PatDataStruct> GarvedexData = dout.Pstr.Select(x => x.GarvedexData).Where(z => z != null);
            // Survey records are matched to patients by PID only, inside the row loop, and nothing
            // else links them to the Garvedex records.
            IEnumerable<PatDataStruct> SurveyData = dout.Pstr.Select(x => x.SurveyData).Where(z => z != null);
            // Patients come only from the Garvedex data; a PID found only in the survey data
            // produces no output.
            List<string> PatientsList = GarvedexData.Select(x => x.PID).Distinct().ToList();

            /*
             * Verify filepath or generate a default one
             */
            if (!string.IsNullOrEmpty(XmlPathFile))
                this.FilePathToSaveTo = XmlPathFile;
            // Without an explicit path, the file goes next to the project folder, with the build
            // output folder name replaced by the file name.
            if (string.IsNullOrEmpty(FilePathToSaveTo))
                FilePathToSaveTo = new Uri(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase)).LocalPath.Replace(@"ObjectToXML\bin\Debug", FileName).Replace(@"ObjectToXML\bin\Release", FileName);
            // Returns without writing when no path can be found.
            if (string.IsNullOrEmpty(FilePathToSaveTo))
                return;

            /*
             * Initial configuration of the PatientDataXML
             */
            PatientDataExchange patientDataXML = new PatientDataExchange();
            // The serializer is built for the root type only; XmlSerializer reaches the nested
            // data set, sample and diagnosis types through its properties.
            XmlSerializer serializer = new XmlSerializer(typeof(PatientDataExchange));
            /*
             * Write Data to a PatientData.xml File
             */
            using (TextWriter writer = new StreamWriter(FilePathToSaveTo, false, Encoding.UTF8))
            {
                // Every exported file carries this fixed source tag.
                patientDataXML.Source = "XMLIMPORT";
                // The patient list starts empty, so input without Garvedex data still serializes a
                // root object with no patient data sets.
                patientDataXML.EffectData = new EffectData();
                patientDataXML.EffectData.PatientDataSet = new List<PatientDataSet>();
                // LastPID and LastSID carry over between rows and patients; they decide whether a
                // row starts a new PatientDataSet or adds a sample to the current one.
                string LastPID = string.Empty;
                string LastSID = string.Empty;
                // PDS is reassigned for every new patient and added to the output once, so later
                // rows of that patient change the object already in the list.
                PatientDataSet PDS = new PatientDataSet();

                // Walks the distinct PIDs one at a time. Everything built for them stays in memory
                // until serialization after the loop.
                for (int PatientCount = 0; PatientCount < PatientsList.Count; PatientCount++)
                {
                    // The PID comes straight from the Garvedex records. A null PID survives
                    // Distinct and is processed like any other, matching the records whose PID is
                    // null.
                    string PID = PatientsList[PatientCount];
                    // Shows the PID being processed to a bound view. Any row error for this
                    // patient overwrites it.
                    Message = PID;
                    // Distinct compares PatDataStruct instances, so duplicates are only removed
                    // when they are the same reference or the type defines its own equality.
                    List<PatDataStruct> fetchedrows = GarvedexData.Where(x => x.PID == PID).Distinct().ToList();

                    // A patient can have several PatDataStruct records, each with its own
                    // SampleRows. LastPID already equals PID after the first row, so only the very
                    // first row of the patient builds the data set, whichever record it comes
                    // from.
                    foreach (PatDataStruct pst in fetchedrows)
                    {
                        // The survey record is looked up per patient and can be null;
                        // GetSurvElement then returns an empty string for every header.
                        PatDataStruct pss = SurveyData.Where(x => x.PID == PID).Distinct().FirstOrDefault();
                        // All survey values are read again for every fetched record, although they
                        // depend only on pss. A missing column gives null or an empty string, and
                        // the IsNullOrEmpty checks below treat both alike.
                        string strSex = GetSurvElement(pss, "v_146");
                        string strDOB = GetSurvElement(pss, "v_4252");
                        // This answer is the key passed to GetARTGroups for all five ART group
                        // counts.
                        string hivis = GetSurvElement(pss, "v_3995");
                        // Used as the therapy start date: it fills DRAROTEC_HIV_THERAPY_DATE,
                        // chooses between the two HIV medical data set variants, and dates each
                        // therapy pause data set.
                        string ForceUrl = GetSurvElement(pss, "v_3996");
                        // The consent date decides the consent flag and dates the basic data sets
                        // and the consent. It goes through DateTime.Parse, so a text that cannot
                        // be parsed throws inside the row try block.
                        string AnknDat = GetSurvElement(pss, "v_4251");
                        // Passed to GetDiagnosisBlock, which dates the main diagnosis with it.
                        string SeroKonvDat = GetSurvElement(pss, "v_1988");
                        // Converted again further down; only a non-empty result adds the diagnosis
                        // date value.
                        string DiagTestPosDat = GetSurvElement(pss, "v_4481");
                        string HIVVirusLast = GetSurvElement(pss, "v_4255");
                        // Last CD4 value; together with the last viral load it becomes a decimal
                        // value in the HIV medical data set only when present.
                        string Cd4Last = GetSurvElement(pss, "v_4268");
                        // An empty or non-numeric answer, as for a missing survey, gives an
                        // infection risk of 0.
                        int infectrisk = Commons.IntParse(GetSurvElement(pss, "v_3135"), "0");
                        // Each of the five calls queries the database with the same survey answer
                        // and a different group name, and the counts end up as text catalogue
                        // entries. These calls sit outside the row try block, so an exception here
                        // leaves WritePatientToXML, and the file, already opened and emptied,
                        // stays empty.
                        int nnrti = dbs.GetARTGroups(hivis, "nnrti");
                        int nrtis = dbs.GetARTGroups(hivis, "nrtis");
                        int pis = dbs.GetARTGroups(hivis, "pis");
                        int entrys = dbs.GetARTGroups(hivis, "entry");
                        int ints = dbs.GetARTGroups(hivis, "integ");

                        // Visits every row of the record, including several rows of one sample
                        // that differ by aliquot. Repeated sample IDs are skipped in the else
                        // branch by comparing them with LastSID.
                        foreach (List<ValueCell> vcl in pst.SampleRows)
                        {
                            // Any exception in one sample row is shown in Message and the loop
                            // goes on with the next row, so one faulty row does not stop the
                            // export.
                            try
                            {
                                // Cells match by exact column name, and a missing column yields
                                // null. Each sample's episode reference is built from its own
                                // row's start date, while the episode itself keeps the value of
                                // the patient's first row.
                                string examStartDate = GetGarvedexElement(vcl, "ExaminationStartDate");
                                // Parsed as int with default 0 for the sample kind and the
                                // FlexiStammProbe location check, and passed as text for the
                                // catalogue type.
                                string SampleTypeID = GetGarvedexElement(vcl, "SampleTypeID");
                                // The sampling date of the row. On the first row it also sets the
                                // episode start and the dates and instance names of the visit,
                                // medical, HIV medical and pause data sets.
                                string DecreaseDate = GetGarvedexElement(vcl, "DecreaseDate");
                                string XMLContainerID = GetGarvedexElement(vcl, "SampleContainerID");
                                // The sample ID used to find aliquot rows, the children flag and
                                // the DRAROTEC sample ID. FlexiStammProbe receives it parsed as
                                // int, where a non-numeric ID becomes 0.
                                string LABORID = GetGarvedexElement(vcl, "SampleID");

                                // The first row of each patient builds the whole PatientDataSet;
                                // later rows of the same patient only add further master samples
                                // to it, so PatientsList must hold each PID once.
                                if (PID != LastPID)
                                {
                                    // Marking the PID at once sends every later row of this
                                    // patient to the else branch, even when building this data set
                                    // fails further down.
                                    LastPID = PID;
                                    // Recording the first sample ID keeps further rows of the same
                                    // sample from being added as extra master samples.
                                    LastSID = LABORID;
                                    /*
                                     * Initialize the PatientDataSet, Masterdata flexible Data Stuff
                                     * Flexidata basic Data
                                     */
                                    PDS = new PatientDataSet
                                    {
                                        DeleteBeforeImport = "true",
                                        IDContainer = new IDContainer
                                        {
                                            FlexibleID = new FlexibleID
                                            {
                                                Key = "PSN",
                                                Value = con.GetPSN(PID, _OrgaAG)
                                            }
                                        },
                                        Masterdata = new Masterdata
                                        {
                                            DateOfBirth = new DateOfBirth
                                            {
                                                Date = con.ConvertDRAROTECDate(PID, strDOB),
                                                Precision = string.IsNullOrEmpty(con.ConvertDRAROTECDate(PID, strDOB)) ? "UNKNOWN" : "YEAR"
                                            },
                                            Gender = con.ConvDRAROTECGender(Commons.IntParse(strSex, "0")),
                                            FlexibleDataSet = new List<FlexibleDataSet>()
                                        }
                                    };
                                    // Affiliation catalogue list with a single fixed entry.
                                    List<string> sloBliu = new List<string>();
                                    sloBliu.Add("TTU_HIV");

                                    // Holds the four basic data entries: affiliation, loss to
                                    // follow-up fixed to N, consent derived from the consent date,
                                    // and withdrawal fixed to NA.
                                    List<EnumerationValue> EnumValue = new List<EnumerationValue>();
                                    // The affiliation is given as a catalogue entry list rather
                                    // than a plain value.
                                    EnumValue.Add(new EnumerationValue { FlexibleValueTypeRef = "DRAROTEC_AFFILIATION_TTU_TI", UserDefinedCatalogEntryRef = sloBliu });
                                    EnumValue.Add(new EnumerationValue
                                    {
                                        FlexibleValueTypeRef = "DRAROTEC_LOSS_TO_FOLLOW_UP",
                                        Value = "N"
                                    });
                                    // Consent is marked Y only when the survey holds a consent
                                    // date.
                                    EnumValue.Add(new EnumerationValue { FlexibleValueTypeRef = "DRAROTEC_CONSENT", Value = !(string.IsNullOrEmpty(AnknDat)) ? "Y" : "N" });
                                    EnumValue.Add(new EnumerationValue
                                    {
                                        FlexibleValueTypeRef = "DRAROTEC_WITHDRAWAL",
                                        Value = "NA"
                                    });
                                    // The basic data set is dated by the consent date, parsed and
                                    // passed to the DateTime overload of ConvertDRAROTECDate.
                                    // Without a consent date the date stays empty with precision
                                    // UNKNOWN.
                                    PDS.Masterdata.FlexibleDataSet.Add(new FlexibleDataSet
                                    {
                                        FlexibleDataSetTypeRef = "DRAROTEC_BASIC_DATA_SET",
                                        InstanceName = "DRAROTEC - Allgemeine Daten - " + con.GetPSN(PID, _OrgaAG),
                                        Date = new Date
                                        {
                                            date = (string.IsNullOrEmpty(AnknDat) ? string.Empty : con.ConvertDRAROTECDate(DateTime.Parse(AnknDat))),
                                            Precision = string.IsNullOrEmpty(AnknDat) ? "UNKNOWN" : "DAY"
                                        },
                                        EnumerationValue = EnumValue
                                    });
                                    /*
                                     * Flexi DRAROTEC_HIV_BASIC_DATA_SET
                                     */
                                    List<EnumerationValue> EnumValue2 = new List<EnumerationValue>();
                                    // A single-entry catalogue list filled with the converted
                                    // infection risk.
                                    List<string> plslobli = new List<string>();
                                    // The infection risk is passed on as a single catalogue entry
                                    // derived from the numeric survey code.
                                    plslobli.Add(con.ConvertInfectRisk(infectrisk)); // GarvedexData
                                    // A missing or unreadable survey answer reaches
                                    // ConvertInfectRisk as code 0 and is converted like any other
                                    // code.
                                    EnumValue2.Add(new EnumerationValue
                                    {
                                        FlexibleValueTypeRef = "DRAROTEC_HIV_INFECTION_RISK",
                                        UserDefinedCatalogEntryRef = plslobli
                                    });
                                    // The initial CDC stage is exported as NA for every patient.
                                    EnumValue2.Add(new EnumerationValue
                                    {
                                        FlexibleValueTypeRef = "DRAROTEC_HIV_CDC_INITIAL",
                                        UserDefinedCatalogEntryRef = new List<string> { "NA" }
                                    });
                                    List<DateValue> DateValueList = new List<DateValue>();
                                    // The diagnosis date value is added only when the converted
                                    // date is not empty, so the data set may carry no DateValue
                                    // entries.
                                    string _DiagTestPosDat = con.ConvertDRAROTECDate(DiagTestPosDat);
                                    if (!string.IsNullOrEmpty(_DiagTestPosDat))
                                    {
                                        DateValueList.Add(new DateValue
                                        {
                                            FlexibleValueTypeRef = "DRAROTEC_HIV_DIAGNOSIS",
                                            Value = new Value
                                            {
                                                Date = _DiagTestPosDat,
                                                Precision = "DAY"
                                            }
                                        });
                                    }
                                    // Dated by the consent date like the basic data set. It
                                    // carries the infection risk, the initial CDC stage and, when
                                    // present, the diagnosis date.
                                    PDS.Masterdata.FlexibleDataSet.Add(new FlexibleDataSet
                                    {
                                        FlexibleDataSetTypeRef = "DRAROTEC_HIV_BASIC_DATA_SET",
                                        InstanceName = "DRAROTEC - HIV - Allgemeine Daten - " + con.GetPSN(PID, _OrgaAG),
                                        Date = new Date
                                        {
                                            date = (string.IsNullOrEmpty(AnknDat) ? string.Empty : con.ConvertDRAROTECDate(DateTime.Parse(AnknDat))),
                                            Precision = string.IsNullOrEmpty(AnknDat) ? "UNKNOWN" : "DAY"
                                        },
                                        EnumerationValue = EnumValue2,
                                        DateValue = DateValueList
                                    });

                                    // Built once per patient from the first row. Its ID and its
                                    // reference both come from GetEpisodeRef with the PID passed
                                    // through Commons.NZ with UNKNOWN and that row's examination
                                    // start date, and it is valid from that row's sampling date.
                                    PDS.Episode = new Episode
                                    {
                                        EpisodeIDContainer = new EpisodeIDContainer
                                        {
                                            FlexibleID = new FlexibleID
                                            {
                                                Key = "EPISODEID",
                                                Value = con.GetEpisodeRef(Commons.NZ(PID, "UNKNOWN"), _OrgaAG, examStartDate)
                                            }
                                        },
                                        EpisodeRef = con.GetEpisodeRef(Commons.NZ(PID, "UNKNOWN"), _OrgaAG, examStartDate),
                                        HabitationRef = _OrgaAG,
                                        StayTypeRef = "DRAROTEC_BASELINE",
                                        ValidFrom = new ValidFrom
                                        {
                                            Date = con.ConvertDRAROTECDate(DecreaseDate),
                                            Precision = "DAY"
                                        },
                                        FlexibleDataSet = new List<FlexibleDataSet>()
                                    };
                                    // Visit and medical data sets carry the sampling date both as
                                    // their date and, through ConvertDRAROTECInstanceDate, in
                                    // their instance name.
                                    PDS.Episode.FlexibleDataSet.Add(
                                        new FlexibleDataSet
                                        {
                                            FlexibleDataSetTypeRef = "DRAROTEC_VISIT_DATA_SET",
                                            InstanceName = "DRAROTEC - Visite - " + con.GetPSN(PID, _OrgaAG) + " - " + con.ConvertDRAROTECInstanceDate(DecreaseDate),
                                            Date = new Date
                                            {
                                                date = con.ConvertDRAROTECDate(DecreaseDate),
                                                Precision = "DAY"
                                            }
                                        });
                                    /*
                                     * Flexi DRAROTEC_MEDICAL_DATA_SET
                                     */
                                    List<EnumerationValue> DRAROTEC_MEDICAL_DATA_SETEnum = new List<EnumerationValue>();
                                    // New infections are exported as N for every patient.
                                    DRAROTEC_MEDICAL_DATA_SETEnum.Add(new EnumerationValue
                                    {
                                        FlexibleValueTypeRef = "DRAROTEC_NEW_INFECTIONS",
                                        Value = "N"
                                    });
                                    // The data set receives a copy of the local list rather than
                                    // the list itself.
                                    PDS.Episode.FlexibleDataSet.Add(
                                        new FlexibleDataSet
                                        {
                                            FlexibleDataSetTypeRef = "DRAROTEC_MEDICAL_DATA_SET",
                                            InstanceName = "DRAROTEC - Medizinische Daten - " + con.GetPSN(PID, _OrgaAG) + " - " + con.ConvertDRAROTECInstanceDate(DecreaseDate),
                                            Date = new Date
                                            {
                                                date = con.ConvertDRAROTECDate(DecreaseDate),
                                                Precision = "DAY"
                                            },
                                            EnumerationValue = new List<EnumerationValue>(DRAROTEC_MEDICAL_DATA_SETEnum)
                                        });
                                    /*
                                     * Flexi DRAROTEC_HIV_MEDICAL_DATA_SET
                                     */
                                    List<EnumerationValue> DRAROTEC_HIV_MEDICAL_DATA_SETEnum = new List<EnumerationValue>();
                                    // Acute infection is always Y and the current CDC stage NA.
                                    // The five ART entries that follow hold the database counts as
                                    // text, for example "0" when a group count is 0.
                                    DRAROTEC_HIV_MEDICAL_DATA_SETEnum.Add(new EnumerationValue
                                    {
                                        FlexibleValueTypeRef = "DRAROTEC_HIV_INFECTION_ACUTE",
                                        Value = "Y"
                                    });
                                    DRAROTEC_HIV_MEDICAL_DATA_SETEnum.Add(new EnumerationValue
                                    {
                                        FlexibleValueTypeRef = "DRAROTEC_HIV_CDC_CURRENT",
                                        UserDefinedCatalogEntryRef = new List<string> { "NA" }
                                    });
                                    DRAROTEC_HIV_MEDICAL_DATA_SETEnum.Add(new EnumerationValue
                                    {
                                        FlexibleValueTypeRef = "DRAROTEC_HIV_AGENT_NRTIS",
                                        UserDefinedCatalogEntryRef = new List<string> { nrtis.ToString() }
                                    });
                                    DRAROTEC_HIV_MEDICAL_DATA_SETEnum.Add(new EnumerationValue
                                    {
                                        FlexibleValueTypeRef = "DRAROTEC_HIV_AGENT_NNRTI",
                                        UserDefinedCatalogEntryRef = new List<string> { nnrti.ToString() }
                                    });
                                    DRAROTEC_HIV_MEDICAL_DATA_SETEnum.Add(new EnumerationValue
                                    {
                                        FlexibleValueTypeRef = "DRAROTEC_HIV_AGENT_PIS",
                                        UserDefinedCatalogEntryRef = new List<string> { pis.ToString() }
                                    });
                                    DRAROTEC_HIV_MEDICAL_DATA_SETEnum.Add(new EnumerationValue
                                    {
                                        FlexibleValueTypeRef = "DRAROTEC_HIV_AGENT_ENTRY",
                                        UserDefinedCatalogEntryRef = new List<string> { entrys.ToString() }
                                    });
                                    DRAROTEC_HIV_MEDICAL_DATA_SETEnum.Add(new EnumerationValue
                                    {
                                        FlexibleValueTypeRef = "DRAROTEC_HIV_AGENT_INTEG",
                                        UserDefinedCatalogEntryRef = new List<string> { ints.ToString() }
                                    });

                                    // Receives only the CD4 and viral load values that are
                                    // present, so it can stay empty.
                                    List<DecimalValue> DecValue = new List<DecimalValue>();

                                    // The therapy type is the same fixed text for every patient.
                                    StringValue sval = new StringValue
                                    {
                                        FlexibleValueTypeRef = "DRAROTEC_HIV_THERAPY_TYPE",
                                        Value = "orale medikamentöse Therapie"
                                    }; // GarvedexData
                                    List<DateValue> TherapyDateValue = new List<DateValue>();
                                    // The therapy start date is only written when the survey holds
                                    // one; the two branches below differ only in whether DateValue
                                    // is set.
                                    if (!string.IsNullOrEmpty(ForceUrl)) // zu raten der früheste Therapiebeginn
                                    {
                                        TherapyDateValue.Add(new DateValue
                                        {
                                            FlexibleValueTypeRef = "DRAROTEC_HIV_THERAPY_DATE",
                                            Value = new Value
                                            {
                                                Date = con.ConvertDRAROTECDate(ForceUrl),
                                                Precision = "DAY"
                                            }
                                        }); // GarvedexData 
                                    }
                                    if (!string.IsNullOrEmpty(Cd4Last))
                                    {
                                        // CD4 and viral load are added only when present, so
                                        // DecimalValue may be empty; the second argument is the
                                        // value passed to ConvertDecimal with each.
                                        DecValue.Add(new DecimalValue()
                                        {
                                            FlexibleValueTypeRef = "DRAROTEC_HIV_CD4",
                                            Value = con.ConvertDecimal(Cd4Last, 1000)
                                        }); //GarvedexData
                                    }
                                    if (!string.IsNullOrEmpty(HIVVirusLast))
                                    {
                                        // Same pattern as CD4, with 1000000 as the second
                                        // ConvertDecimal argument.
                                        DecValue.Add(new DecimalValue()
                                        {
                                            FlexibleValueTypeRef = "DRAROTEC_HIV_VIRUS_LOAD",
                                            Value = con.ConvertDecimal(HIVVirusLast, 1000000) // 1.000.000
                                        }); //GarvedexData
                                    }
                                    FlexibleDataSet fxds = new FlexibleDataSet();
                                    if (!string.IsNullOrEmpty(ForceUrl))
                                    {
                                        PDS.Episode.FlexibleDataSet.Add(
                                            new FlexibleDataSet // DRAROTEC_HIV_MEDICAL_DATA_SET
                                            {
                                                FlexibleDataSetTypeRef = "DRAROTEC_HIV_MEDICAL_DATA_SET",
                                                InstanceName = "DRAROTEC - HIV - Medizinische Daten - " + con.GetPSN(PID, _OrgaAG) + " - " + con.ConvertDRAROTECInstanceDate(DecreaseDate),
                                                Date = new Date
                                                {
                                                    date = con.ConvertDRAROTECDate(DecreaseDate),
                                                    Precision = "DAY"
                                                },
                                                DecimalValue = DecValue,
                                                StringValue = sval,
                                                DateValue = TherapyDateValue,
                                                EnumerationValue = new List<EnumerationValue>(DRAROTEC_HIV_MEDICAL_DATA_SETEnum)
                                            });
                                    }
                                    else
                                    {
                                        PDS.Episode.FlexibleDataSet.Add(
                                            new FlexibleDataSet // DRAROTEC_HIV_MEDICAL_DATA_SET
                                            {
                                                FlexibleDataSetTypeRef = "DRAROTEC_HIV_MEDICAL_DATA_SET",
                                                InstanceName = "DRAROTEC - HIV - Medizinische Daten - " + con.GetPSN(PID, _OrgaAG) + " - " + con.ConvertDRAROTECInstanceDate(DecreaseDate),
                                                Date = new Date
                                                {
                                                    date = con.ConvertDRAROTECDate(DecreaseDate),
                                                    Precision = "DAY"
                                                },
                                                DecimalValue = DecValue,
                                                StringValue = sval,
                                                EnumerationValue = new List<EnumerationValue>(DRAROTEC_HIV_MEDICAL_DATA_SETEnum)
                                            });
                                    }

                                    /* GarvedexData
                                     * Flexi DRAROTEC_HIV_THERAPY_PAUSE
                                     */
                                    FlexibleDataSet TxDown = null;
                                    List<FlexibleDataSet> Txdowns = new List<FlexibleDataSet>();
                                    // Pause indexes run from 1 to 4, matching the four pairs of
                                    // survey columns in GetPauseVon and GetPauseBis.
                                    for (int i = 1; i < 5; i++)
                                    { // PauseIndex
                                        // Both dates of the slot are converted before the check.
                                        // An empty start skips the slot, so a pause with only an
                                        // end date is not exported.
                                        string pauseStart = con.ConvertDRAROTECDate(GetPauseVon(pss, i));
                                        string pauseEnd = con.ConvertDRAROTECDate(GetPauseBis(pss, i));
                                        DateValue TxDownStart = null;
                                        DateValue TxDownEnd = null;
                                        if (!string.IsNullOrEmpty(pauseStart))
                                        {
                                            TxDownStart = new DateValue
                                            {
                                                FlexibleValueTypeRef = "DRAROTEC_HIV_THERAPY_PAUSE_START_DATE",
                                                Value = new Value
                                                {
                                                    Date = pauseStart,
                                                    Precision = "DAY"
                                                }
                                            };
                                        }
                                        else
                                            continue;
                                        // The end date is optional; without one, the second
                                        // DateValue entry of the pause stays null.
                                        if (!string.IsNullOrEmpty(pauseEnd))
                                        {
                                            TxDownEnd = new DateValue
                                            {
                                                FlexibleValueTypeRef = "DRAROTEC_HIV_THERAPY_PAUSE_END_DATE",
                                                Value = new Value
                                                {
                                                    Date = pauseEnd,
                                                    Precision = "DAY"
                                                }
                                            };
                                        }
                                        // Each pause gets its own data set, named with the slot
                                        // number (slot 3 ends the name in " - 3"), and dated by
                                        // the therapy start date rather than the pause start.
                                        FlexibleDataSet kd = new FlexibleDataSet {
                                            FlexibleDataSetTypeRef = "DRAROTEC_HIV_THERAPY_PAUSE",
                                            InstanceName = "DRAROTEC - HIV - Therapiepause - " + con.GetPSN(PID, _OrgaAG) + " - " + con.ConvertDRAROTECInstanceDate(DecreaseDate) + " - " + i.ToString(),
                                            Date = new Date
                                            {
                                                date = con.ConvertDRAROTECDate(ForceUrl),
                                                Precision = "DAY"
                                            },
                                            DateValue = new List<DateValue>() { TxDownStart, TxDownEnd }
                        };
                                        // Each pause data set is appended to the episode at once;
                                        // TxDown only refers to the most recent one.
                                        TxDown = kd;
                                        PDS.Episode.FlexibleDataSet.Add(TxDown); // DRAROTEC_HIV_THERAPY_PAUSE
                                    }

                                    // A fresh SampleData replaces any earlier one, so the first
                                    // sample of a patient always starts the list.
                                    PDS.SampleData = new SampleData();
                                    // Creates the master sample list when the freshly created
                                    // SampleData has none.
                                    PDS.SampleData.MasterSample = PDS.SampleData.MasterSample ?? new List<MasterSample>();
                                    // The first master sample. Its amounts depend only on the
                                    // container ID: 16 gives 1 PC, any other value or none gives
                                    // 50 ML. Aliquots, the children flag and the primary sample
                                    // data set come from helpers that scan this record's rows
                                    // again.
                                    PDS.SampleData.MasterSample.Add(new MasterSample
                                    {
                                        SampleIDContainer = new SampleIDContainer
                                        { FlexibleID = new FlexibleID { Key = "SAMPLEID", Value = con.GetDRAROTECSampleID(LABORID, _OrgaAG) } },
                                        InitialAmount = new InitialAmount
                                        {
                                            // Anzahl DB; Einheit DB 
                                            Volume = GetGarvedexElement(vcl, "SampleContainerID") == "16" ? "1" : "50",
                                            Unit = GetGarvedexElement(vcl, "SampleContainerID") == "16" ? "PC" : "ML"
                                        },
                                        AmountRest = new AmountRest
                                        {
                                            // Anzahl DB; Einheit DB GarvedexData
                                            Volume = GetGarvedexElement(vcl, "SampleContainerID") == "16" ? "1" : "50",
                                            Unit = GetGarvedexElement(vcl, "SampleContainerID") == "16" ? "PC" : "ML"
                                        }, //GarvedexData
                                        SampleTypeCatalogueTypeRef = con.ConvertDRAROTECSampleType(SampleTypeID),
                                        SampleKind = con.ConvertDRAROTECSampleKind(Commons.IntParse(SampleTypeID, "0")),
                                        SamplingDate = new SamplingDate
                                        {
                                            Date = con.ConvertDRAROTECDate(DecreaseDate),
                                            Precision = string.IsNullOrEmpty(DecreaseDate) ? "UNKNOWN" : "EXACT"
                                        },
                                        SampleReceptacleTypeRef = "Y", // GarvedexData XMLContainerID
                                        EpisodeRef = con.GetEpisodeRef(Commons.NZ(PID, "UNKNOWN"), _OrgaAG, examStartDate),
                                        OrganisationUnitTypeRef = _OrgaAG,
                                        ConsentRef = con.GetPSN(PID, _OrgaAG),
                                        HasChildren = SampleHasChildren(pst, LABORID),
                                        AliquotGroup = new AliquotGroup
                                        {
                                            SampleTypeCatalogueTypeRef = con.ConvertDRAROTECSampleType(SampleTypeID),
                                            HasChildren = SampleHasChildren(pst, LABORID),
                                            SampleKind = con.ConvertDRAROTECSampleKind(Commons.IntParse(SampleTypeID, "0")),
                                            DerivedSample = new List<DerivedSample>(GetAliquots(pst, LABORID, PID))
                                        },
                                        FlexibleDataSet = new List<FlexibleDataSet>(FlexiStammProbe(DecreaseDate, Commons.IntParse(SampleTypeID, "0"), Commons.IntParse(LABORID, "0"))) // Paramater GarvedexData
                                });


                                    /* Diagnosis Block */
                                    PDS.Diagnosis = GetDiagnosisBlock(PID, SeroKonvDat, examStartDate, pss);

                                    /*
                                     * Organisationunit
                                     */
                                    PDS.OrganisationUnitRefs = _OrgaAG;

                                    /* Frequent Consent  */
                                    PDS.Consent = new Consent
                                    {
                                        ConsentRef = con.GetPSN(PID, _OrgaAG),
                                        ConsentType = "DRAROTEC_HIV_CONSENT",
                                        SignedOn = new SignedOn
                                        {
                                            Date = (string.IsNullOrEmpty(AnknDat) ? string.Empty : con.ConvertDRAROTECDate(DateTime.Parse(AnknDat))),
                                            Precision = "DAY"
                                        },
                                        ValidFrom = new ValidFrom
                                        {
                                            Date = (string.IsNullOrEmpty(AnknDat) ? string.Empty : con.ConvertDRAROTECDate(DateTime.Parse(AnknDat))),
                                            Precision = "DAY"
                                        },
                                        ValidUntil = new ValidUntil
                                        {
                                            Precision = "UNKNOWN"
                                        }
                                    };
                                    // The data set is added only after every part is built; an
                                    // exception before this line leaves the patient out of the
                                    // output.
                                    patientDataXML.EffectData.PatientDataSet.Add(PDS);
                                }
                                else
                                {
                                    /*
                                     * ONLY SampleData, because the Patient was alreday initialized in the PatientDataSet !
                                     */
                                    if (LastSID == LABORID) continue;
                                    // Only consecutive rows of one sample are merged: rows for
                                    // samples A, B, A in that order add A as two master samples.
                                    LastSID = LABORID;
                                    /*
                                     * Initial Sample Data available ?
                                     */

                                    if (PDS.SampleData == null) PDS.SampleData = new SampleData();
                                    // SampleData can be null here when the first row threw before
                                    // setting it; these guards give the further samples a list to
                                    // join.
                                    if (PDS.SampleData.MasterSample == null) PDS.SampleData.MasterSample = new List<MasterSample>();
                                    // Built like the first master sample, except that the episode
                                    // reference gets the PID without Commons.NZ and the aliquot
                                    // search gets LastSID, which equals LABORID at this point,
                                    // passed through Commons.NZ with 0.
                                    PDS.SampleData.MasterSample.Add(new MasterSample
                                    {
                                        SampleIDContainer = new SampleIDContainer
                                        { FlexibleID = new FlexibleID { Key = "SAMPLEID", Value = con.GetDRAROTECSampleID(LABORID, _OrgaAG) } },
                                        InitialAmount = new InitialAmount { Volume = GetGarvedexElement(vcl, "SampleContainerID") == "16" ? "1" : "50", Unit = GetGarvedexElement(vcl, "SampleContainerID") == "16" ? "PC" : "ML" },
                                        AmountRest = new AmountRest { Volume = GetGarvedexElement(vcl, "SampleContainerID") == "16" ? "1" : "50", Unit = GetGarvedexElement(vcl, "SampleContainerID") == "16" ? "PC" : "ML" },
                                        SampleTypeCatalogueTypeRef = con.ConvertDRAROTECSampleType(SampleTypeID),
                                        SampleKind = con.ConvertDRAROTECSampleKind(Commons.IntParse(SampleTypeID, "0")),
                                        SamplingDate = new SamplingDate
                                        {
                                            Date = con.ConvertDRAROTECDate(DecreaseDate),
                                            Precision = string.IsNullOrEmpty(DecreaseDate) ? "UNKNOWN" : "EXACT"
                                        },
                                        SampleReceptacleTypeRef = "Y",
                                        EpisodeRef = con.GetEpisodeRef(PID, _OrgaAG, examStartDate),
                                        OrganisationUnitTypeRef = _OrgaAG,
                                        ConsentRef = con.GetPSN(PID, _OrgaAG),
                                        HasChildren = SampleHasChildren(pst, LABORID),
                                        AliquotGroup = new AliquotGroup
                                        {
                                            SampleTypeCatalogueTypeRef = con.ConvertDRAROTECSampleType(SampleTypeID),
                                            HasChildren = SampleHasChildren(pst, LABORID),
                                            SampleKind = con.ConvertDRAROTECSampleKind(Commons.IntParse(SampleTypeID, "0")),
                                            DerivedSample = new List<DerivedSample>(GetAliquots(pst, Commons.NZ(LastSID, "0"), PID))
                                        },
                                        FlexibleDataSet = new List<FlexibleDataSet>(FlexiStammProbe(DecreaseDate, Commons.IntParse(SampleTypeID, "0"), Commons.IntParse(LABORID, "0")))
                                    });

                                    // The consent is rebuilt for every further sample with the
                                    // same values as on the first row.
                                    PDS.Consent = new Consent
                                    {
                                        ConsentRef = con.GetPSN(PID, _OrgaAG),
                                        ConsentType = "DRAROTEC_HIV_CONSENT",
                                        SignedOn = new SignedOn
                                        {
                                            Date = (string.IsNullOrEmpty(AnknDat) ? string.Empty : con.ConvertDRAROTECDate(DateTime.Parse(AnknDat))),
                                            Precision = "DAY"
                                        },
                                        ValidFrom = new ValidFrom
                                        {
                                            Date = (string.IsNullOrEmpty(AnknDat) ? string.Empty : con.ConvertDRAROTECDate(DateTime.Parse(AnknDat))),
                                            Precision = "DAY"
                                        },
                                        ValidUntil = new ValidUntil
                                        {
                                            Precision = "UNKNOWN"
                                        }
                                    };
                                }
                            }
                            catch (Exception ex)
                            {
                                // Only the last error message stays visible, because each new one
                                // replaces it.
                                Message = ex.Message;
                            }
                        }
                    }
                }
                // Serialization happens once, after all patients are built; nothing is written to
                // the file until then.
                serializer.Serialize(writer, patientDataXML);
                // The database and helper are dropped after writing, so a later call creates a new
                // Database.
                dbs = null;
                con = null;
                // The using block disposes the writer anyway; Close here only ends the file a
                // little earlier.
                writer.Close();
            }
        }
        /*
         * Select First Value of some Header and return (Survey)
         */
        public string GetSurvElement(PatDataStruct pss, string header)
        {
            // Returns an empty string for a null record or when reading fails, for example on a
            // record whose SampleRows is empty. For a present record without the column,
            // FirstOrDefault returns null.
            string RetVal = string.Empty;
            try
            {
                // Reads only the first row of the survey record, and column names match ignoring
                // case, so v_146 and V_146 are the same column.
                if (pss != null)
                    RetVal = (from t in pss.SampleRows[0].Where(x => x.ColumnName.Equals(header, StringComparison.OrdinalIgnoreCase)) select t.Value).FirstOrDefault();
            }
            catch { }
            return RetVal;
        }

        /// <summary>
        /// Maps the survey missing-value codes -666, -66, -77, -999 and -99 to an empty string and
        /// turns a decimal comma into a point; "12,5" becomes "12.5". Null or empty input gives an
        /// empty string.
        /// </summary>
        public string ReplaceEmpty(string instr)
        {
            string RetVal = string.Empty;
            if (!string.IsNullOrEmpty(instr))
            {
                // Only exact texts match: "-66.0" or "-99 " with a trailing space pass through
                // unchanged apart from comma replacement.
                switch (instr)
                {
                    case "-666":
                    case "-66":
                    case "-77":
                    case "-999":
                    case "-99":
                        RetVal = string.Empty;
                        break;
                    default:
                        RetVal = instr.Replace(",", ".");
                        break;
                }
            }
            return RetVal;
        }
        /// <summary>
        /// Gets Pause Vondatum
        /// </summary>
        /// <param name="pss"></param>
        /// <param name="PausenIndex"></param>
        /// <returns></returns>
        public string GetPauseVon(PatDataStruct pss, int PausenIndex)
        {
            // For index 2 the start date is read from column v_4006. An index outside 1 to 4 gives
            // an empty string without reading the survey.
            string RetVal = string.Empty;
            string pauseVon = string.Empty;
            // The range check and the switch default both keep indexes outside 1..4 from reading a
            // column.
            if (PausenIndex > 0 && PausenIndex < 5)
            {
                /*
                 * Von Pause
                 */
                switch (PausenIndex)
                {
                    case 1:
                        pauseVon = "v_4001";
                        break;
                    case 2:
                        pauseVon = "v_4006";
                        break;
                    case 3:
                        pauseVon = "v_4011";
                        break;
                    case 4:
                        pauseVon = "v_4016";
                        break;
                    default:
                        pauseVon = string.Empty;
                        break;
                }
                // Returns whatever GetSurvElement gives, so a missing column can yield null.
                if (!string.IsNullOrEmpty(pauseVon)) RetVal = GetSurvElement(pss, pauseVon);
            }
            return RetVal;
        }

        /// <summary>
        /// Returns the survey value of the end date of pause 1 to 4; any other index gives an empty
        /// string.
        /// </summary>
        public string GetPauseBis(PatDataStruct pss, int PausenIndex)
        {
            // The start and end columns of one slot differ by two, for example v_4001 and v_4003
            // for slot 1.
            string RetVal = string.Empty;
            string pauseBis = string.Empty;
            if (PausenIndex > 0 && PausenIndex < 5)
            {
                /*
                 * Bis Pause
                 */
                switch (PausenIndex)
                {
                    case 1:
                        pauseBis = "v_4003";
                        break;
                    case 2:
                        pauseBis = "v_4008";
                        break;
                    case 3:
                        pauseBis = "v_4013";
                        break;
                    case 4:
                        pauseBis = "v_4018";
                        break;
                    default:
                        pauseBis = string.Empty;
                        break;
                }
                if (!string.IsNullOrEmpty(pauseBis)) RetVal = GetSurvElement(pss, pauseBis);
            }
            return RetVal;
        }

        /* 
         * To Geet the Henrylst Value 
         */
        public string GetGarvedexElement(List<ValueCell> sr, string header)
        {
            // Column names match exactly, unlike the case-insensitive survey lookup. A null row
            // list throws inside the try and yields an empty string; a missing column yields null.
            string RetVal = string.Empty;
            try
            {
                RetVal = (from x in sr where x.ColumnName == header select x.Value).FirstOrDefault();
            }
            catch { }
            return RetVal;
        }

        /// <summary>
        /// A pair of optional pause dates; GetPauses is the only code that fills it.
        /// </summary>
        private struct PauseStruct
        {
            public DateTime? PauseVon { get; set; }
            public DateTime? PauseBis { get; set; }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private List<PauseStruct> GetPauses(DataRow row)
        {
            // Reads four pause pairs from the DataRow columns PauseVon1 to PauseVon4 and PauseBis1
            // to PauseBis4, and returns four entries when nothing throws. A date stays null only
            // when the indexer returns null. A missing column throws, and so does a text
            // DateTime.Parse cannot read.
            List<PauseStruct> RetVal = new List<PauseStruct>();
            for (int i = 1; i < 5; i++)
            {
                DateTime? PauseVon = null;
                DateTime? PauseBis = null;
                if (row[string.Format("PauseVon{0}", i)] != null) PauseVon = DateTime.Parse(row[string.Format("PauseVon{0}", i)].ToString());
                if (row[string.Format("PauseBis{0}", i)] != null) PauseBis = DateTime.Parse(row[string.Format("PauseBis{0}", i)].ToString());
                RetVal.Add(new PauseStruct
                {
                    PauseVon = PauseVon,
                    PauseBis = PauseBis
                });
            }
            return RetVal;
        }

        /// <summary>
        /// Builds the main HIV diagnosis with code B24, dated by the seroconversion date when
        /// present, with the further survey diagnoses as children.
        /// </summary>
        public Diagnosis GetDiagnosisBlock(string PID, string SeroKonvDate, string ExamDate, PatDataStruct pst)
        {
            // Uses its own ConversionHelper, separate from the one in WritePatientToXML.
            ConversionHelper con = new ConversionHelper();
            Diagnosis diag = new Diagnosis();
            diag.Date = new Date();
            // B24 is the fixed main diagnosis code, which is why GetDiagnosis drops child entries
            // with this code.
            diag.DiagnosisCode = "B24";
            // Built from the same arguments as the first master sample's episode reference, so the
            // diagnosis points to the episode of the patient's first row.
            diag.EpisodeRef = con.GetEpisodeRef(Commons.NZ(PID, "UNKNOWN"), _OrgaAG, ExamDate);
            // Without a seroconversion date, only the precision is set and the date stays empty.
            if (!string.IsNullOrEmpty(SeroKonvDate)) { diag.Date.date = con.ConvertDRAROTECDate(DateTime.Parse(SeroKonvDate)); diag.Date.Precision = "DAY"; }
            else diag.Date.Precision = "UNKNOWN";
            diag.MainDiagnosis = "true";
            // Catalogue version 2010, the same version every child diagnosis uses.
            diag.IcdEntryRef = SetIcdRef("B24", "2010");

            // The children arrive in survey slot order and are copied into a new list.
            diag.DiagnosisChild = new List<DiagnosisChild>(GetDiagnosis(PID, pst, ExamDate));
            return diag;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="SampleDate"></param>
        /// <returns></returns>
        public List<FlexibleDataSet> FlexiStammProbe(string SampleDate, int SampleType, int SampleID = 0)
        {
            ConversionHelper con = new ConversionHelper();
            List<FlexibleDataSet> flexibleDataSetDummyList = new List<FlexibleDataSet>();
            List<EnumerationValue> enums = new List<EnumerationValue>();
            // The retrieval location list always holds K, and sample types 4 and 16 add EIGEN. For
            // example, type 16 gives K and EIGEN, while type 0 from an unreadable type ID gives
            // only K.
            List<string> lo = new List<string>();
            lo.Add("K");
            if (SampleType == 4 || SampleType == 16) lo.Add("EIGEN");

            enums.Add(new EnumerationValue
            {
                FlexibleValueTypeRef = "DRAROTEC_LOCATION_OF_SAMPLE_RETRIEVAL",
                UserDefinedCatalogEntryRef = lo
            });
            // Returns a one-element list holding the primary sample data set, named after the
            // DRAROTEC sample ID of the numeric sample ID; an ID parsed as 0 names it after 0. An
            // empty sampling date leaves the date null with precision UNKNOWN.
            flexibleDataSetDummyList.Add(new FlexibleDataSet()
            {
                FlexibleDataSetTypeRef = "DRAROTEC_PRIMARY_SAMPLE_DATA_SET",
                InstanceName = "DRAROTEC - Stammprobe - " + con.GetDRAROTECSampleID(SampleID.ToString(), _OrgaAG),
                Date = new Date()
                {
                    date = string.IsNullOrEmpty(SampleDate) ? null : con.ConvertDRAROTECDate(SampleDate),
                    Precision = string.IsNullOrEmpty(SampleDate) ? "UNKNOWN" : "DAY",
                },
                EnumerationValue = enums
            });
            return flexibleDataSetDummyList;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="pst"></param>
        /// <param name="SampleID"></param>
        /// <param name="PID"></param>
        /// <returns></returns>
        public List<DerivedSample> GetAliquots(PatDataStruct pst, string SampleID, string PID)
        {
            // Builds the derived samples of one master sample from this record's rows that carry
            // both the PID and the sample ID, compared as exact text.
            List<DerivedSample> RetVal = new List<DerivedSample>();
            string LastAliquotID = string.Empty;
            string last = string.Empty;
            ConversionHelper con = new ConversionHelper();
            foreach (List<ValueCell> vc in pst.SampleRows)
            {
                // A row without a PID or SampleID column yields null there and matches only when
                // the argument is null too.
                if (GetGarvedexElement(vc, "PID") == PID && GetGarvedexElement(vc, "SampleID") == SampleID)
                {
                    string SampleContainerID = GetGarvedexElement(vc, "SampleContainerID");
                    string AliTakenFromSample = GetGarvedexElement(vc, "AliTakenFromSample");
                    string AliquotID = GetGarvedexElement(vc, "AliquotID");
                    string AliquotTypeID = GetGarvedexElement(vc, "AliquotTypeID");
                    string AliquotType = GetGarvedexElement(vc, "AliquotType");
                    string AliAmount = GetGarvedexElement(vc, "AliAmount");
                    string AliAmountUnitID = GetGarvedexElement(vc, "AliAmountUnitID");
                    string AliquotContainerID = GetGarvedexElement(vc, "AliquotContainerID");
                    string AliquotContainer = GetGarvedexElement(vc, "AliquotContainer");
                    string StorageID = GetGarvedexElement(vc, "StorageID");
                    string DecreaseDate = GetGarvedexElement(vc, "DecreaseDate");
                    string Temperatur = GetGarvedexElement(vc, "Temperatur");
                    string IsAvailable = GetGarvedexElement(vc, "IsAvailable");

                    // A new aliquot starts whenever the AliquotID differs from the previous
                    // matching row. Aliquots 5, 5, 7 give two derived samples, while 5, 7, 5 give
                    // three.
                    if (AliquotID != LastAliquotID)
                    {
                        List<EnumerationValue> EnumValue = new List<EnumerationValue>();
                        // The temperature cell is parsed as int with default 0 before conversion.
                        EnumValue = GetAliquotStorageTemperture(Commons.IntParse(Temperatur, "0"));
                        // LastAliquotID, parsed as int, finds the withdrawal row. A volume unit ID
                        // of 114 gives volume 1, other units the converted AliAmount. The rest
                        // amount is 0 whenever GetSampleAbstraction returns a withdrawal, so an
                        // available aliquot ends with rest 0 and gets no K location.
                        LastAliquotID = AliquotID;
                        /*
                         * Dont Forget Aliquot 
                         */
                        DerivedSample derivedSampleDummy = new DerivedSample
                        {
                            SampleIDContainer = new SampleIDContainer { FlexibleID = new FlexibleID { Key = "SAMPLEID", Value = con.GetDRAROTECAliquotID((Commons.IntParse(AliquotID, "0")), _OrgaAG) } },
                            SampleTypeCatalogueTypeRef = con.ConvertDRAROTECSampleType(AliquotTypeID),
                            OrganisationUnitTypeRef = _OrgaAG,
                            HasChildren = "false",
                            SampleAbstraction = GetSampleAbstraction(pst, Commons.IntParse(LastAliquotID, "0")),
                            AmountRest = new AmountRest
                            {
                                Volume = GetSampleAbstraction(pst, Commons.IntParse(LastAliquotID, "0")) == null ?
                                Commons.IntParse(AliAmountUnitID, "0") == 114 ? "1" : con.ConvertDecimal(AliAmount) : "0",
                                Unit = con.ConvDRAROTECUnits(AliAmountUnitID)
                            },
                            InitialAmount = new InitialAmount
                            {
                                Volume = Commons.IntParse(AliAmountUnitID, "0") == 114 ? "1" : con.ConvertDecimal(AliAmount),
                                Unit = con.ConvDRAROTECUnits(AliAmountUnitID)
                            },
                            Concentration = con.GetConcentration(AliAmount, int.Parse(con.NZ(AliAmountUnitID))),
                            PostCentrifugationDelayRef = "X",
                            PreCentrifugationDelayRef = "X",
                            PrimarySampleContainerRef = con.SprecSampleContainer(SampleContainerID),
                            SampleKind = con.ConvertDRAROTECSampleKind(int.Parse(zNZ(AliquotTypeID, "0"))),
                            SecondProcessingRef = "X",
                            StockProcessingRef = "X",
                            UseSPREC = "true",
                            SamplingDate = new SamplingDate
                            {
                                Date = con.ConvertDRAROTECDate(DecreaseDate),
                                Precision = "EXACT"
                            },
                            FirstRepositionDate = new FirstRepositionDate
                            {
                                Date = con.ConvertDRAROTECDate(AliTakenFromSample),
                                Precision = "DAY"
                            },
                            DerivalDate = new DerivalDate
                            {
                                Precision = "UNKNOWN"
                            },
                            FlexibleDataSet = new FlexibleDataSet
                            {
                                FlexibleDataSetTypeRef = "DRAROTEC_ALIQUOT_DATA_SET",
                                InstanceName = "DRAROTEC - Aliquot - " + con.GetDRAROTECAliquotID((Commons.IntParse(AliquotID, "0")), _OrgaAG),
                                Date = new Date
                                {
                                    date = con.ConvertDRAROTECDate(DecreaseDate),
                                    Precision = string.IsNullOrEmpty(DecreaseDate) ? "UNKNOWN" : "EXACT"
                                },
                                EnumerationValue = new List<EnumerationValue>(EnumValue)
                            }
                        };
                        // The container ID, parsed with default 0, is mapped through
                        // SprecAliquotContainer.
                        string ret = con.SprecAliquotContainer(Commons.IntParse(AliquotContainerID, "0"));
                        // Container code X means no mapping, so the receptacle is left unset.
                        if (ret != "X") derivedSampleDummy.SampleReceptacleTypeRef = ret;
                        // Only aliquots with a remaining amount get the storage location K.
                        if (derivedSampleDummy.AmountRest.Volume != "0") derivedSampleDummy.SampleLocationRef = "K";
                        // Each new aliquot is appended in row order.
                        RetVal.Add(derivedSampleDummy);
                    }
                }
            }
            return RetVal;
        }
        /// <summary>
        /// Wraps the converted storage temperature as the single DRAROTEC_TEMPERATURE entry of an
        /// aliquot.
        /// </summary>
        private List<EnumerationValue> GetAliquotStorageTemperture(int Temperature)
        {
            // A temperature code of 0, from an empty or non-numeric cell, is converted and
            // exported like any other.
            ConversionHelper con = new ConversionHelper();
            List<EnumerationValue> dummy = new List<EnumerationValue>();
            // The list always holds exactly this one entry.
            dummy.Add(new EnumerationValue
            {
                FlexibleValueTypeRef = "DRAROTEC_TEMPERATURE",
                UserDefinedCatalogEntryRef = new List<string> { con.ConvDRAROTECTemperature(Temperature) }
            });
            return dummy;
        }
        /// <summary>
        /// Returns the first row in the whole record whose AliquotID matches, or an empty list when
        /// none does.
        /// </summary>
        private List<ValueCell> GetRowOfAliquotSearched(PatDataStruct pst, string AliquotID)
        {
            // Starts as an empty list, so a later GetGarvedexElement on a missing row yields null
            // instead of throwing.
            List<ValueCell> RetVal = new List<ValueCell>();
            foreach (List<ValueCell> vc in pst.SampleRows)
            {
                // Matches exact text across all rows of the record, whatever their PID or sample
                // ID.
                string TestID = vc.Where(x => x.ColumnName == "AliquotID").Select(s => s.Value).FirstOrDefault();
                if (TestID == AliquotID)
                {
                    RetVal = vc;
                    break;
                }
            }

            return RetVal;
        }
        /// <summary>
        /// Builds a withdrawal record for an aliquot whose IsAvailable is "true", ignoring case;
        /// otherwise returns null, which callers read as "no withdrawal".
        /// </summary>
        private SampleAbstraction GetSampleAbstraction(PatDataStruct pst, int AliquotID)
        {
            SampleAbstraction sample = new SampleAbstraction();
            ConversionHelper con = new ConversionHelper();
            // The aliquot ID is searched as the text of the parsed int, so an ID with leading
            // zeros or a non-numeric one (parsed as 0) does not match its row.
            List<ValueCell> aliquotrow = GetRowOfAliquotSearched(pst, AliquotID.ToString());
            // The null guard makes a missing row or IsAvailable column count as not available.
            if ((GetGarvedexElement(aliquotrow, "IsAvailable") ?? string.Empty).ToLower() == "true")
            {
                // The withdrawal reuses the aliquot's own row. Unit 114 gives volume 1, and any
                // other unit gives the AliAmount text with a comma turned into a point, for
                // example 0,5 becomes 0.5. The abstraction ID and reference are the same DRAROTEC
                // aliquot ID, and kind, reason and receiver are fixed.
                sample = new SampleAbstraction
                {
                    AbstractionId = con.GetDRAROTECAliquotID(AliquotID, _OrgaAG),
                    AbstractionAmount = new AbstractionAmount
                    {
                        Volume = Commons.IntParse(GetGarvedexElement(aliquotrow, "AliAmountUnitID"), "0") == 114 ? "1" : GetGarvedexElement(aliquotrow, "AliAmount").Replace(',', '.'),
                        Unit = con.ConvDRAROTECUnits(GetGarvedexElement(aliquotrow, "AliAmountUnitID"))
                    },
                    AbstractionDate = new AbstractionDate
                    {
                        Date = string.IsNullOrEmpty(GetGarvedexElement(aliquotrow, "AliTakenFromSample")) ? null : con.ConvertDRAROTECDate(GetGarvedexElement(aliquotrow, "AliTakenFromSample")),
                        Precision = string.IsNullOrEmpty(GetGarvedexElement(aliquotrow, "AliTakenFromSample")) ? "UNKNOWN" : "DAY"
                    },
                    AbstractionKind = "OTHER",
                    ReasonRef = "QM_DRAROTEC",
                    ReasonDetails = "QM",
                    ReceptacleRef = con.SprecAliquotContainer(Commons.IntParse(GetGarvedexElement(aliquotrow, "AliquotContainerID"), "0")),
                    ReceiverRef = "DRAROTEC_BIOBANKS",
                    SampleDataTypeRef = con.ConvertDRAROTECSampleType(GetGarvedexElement(aliquotrow, "SampleTypeID")),
                    AbstractionRef = con.GetDRAROTECAliquotID(AliquotID, _OrgaAG)
                };
            }
            else sample = null;
            return sample;
        }

        /// <summary>
        /// Builds an ICD reference of kind "code" in the general catalogue of the given version
        /// year.
        /// </summary>
        private IcdEntryRef SetIcdRef(string Code, string VersionYear)
        {
            IcdEntryRef IcdEntry = new IcdEntryRef()
            {
                Code = Code,
                Kind = "code",
                IcdCatalogRef = new IcdCatalogRef
                {
                    Kind = "ICD-General",
                    Version = VersionYear
                }
            };
            return IcdEntry;
        }

        /// <summary>
        /// Column names of one survey diagnosis slot, for code, free text and date, together with
        /// the slot number 1 to 9.
        /// </summary>
        private struct DiagnoseStruct
        {
            public int DiagnoseIndex { get; set; }
            public string Diagnose { get; set; }
            public string DiagnoseText { get; set; }
            public string DiagnoseDate { get; set; }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="PID"></param>
        /// <param name="SurveyStruct"></param>
        /// <param name="ExaminStartDate"></param>
        /// <returns></returns>
        private List<DiagnosisChild> GetDiagnosis(string PID, PatDataStruct SurveyStruct, string ExaminStartDate)
        {
            // Collects child diagnoses from the survey slots in order. Any exception stops the
            // collection, keeps the children built so far and reports the error through Message.
            List<DiagnosisChild> Diagnoses = new List<DiagnosisChild>();
            ConversionHelper con = new ConversionHelper();
            List<DiagnoseStruct> DiagnoseStruct = GettDiagnoseStruct();
            string csd, ipt, dat;
            DiagnosisChild diagc;
            Date DXDate;
            try
            {
                // Reads slots 1 to 9 in order and stops at the first slot without text, so a gap
                // hides all later slots. For example, text in slots 1, 2 and 4 yields at most two
                // children.
                for (int i = 1; i < 10; i++)
                {
                    // Each value passes through ReplaceEmpty, so missing-value codes such as -99
                    // count as empty and a comma in a value becomes a point.
                    csd = ReplaceEmpty(GetSurvElement(SurveyStruct, (from x in GettDiagnoseStruct().Where(x => x.DiagnoseIndex == i) select x.Diagnose).FirstOrDefault()));
                    ipt = ReplaceEmpty(GetSurvElement(SurveyStruct, (from x in GettDiagnoseStruct().Where(x => x.DiagnoseIndex == i) select x.DiagnoseText).FirstOrDefault()));
                    dat = ReplaceEmpty(GetSurvElement(SurveyStruct, (from x in GettDiagnoseStruct().Where(x => x.DiagnoseIndex == i) select x.DiagnoseDate).FirstOrDefault()));
                    // The text, not the code, decides whether a slot counts: a slot with a code
                    // but no text ends the loop.
                    if (!string.IsNullOrEmpty(ipt))
                    {
                        // B24 is already written as the main diagnosis, so it is not repeated as a
                        // child.
                        if (csd != "B24") // Do not write HIV-1 since its default
                        {
                            diagc = new DiagnosisChild();
                            DXDate = new Date();
                            string last_csd = csd;
                            // Without an ICD code, the diagnosis text stands in as the code and no
                            // ICD reference is set.
                            diagc.DiagnosisCode = string.IsNullOrEmpty(last_csd) ? ipt : last_csd;
                            // Children pass the PID to GetEpisodeRef without Commons.NZ, unlike
                            // the main diagnosis.
                            diagc.EpisodeRef = con.GetEpisodeRef(PID, _OrgaAG, ExaminStartDate);
                            // The date is converted once for the emptiness check and again for the
                            // stored value.
                            string _DatumIPT = con.ConvertDRAROTECDate(dat);
                            diagc.Date = new Date();
                            if (string.IsNullOrEmpty(_DatumIPT)) diagc.Date.Precision = "UNKNOWN";
                            else { diagc.Date.date = con.ConvertDRAROTECDate(dat); diagc.Date.Precision = "DAY"; }
                            diagc.MainDiagnosis = "false";
                            if (!string.IsNullOrEmpty(last_csd))
                                diagc.IcdEntryRef = SetIcdRef(csd, "2010");

                            Diagnoses.Add(diagc);
                            diagc = null;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                // The prefix tells a bound view that the error came from the diagnosis children.
                Message = "GetDiagnosis:\n" + exp.Message;
            }
            con = null;
            return Diagnoses;
        }

        /// <summary>
        /// Survey column names of code, text and date for diagnosis slots 1 to 9.
        /// </summary>
        private List<DiagnoseStruct> GettDiagnoseStruct()
        {
            // Built anew on each call. Within a slot the three column numbers run text, code,
            // date, and each slot is five numbers above the one before.
            List<DiagnoseStruct> DiStr = new List<DiagnoseStruct>();
            DiStr.Add(new DiagnoseStruct { DiagnoseIndex = 1, Diagnose = "v_4299", DiagnoseText = "v_4298", DiagnoseDate = "v_4300" });
            DiStr.Add(new DiagnoseStruct { DiagnoseIndex = 2, Diagnose = "v_4304", DiagnoseText = "v_4303", DiagnoseDate = "v_4305" });
            DiStr.Add(new DiagnoseStruct { DiagnoseIndex = 3, Diagnose = "v_4309", DiagnoseText = "v_4308", DiagnoseDate = "v_4310" });
            DiStr.Add(new DiagnoseStruct { DiagnoseIndex = 4, Diagnose = "v_4314", DiagnoseText = "v_4313", DiagnoseDate = "v_4315" });
            DiStr.Add(new DiagnoseStruct { DiagnoseIndex = 5, Diagnose = "v_4319", DiagnoseText = "v_4318", DiagnoseDate = "v_4320" });
            DiStr.Add(new DiagnoseStruct { DiagnoseIndex = 6, Diagnose = "v_4324", DiagnoseText = "v_4323", DiagnoseDate = "v_4325" });
            DiStr.Add(new DiagnoseStruct { DiagnoseIndex = 7, Diagnose = "v_4329", DiagnoseText = "v_4328", DiagnoseDate = "v_4330" });
            DiStr.Add(new DiagnoseStruct { DiagnoseIndex = 8, Diagnose = "v_4334", DiagnoseText = "v_4333", DiagnoseDate = "v_4335" });
            DiStr.Add(new DiagnoseStruct { DiagnoseIndex = 9, Diagnose = "v_4339", DiagnoseText = "v_4338", DiagnoseDate = "v_4340" });
            return DiStr;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="Input"></param>
        /// <param name="Default"></param>
        /// <returns></returns>
        private string zNZ(string Input, string Default)
        {
            // Returns Input unless it is null or empty, then Default, or "0" when Default is empty
            // too. For example, zNZ("", "") gives "0" and zNZ(null, "7") gives "7".
            string RetVal = string.Empty;
            if (string.IsNullOrEmpty(Input))
            {
                if (string.IsNullOrEmpty(Default))
                    RetVal = "0";
                else
                    RetVal = Default;
            }
            else
                RetVal = Input;
            return RetVal;
        }

        /// <summary>
        /// Returns "true" when at least one row carries this exact sample ID, else "false".
        /// </summary>
        public string SampleHasChildren(PatDataStruct pst, string SampleID)
        {
            // Checks every row of the record for a SampleID cell equal to the argument.
            // WritePatientToXML passes an ID read from a row of this same record, so there the
            // call finds at least that row whenever the row has a SampleID column.
            int count = 0;
            foreach (List<ValueCell> vcl in pst.SampleRows)
            {
                if (vcl.Where(x => x.ColumnName == "SampleID").Where(s => s.Value == SampleID).ToList().Count() > 0)
                    count++;
            }
            string RetVal = count > 0 ? "true" : "false";
            return RetVal;
        }
    }
}
