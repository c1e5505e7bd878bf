/*
 * Collects the selected study's patients, with their samples and aliquots, from database lookups
 * into one PatientDataExchange tree, writes it to an XML file and copies an attachment beside it.
 * GetDataNew drives the run: it builds one PatientDataSet per distinct ClinicPID and hands each
 * patient's sample rows to GetPatientsSampleDataNew, which builds the master and derived samples.
 * The two methods share state through fields: the helpers in _exp and _loo, and _CurrentPID, which
 * the sample builder reads for its consent reference. Progress is reported by setting Message,
 * which raises PropertyChanged. GetData and GetPatientsSampleData are an obsolete DataTable-based
 * path with the same shape.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Microsoft.Win32;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Threading;

namespace Garvedex.NortaDor
{
    #region Public Classes

    /// <summary>
    /// Runs share the fields _pax and _CurrentPID, so export calls on one instance must not
    /// overlap.
    /// </summary>
    public class DataDeploying : INotifyPropertyChanged
    {
        #region Private Properties
        /// <summary>
        /// Created only by GetData and GetDataNew; GetPatientsSampleDataNew uses it without a null
        /// check, so calling that method on a fresh instance needs one of them to have run first.
        /// </summary>
        private ExportStructHelper _exp { get; set; }

        /// <summary>
        /// Same lifetime rule as _exp: GetPatientsSampleDataNew and GetCSVGeneralData use it but
        /// never create it.
        /// </summary>
        private DatabaseLookups _loo { get; set; }

        private Database _dbs { get; set; }

        /// <summary>
        /// PID of the patient being exported; it is set at the top of each loop pass before sample
        /// building, read by the sample methods for ConsentRef, and reset to empty after each
        /// patient.
        /// </summary>
        private string _CurrentPID { get; set; }

        /// <summary>
        /// Document being built; each run gives it a new EffectData with an empty PatientDataSet
        /// list and sets it to null after writing, so a run never carries patients from an earlier
        /// one.
        /// </summary>
        private PatientDataExchange _pax { get; set; }

        private string _Message { get; set; }

        #endregion Private Properties

        #region Public Events & Properties
        /// <summary>
        /// Progress text for the UI; each step overwrites the previous text rather than appending
        /// to it.
        /// </summary>
        public string Message
        {
            get 
            {
                return _Message;
            }
            set
            {
                // The event is raised only on a real change, so setting the same text twice in a
                // row notifies listeners once.
                if (_Message != value)
                {
                    _Message = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Message"));
                }
            }
        }

        /// <summary>
        /// The empty delegate lets the setter raise the event without a null check, even when
        /// nobody has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        #endregion Public Events & Properties

        #region Private Methods
        /// <summary>
        /// Returns defaultValue when InputValue is missing: for strings an empty value also counts
        /// as missing, for other types only null does; for example NZ&lt;string&gt;("", "0") gives
        /// "0" and NZ&lt;string&gt;("2.5", "0") gives "2.5".
        /// </summary>
        private T NZ<T>(T InputValue, T defaultValue)
        {
            if (InputValue.GetType() == typeof(string))
            {
                return (InputValue != null && InputValue.ToString() != string.Empty ? InputValue : defaultValue); 

            }
            else
            {
                return (InputValue != null ? InputValue : defaultValue); 
                
            }
            
        }

        /// <summary>
        /// Obsolete with the error flag set, so any use outside obsolete code fails to compile. It
        /// reads patients as DataTable rows by index, exports one PatientDataSet per row without
        /// merging repeated ClinicPIDs, and then follows the same save dialog, serialise and copy
        /// steps as GetDataNew.
        /// </summary>
        [Obsolete("Use 'GetDataNew' instead", true)]
        public void GetData()
        {
            DataTable tbl = new DataTable();

            _exp = (_exp ?? new ExportStructHelper());
            _loo = (_loo ?? new DatabaseLookups());

            _pax = (_pax ?? new PatientDataExchange());
            _pax.EffectData = new EffectData();
            _pax.EffectData.PatientDataSet = new List<PatientDataSet>();

            int nPatients = 0; // number of patients
            _pax.Source = "XMLIMPORT";

            this.Message = "Collecting patient data ...\n";

            // Rows are the patients of Commons.SelectedStudyID; nPatients is the raw row count
            // shown in the progress messages.
            tbl = _loo.GetPatients(Commons.SelectedStudyID);
            nPatients = tbl.Rows.Count;
            
            int i = 0;
            PatientDataSet pat = null;
            SampleData samp = null;
            

            // The row variable is not read; every value goes through the index i, which must be
            // incremented at the end of each pass to stay on the current row.
            foreach (DataRow rst in tbl.Rows)
            {
                string PID = _exp.GetDataTableAttribute(tbl, i, "ClinicPID");

                
                // Pauses 120 ms per patient, so 50 patients add 6 seconds to the run.
                Thread.Sleep(120);
                pat = new PatientDataSet();
                samp = new SampleData();

                _CurrentPID = _exp.GetDataTableAttribute(tbl, i, "ClinicPID");

                this.Message = string.Format("patient {0} [{1}] of {2} patients", i + 1, _CurrentPID, nPatients); 
            
                pat.DeleteBeforeImport = "true";
                pat.OrganisationUnitRefs= _exp.OrganisationUnitRef;
                // The clinic PID is shaped by IDformat for the patient target and wrapped as a
                // flexible ID of type "PSN".
                pat.IDContainer = _exp.GetFlexibleID(true, "PSN", _exp.IDformat(IDtarget.Patient, _CurrentPID));

                string DOB = _exp.GetDataTableAttribute(tbl, i, "DateBirth");
                

                // A failure while building master data is only logged; the patient is still
                // exported, just without Masterdata, and the consent block below is still
                // attempted.
                try
                {
                    pat.Masterdata = new Masterdata()
                    {
                        DateOfBirth = _exp.GetDateOfBirth(tbl, i),
                        Gender = _exp.GetDataTableAttribute(tbl, i, "Gender"),                        
                        FlexibleDataSet = new List<FlexibleDataSet>()
                        {
                            new FlexibleDataSet()
                            {
                                FlexibleDataSetTypeRef = "DRAROTEC_BASIC_DATA_SET",
                                InstanceName = _exp.GetInstanceName(tbl, i),
                                Date = _exp.GetStartDate(tbl, i),
                                EnumerationValue = new List<EnumerationValue>()
                                {
                                    new EnumerationValue()
                                    {
                                        FlexibleValueTypeRef = "DRAROTEC_AFFILIATION_TTU_TI",
                                        UserDefinedCatalogEntryRef = new List<string>()
                                        {
                                            (!string.IsNullOrEmpty(Commons.DrarotecTTU) ? Commons.DrarotecTTU : "UNKNOWN" )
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
                                        Value = "N"
                                    },
                                    new EnumerationValue()
                                    {
                                        FlexibleValueTypeRef = "DRAROTEC_WITHDRAWAL",
                                        Value = "NA"
                                    }
                                }
                            },
                        },
                    };
                }
                catch(Exception exc)
                {
                    Logging.Log("Get Masterdata", exc);
        
                }

                try
                {
                    // The consent type is built from Commons.CityCode plus "_Garvedex_Consent";
                    // the three date parts carry only the precision UNKNOWN and no value.
                    pat.Consent = new Consent()
                    {
                        ConsentRef = _exp.IDformat(IDtarget.Patient, _exp.GetDataTableAttribute(tbl, i, "ClinicPID")), 
                        ConsentType = Commons.CityCode + "_Garvedex_Consent",        // see  DRAROTEC External Data Upload Recommendations Rev 1.07 (11 May 2018),  table D6
                        SignedOn = new SignedOn() { Precision = "UNKNOWN" },
                        ValidFrom = new ValidFrom() { Precision = "UNKNOWN" },
                        ValidUntil = new ValidUntil() { Precision = "UNKNOWN" }
                    };
                }
                catch (Exception exc)
                {
                    Logging.Log("Get Consent", exc);

                }

                // Sampling IDs for the current PID feed GetPatientsSampleData, which reads
                // _CurrentPID for each ConsentRef, so _CurrentPID must already be set when this
                // call runs.
                List<string> ids = _loo.GetPatientSamplingIDs(_CurrentPID);
                samp = GetPatientsSampleData(ids);

                pat.SampleData = samp;

                
                // add one culprit to the list
                _pax.EffectData.PatientDataSet.Add(pat);

                i++; // increment counter
                _CurrentPID = string.Empty;
            }

            this.Message = "Build XML to export ...\n";
            Logging.Log("GetData", "Build XML to export");
            
            // Build of the XML Filename
            Commons.BuildXMLFileName();

            // damit kann bereits beim Build der XML der Filename variiert werden 
            SaveFileDialog dil = new SaveFileDialog();
            dil.Title = "(Optional !!) Wählen Sie eine Speicherort/-namen für die XML (ansonsten ABBRUCH-Taste)";
            dil.ShowDialog();
            
            // The ShowDialog result is ignored here; a dialog cancelled without a preset name
            // leaves FileName empty, and the name from BuildXMLFileName is kept.
            var file = dil.FileName;
            dil = null;

            if (!string.IsNullOrEmpty(file))
                Commons.CurrentXMLfileToExport = file;

            // create the XML File
            Logging.Log("GetData", "XML-filename: " + Path.GetFileName(Commons.CurrentXMLfileToExport));
            // Serialises the whole tree to Commons.CurrentXMLfileToExport; HttpZBRprocess later
            // uploads the file at that same path.
            XMLHelper.SerializeToFile<PatientDataExchange>(_pax, Commons.CurrentXMLfileToExport);
            // message field
            this.Message = "<" + Path.GetFileName(Commons.CurrentXMLfileToExport) + ">" + Environment.NewLine;

            // Copy the attached file to the same place where the XML-File is stored
            // in order to take it automatically as ZIP onto the Server by the HTTP-Upload
            // 
            // acceptable input: 1 attached file as PDF or ZIP, most preferred as encrypted ZIP


            if (!string.IsNullOrEmpty(Attachments.FilePathLongForm) && File.Exists(Attachments.FilePathLongForm))
            {
                // The copy lands in the XML file's folder under the attachment's own name;
                // File.Copy without overwrite throws if that name already exists there, and the
                // catch turns this into the Message text instead of stopping the export.
                try
                {
                    var filenameCopy = Path.Combine(Path.GetDirectoryName(Commons.CurrentXMLfileToExport), Path.GetFileName(Attachments.FilePathLongForm));
                    File.Copy(Attachments.FilePathLongForm, filenameCopy);

                    Logging.Log("GetData", "Die angehängte(n) Datei(en) wurde(n) als Kopie in <" + Path.GetDirectoryName(Commons.CurrentXMLfileToExport) + "> abgelegt");

                }
                catch (Exception exc)
                {
                    this.Message = exc.Message;
                    Logging.Log("GetData", exc.Message);
                }

            }

            // reset _pax
            _pax = null;
        }

        /// <summary>
        /// Obsolete with the error flag set. For each sampling ID it loads the local sample rows
        /// and fills a MasterSample with IDs, type, amounts, concentration and residue, then
        /// attaches one DerivedSample per aliquot row along with its storage temperature.
        /// </summary>
        [Obsolete("Use 'GetPatientsSampleDataNew' instead", true)]
        public SampleData GetPatientsSampleData(List<string> SamplingIDs)
        {
            _dbs = (_dbs ?? new Database());

            SampleData samp = new SampleData();
            DataTable tbl = new DataTable();
            samp.MasterSample = new List<MasterSample>();
            MasterSample ms = new MasterSample();
            
            
            int nSampIDs = SamplingIDs.Count;

            foreach (var id in SamplingIDs)
            {
                // get the local aliquots
                tbl = _loo.GetPatientLocalSamples(id);

                // Adds 50 ms per sampling ID, on top of the 60 ms per sample row further down.
                Thread.Sleep(50);

                // check for data 
                if (tbl != null && tbl.Rows.Count > 0)
                {
                    ms = new MasterSample();

                    int i = 0;
                    foreach (DataRow result in tbl.Rows)
                    {
                        try
                        {
                            // 1: create the masterdata of the single sample
                            ms.SampleIDContainer = _exp.GetFlexibleID("SAMPLEID", _exp.IDformat(IDtarget.Sample, _exp.GetDataTableAttribute(tbl, i, "BioSamplingID")));
                            ms.OrganisationUnitTypeRef = _exp.OrganisationUnitRef;
                            // Both the catalogue type and the sample kind are derived from the
                            // same SampleTypeID through different Converts mappings.
                            ms.SampleTypeCatalogueTypeRef = Converts.SamleTypeToDRAROTEC(_exp.GetDataTableAttribute(tbl, i, "SampleTypeID")); 
                            ms.SampleReceptacleTypeRef = _exp.GetDataTableAttribute(tbl, i, "Container");
                            ms.SampleKind = Converts.SampleKindToDRAROTEC(_exp.GetDataTableAttribute(tbl, i, "SampleTypeID"));
                            // Sampling date precision is always EXACT here, whatever the column
                            // holds.
                            ms.SamplingDate = new SamplingDate() { Date = _exp.GetDataTableAttribute(tbl, i, "SamplingDateTimeBegin"), Precision = "EXACT" };

                            ms.InitialAmount = new InitialAmount()
                            {
                                Volume = this.NZ<string>(_exp.GetVolume(tbl, i, "Amount"), "0"),
                                Unit = Converts.UnitToDRAROTEC(_exp.GetDataTableAttribute(tbl, i, "UnitID"))
                            };

                            if (!string.IsNullOrEmpty(Converts.ConcentrationToDRAROTEC(_exp.GetDataTableAttribute(tbl, i, "UnitID"))))
                            {
                                ms.Concentration = new Concentration()
                                {
                                    Volume = this.NZ<string>(_exp.GetVolume(tbl, i, "Amount"), "0"),
                                    Unit = Converts.ConcentrationToDRAROTEC(_exp.GetDataTableAttribute(tbl, i, "UnitID"))
                                };
                            }

                            ms.AmountRest = new AmountRest()
                            {
                                Volume = this.NZ<string>(_exp.GetVolume(tbl, i, "Residue"), "0"),
                                Unit = Converts.UnitToDRAROTEC(_exp.GetDataTableAttribute(tbl, i, "ResidueUnitID"))
                            };

                            ms.ConsentRef = _exp.OrganisationUnitRef + "_" + _CurrentPID;

                            // 2: Add the Derived Samples (the aliquots!!!)
                            DataTable tblAliq = _loo.GetPatientLocalAliquots(_exp.GetDataTableAttribute(tbl, i, "BioSamplingID"));

                            ms.HasChildren = (tblAliq != null && tblAliq.Rows.Count > 0).ToString().ToLower();


                            // hard coded Hack
                            ms.SampleReceptacleTypeRef = "Y";


                            DerivedSample der = null;

                            if (tblAliq.Rows.Count > 0)
                            {
                                ms.HasChildren = "true";

                                ms.AliquotGroup = new AliquotGroup();
                                ms.AliquotGroup.DerivedSample = new List<DerivedSample>();
                                
                                
                                int j = 0;
                                foreach (DataRow dr in tblAliq.Rows)
                                {
                                    der = new DerivedSample();

                                    der.DerivalDate = new DerivalDate() { Precision = "UNKNOWN" };
                                    der.SampleIDContainer = _exp.GetFlexibleID("SAMPLEID", _exp.IDformat(IDtarget.Aliquot, _exp.GetDataTableAttribute(tblAliq, j, "AliquotID")));
                                    der.InitialAmount = new InitialAmount()
                                    {
                                        Volume = this.NZ<string>(_exp.GetVolume(tblAliq, j, "Amount"), "0"),
                                        Unit = Converts.UnitToDRAROTEC(_exp.GetDataTableAttribute(tblAliq, j, "UnitID"))
                                    };

                                    if (!string.IsNullOrEmpty(Converts.ConcentrationToDRAROTEC(_exp.GetDataTableAttribute(tblAliq, i, "UnitID"))))
                                    {
                                        der.Concentration = new Concentration()
                                        {
                                            Volume = this.NZ<string>(_exp.GetVolume(tblAliq, j, "Amount"), "0"),
                                            Unit = Converts.ConcentrationToDRAROTEC(_exp.GetDataTableAttribute(tblAliq, j, "UnitID"))
                                        };
                                    }


                                    // The aliquot's location rows supply the temperature:
                                    // StringToTemperature reads the "Temperatur" column, and the
                                    // result becomes the single DRAROTEC_TEMPERATURE catalogue
                                    // entry.
                                    DataTable tblLoc = _loo.GetAliquotLocation(_exp.GetDataTableAttribute(tblAliq, j, "AliquotID"));

                                    string r = Converts.StringToTemperature(tblLoc, "Temperatur");
                                    string date = _exp.GetDataTableAttribute(tblAliq, j, "DecreaseDate");

                                    der.FlexibleDataSet = new FlexibleDataSet()
                                    {
                                        FlexibleDataSetTypeRef = "DRAROTEC_ALIQUOT_DATA_SET",
                                        InstanceName = _exp.GetAliquotInstance(tblAliq, i),
                                        Date = new Date() { date = date, Precision =  !string.IsNullOrEmpty(date) ? "EXACT" : "UNKNOWN" },
                                        EnumerationValue = new List<EnumerationValue>()
                                        {
                                            new EnumerationValue()
                                            {
                                                FlexibleValueTypeRef = "DRAROTEC_TEMPERATURE",
                                                UserDefinedCatalogEntryRef = new List<string>(){ r }
                                            }
                                        }
                                    };

                                    der.OrganisationUnitTypeRef = _exp.OrganisationUnitRef;
                                    // The primary container and kind come from the parent sample
                                    // row in tbl, while the catalogue type comes from the
                                    // aliquot's own AliquotTypeID.
                                    der.PrimarySampleContainerRef = Converts.SampleContainerToSPREC(_exp.GetDataTableAttribute(tbl, i, "ContainerID"));
                                    der.SampleKind = Converts.SampleKindToDRAROTEC(_exp.GetDataTableAttribute(tbl, i, "SampleTypeID"));
                                    der.SampleTypeCatalogueTypeRef = Converts.SamleTypeToDRAROTEC(_exp.GetDataTableAttribute(tblAliq, j, "AliquotTypeID"));

                                    ms.AliquotGroup.DerivedSample.Add(der);

                                    j++; // increment counter for aliquots;
                                }

                            }
                            else
                            {
                                ms.HasChildren = "false";
                            }

                            samp.MasterSample.Add(ms);
                        }
                        catch(Exception exc)
                        {
                            // The Add to samp sits inside the try, so a sample whose build throws
                            // is logged, shown in Message and left out of the result.
                            Logging.Log("GetPatientsSampleData", exc);
                            this.Message = exc.Message;

                        }

                        Thread.Sleep(60);
                    }


                    i++; // increment counter

                }

            }

            return samp;
        }


        // after refactoring
        public void GetDataNew()
        {
            DataTable tbl = new DataTable();

            // Helpers made here persist on the instance and are reused by later runs and by
            // GetPatientsSampleDataNew.
            _exp = (_exp ?? new ExportStructHelper());
            _loo = (_loo ?? new DatabaseLookups());

            _pax = (_pax ?? new PatientDataExchange());
            _pax.EffectData = new EffectData();
            _pax.EffectData.PatientDataSet = new List<PatientDataSet>();

            int nPatients = 0; // number of patients
            _pax.Source = "XMLIMPORT";

            this.Message = "Collecting patient data ...\n";

            // The collection can hold several rows for one ClinicPID; the loop below reduces them
            // to one per patient.
            ObservableCollection<PatDataStruct> col = _loo.GetPatientsCollection(Commons.SelectedStudyID);

			List<string> PatIDs = new List<string>();
			// Counted over distinct PIDs; the loop takes the first entry of each PID, so the steps
			// match the total shown.
			PatIDs = col.Select(x => x.ClinicPID).Distinct().ToList();


			nPatients = PatIDs.Count;

            int i = 0;
            PatientDataSet pat = null;
            SampleData samp = null;

            // GroupBy keeps the order in which each ClinicPID first appears, and First picks that
            // row, so rows A1, B1, A2 yield patient A from A1, then B; the birth date, gender and
            // start date in later rows for the same PID are not used.
            foreach (PatDataStruct cls in col.GroupBy(x => x.ClinicPID).Select(x => x.First()))
            {
                // This must happen before GetPatientsSampleDataNew runs, because that method reads
                // _CurrentPID for every master sample's ConsentRef.
                _CurrentPID = cls.ClinicPID;

                // A 10 ms pause per patient, so 200 patients add 2 seconds.
                Thread.Sleep(10);
                // One set per patient, with all of that patient's samples.
                pat = new PatientDataSet();
                samp = new SampleData();


                // i counts from zero, so the first pass shows "patient 1 [PID] of n patients".
                this.Message = string.Format("patient {0} [{1}] of {2} patients", i + 1, _CurrentPID, nPatients);

                pat.DeleteBeforeImport = "true";
                pat.OrganisationUnitRefs = _exp.OrganisationUnitRef;
                // The clinic PID is shaped for the patient target and wrapped with the ID type
                // "PatientID", where GetData used "PSN".
                pat.IDContainer = _exp.GetFlexibleID(true, "PatientID", _exp.IDformat(IDtarget.Patient, _CurrentPID));


                // As in GetData, a failure here is only logged; the patient is exported without
                // Masterdata, and the consent block is still attempted.
                try
                {
                    pat.Masterdata = new Masterdata()
                    {
                        DateOfBirth = _exp.GetDateOfBirth(cls.DateBirth),
                        Gender = cls.Gender,
                        FlexibleDataSet = new List<FlexibleDataSet>()
                        {
                            new FlexibleDataSet()
                            {
                                FlexibleDataSetTypeRef = "DRAROTEC_BASIC_DATA_SET",
                                InstanceName = _exp.GetInstanceName(cls.ClinicPID),
                                Date = _exp.GetStartDate(cls.StartDate),
                                EnumerationValue = new List<EnumerationValue>()
                                {
                                    new EnumerationValue()
                                    {
                                        FlexibleValueTypeRef = "DRAROTEC_AFFILIATION_TTU_TI",
                                        UserDefinedCatalogEntryRef = new List<string>()
                                        {
                                            (!string.IsNullOrEmpty(Commons.DrarotecTTU) ? Commons.DrarotecTTU : "UNKNOWN" )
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
                                        Value = "N"
                                    },
                                    new EnumerationValue()
                                    {
                                        FlexibleValueTypeRef = "DRAROTEC_WITHDRAWAL",
                                        Value = "NA"
                                    }
                                }
                            },
                        },
                    };
                }
                catch (Exception exc)
                {
                    Logging.Log("Get Masterdata", exc);

                }

                try
                {
                    // The consent type is a fixed string, independent of Commons.CityCode, and
                    // ConsentRef is the clinic PID formatted as a patient ID.
                    pat.Consent = new Consent()
                    {
                        ConsentRef = _exp.IDformat(IDtarget.Patient, cls.ClinicPID),
                        ConsentType = "DRAROTEC_GARVEDEX_CONSENT",        // this value is GUARANTEED by contact contact person from DRAROTEC !
                        SignedOn = new SignedOn() { Precision = "UNKNOWN" },
                        ValidFrom = new ValidFrom() { Precision = "UNKNOWN" },
                        ValidUntil = new ValidUntil() { Precision = "UNKNOWN" }
                    };
                }
                catch (Exception exc)
                {
                    Logging.Log("Get Consent", exc);

                }

                ObservableCollection<SampleDataStruct> colSamp = new ObservableCollection<SampleDataStruct>();
                // Samples are looked up by ClinicPID alone and then turned into SampleData by
                // GetPatientsSampleDataNew.
                colSamp = _loo.GetSampleCollection(cls.ClinicPID);
                samp = GetPatientsSampleDataNew(colSamp);

                pat.SampleData = samp;


                // add one culprit to the list
                _pax.EffectData.PatientDataSet.Add(pat);

                // Clearing _CurrentPID after each patient means a later direct call to
                // GetPatientsSampleDataNew builds a ConsentRef ending in "_" rather than reusing
                // an earlier patient's ID.
                i++; // increment counter
                _CurrentPID = string.Empty;
            }

            this.Message = "Build XML to export ...\n";
            Logging.Log("GetData", "Build XML to export");

            // Build of the XML Filename
            Commons.BuildXMLFileName();

            // damit kann bereits beim Build der XML der Filename variiert werden 
            SaveFileDialog dil = new SaveFileDialog();
            dil.Title = "(Optional !!) Wählen Sie eine Speicherort/-namen für die XML (ansonsten ABBRUCH-Taste)";
            // Suggested name from the current time, e.g. 2024-03-05 14:07:09 gives
            // "HEnRYtoVELNOVO_20240305140709.xml".
            dil.FileName = "HEnRYtoVELNOVO_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml";
            // ShowDialog returns true only when the user confirms the dialog; false or null means
            // it was cancelled.
            bool? ok = dil.ShowDialog();

            // FileName was preset above, so after Cancel it would still hold the suggested name;
            // it is used only when ok is true, and otherwise the name from BuildXMLFileName stays
            // in Commons.CurrentXMLfileToExport.
            var file = (ok == true ? dil.FileName : string.Empty);
            dil = null;

            if (!string.IsNullOrEmpty(file))
                Commons.CurrentXMLfileToExport = file;

            // create the XML File
            Logging.Log("GetData", "XML-filename: " + Path.GetFileName(Commons.CurrentXMLfileToExport));
            // The serialised file at this path is the one HttpZBRprocess uploads.
            XMLHelper.SerializeToFile<PatientDataExchange>(_pax, Commons.CurrentXMLfileToExport);
            // message field
            this.Message = "<" + Path.GetFileName(Commons.CurrentXMLfileToExport) + ">" + Environment.NewLine;

            // Copy the attached file to the same place where the XML-File is stored
            // in order to take it automatically as ZIP onto the Server by the HTTP-Upload
            // 
            // acceptable input: 1 attached file as PDF or ZIP, most preferred as encrypted ZIP


            if (!string.IsNullOrEmpty(Attachments.FilePathLongForm) && File.Exists(Attachments.FilePathLongForm))
            {
                // Same copy step as in GetData: the attachment goes next to the XML under its own
                // file name, and an existing file of that name makes File.Copy throw, which is
                // caught and shown in Message.
                try
                {
                    var filenameCopy = Path.Combine(Path.GetDirectoryName(Commons.CurrentXMLfileToExport), Path.GetFileName(Attachments.FilePathLongForm));
                    File.Copy(Attachments.FilePathLongForm, filenameCopy);

                    Logging.Log("GetData", "Die angehängte(n) Datei(en) wurde(n) als Kopie in <" + Path.GetDirectoryName(Commons.CurrentXMLfileToExport) + "> abgelegt");
                }
                catch (Exception exc)
                {
                    this.Message = exc.Message;
                    Logging.Log("GetData", exc.Message);
                }

            }

            // reset _pax
            _pax = null;
        }
        
        /// <summary>
        /// Builds one MasterSample per entry of samp, with that sample's aliquots attached as
        /// DerivedSamples. It reads _exp and _loo without creating them and uses _CurrentPID for
        /// ConsentRef, so it expects to be called from inside GetDataNew's loop; samp must not be
        /// null.
        /// </summary>
        public SampleData GetPatientsSampleDataNew(ObservableCollection<SampleDataStruct> samp)
        {
            _dbs = (_dbs ?? new Database());

            SampleData sampData = new SampleData();
            DataTable tbl = new DataTable();

            int nSampIDs = samp.Count;

            MasterSample ms = null;


            // build the master samples here...   
            sampData.MasterSample = new List<MasterSample>();

            // An empty input skips the loop and returns a SampleData whose MasterSample list is
            // empty rather than null.
            if (nSampIDs > 0)
            {
                int k = 0;
                foreach (SampleDataStruct strz in samp)
                {
                    ms = new MasterSample();
                    // 1: create the masterdata of the single sample
                    ms.SampleIDContainer = _exp.GetFlexibleID("SAMPLEID", _exp.IDformat(IDtarget.Sample, strz.BioSamplingID.ToString()));
                    ms.OrganisationUnitTypeRef = _exp.OrganisationUnitRef;
                    ms.SampleTypeCatalogueTypeRef = Converts.SamleTypeToDRAROTEC(strz.SampleTypeID.ToString());
                    // This Container value is overwritten with "Y" a few lines below, so the
                    // exported receptacle reference is always "Y".
                    ms.SampleReceptacleTypeRef = strz.Container;

                    ms.SampleKind = Converts.SampleKindToDRAROTEC(strz.SampleTypeID.ToString());
                    // Sampling date precision is always EXACT, whether or not
                    // SamplingDateTimeBegin holds a value.
                    ms.SamplingDate = new SamplingDate() { Date = strz.SamplingDateTimeBegin, Precision = "EXACT" };

                    // GetVolume turns the Amount text into a volume; if it comes back empty, NZ
                    // writes "0" instead.
                    ms.InitialAmount = new InitialAmount()
                    {
                        Volume = this.NZ<string>(_exp.GetVolume(strz.Amount, "Amount"), "0"),
                        Unit = Converts.UnitToDRAROTEC(strz.UnitID.ToString())
                    };

                    // A concentration is written only for units that ConcentrationToDRAROTEC maps,
                    // with the same number as the initial amount.
                    if (!string.IsNullOrEmpty(Converts.ConcentrationToDRAROTEC(strz.UnitID.ToString())))
                        {
                        ms.Concentration = new Concentration()
                        {
                            Volume = this.NZ<string>(_exp.GetVolume(strz.Amount, "Amount"), "0"),
                            Unit = Converts.ConcentrationToDRAROTEC(strz.UnitID.ToString())
                        };
                    }

                    // The residue uses its own unit column, ResidueUnitID, which can differ from
                    // the UnitID of the initial amount.
                    ms.AmountRest = new AmountRest()
                    {
                        Volume = this.NZ<string>(_exp.GetVolume(strz.Residue, "Residue"), "0"),
                        Unit = Converts.UnitToDRAROTEC(strz.ResidueUnitID.ToString())
                    };

                    // ConsentRef is OrganisationUnitRef, an underscore and the current PID; for
                    // example "ORG" and "4711" give "ORG_4711".
                    ms.ConsentRef = _exp.OrganisationUnitRef + "_" + _CurrentPID;

                    // Aliquots are looked up per BioSamplingID and restricted to
                    // Commons.SelectedStudyID.
                    ObservableCollection<AliquotDataStruct> colAliq = _loo.GetAliquotCollection(strz.BioSamplingID.ToString(), Commons.SelectedStudyID);

                    // bool.ToString gives "True" or "False", and ToLower yields the lowercase
                    // "true" or "false" written to the XML; the branches below then set the same
                    // value again.
                    ms.HasChildren = (colAliq != null && colAliq.Count > 0).ToString().ToLower();


                    // hard coded Hack
                    ms.SampleReceptacleTypeRef = "Y";

                    DerivedSample der = null;

                    if (colAliq.Count > 0)
                    {
                        ms.HasChildren = "true";

                        ms.AliquotGroup = new AliquotGroup();
                        ms.AliquotGroup.DerivedSample = new List<DerivedSample>();


                        int j = 0;
                        foreach (AliquotDataStruct aliq in colAliq)
                        {
                            der = new DerivedSample();

                            // Aliquots carry no derival date, only the precision UNKNOWN.
                            der.DerivalDate = new DerivalDate() { Precision = "UNKNOWN" };
                            // Aliquot IDs are formatted for the Aliquot target but wrapped with
                            // the same "SAMPLEID" type as master samples.
                            der.SampleIDContainer = _exp.GetFlexibleID("SAMPLEID", _exp.IDformat(IDtarget.Aliquot, aliq.AliquotID.ToString()));
                            der.InitialAmount = new InitialAmount()
                            {
                                Volume = this.NZ<string>(_exp.GetVolume(aliq.Amount, "Amount"), "0"),
                                Unit = Converts.UnitToDRAROTEC(aliq.UnitID.ToString())
                            };


                            if (!string.IsNullOrEmpty(Converts.ConcentrationToDRAROTEC(aliq.UnitID.ToString())))
                            {
                                der.Concentration = new Concentration()
                                {
                                    Volume = this.NZ<string>(_exp.GetVolume(aliq.Amount, "Amount"), "0"),
                                    Unit = Converts.ConcentrationToDRAROTEC(aliq.UnitID.ToString())
                                };
                            }


                            // One location lookup runs per aliquot, and only its Temperatur text
                            // is used, converted by StringToTemperature into the single
                            // temperature entry below.
                            AliquotLocationStruct clsLocal = _loo.GetAliquotLocationCollection(aliq.AliquotID.ToString());

                            string temp = Converts.StringToTemperature(clsLocal.Temperatur);
                            // DecreaseDate becomes the aliquot data set date: a non-empty value is
                            // marked EXACT, while an empty or null one is marked UNKNOWN.
                            string date = aliq.DecreaseDate;

                            der.FlexibleDataSet = new FlexibleDataSet()
                            {
                                FlexibleDataSetTypeRef = "DRAROTEC_ALIQUOT_DATA_SET",
                                InstanceName = _exp.GetAliquotInstance(aliq.AliquotID.ToString()),
                                Date = new Date() { date = date, Precision = !string.IsNullOrEmpty(date) ? "EXACT" : "UNKNOWN" },
                                EnumerationValue = new List<EnumerationValue>()
                                        {
                                            new EnumerationValue()
                                            {
                                                FlexibleValueTypeRef = "DRAROTEC_TEMPERATURE",
                                                UserDefinedCatalogEntryRef = new List<string>(){ temp }
                                            }
                                        }
                            };

                            der.OrganisationUnitTypeRef = _exp.OrganisationUnitRef;
                            // The primary container comes from the parent sample's ContainerID,
                            // while both the kind and the catalogue type come from the aliquot's
                            // AliquotTypeID.
                            der.PrimarySampleContainerRef = Converts.SampleContainerToSPREC(strz.ContainerID.ToString());
                            der.SampleKind = Converts.SampleKindToDRAROTEC(aliq.AliquotTypeID.ToString());
                            der.SampleTypeCatalogueTypeRef = Converts.SamleTypeToDRAROTEC(aliq.AliquotTypeID.ToString());

                            ms.AliquotGroup.DerivedSample.Add(der);

                            j++; // increment counter for aliquots;
                        }

                    }
                    else
                        {
                        ms.HasChildren = "false";
                    }

                    sampData.MasterSample.Add(ms);
                    k++;

                }
            }

            return sampData;
        }

        // ended refactoring

        public void GetCSVGeneralData()
        {
            // _loo is not created here, so this needs an earlier GetData or GetDataNew run on the
            // same instance.
            DataTable tblq = _loo.GetPatients();

            foreach (DataRow row in tblq.Rows)
            {
                string year = row["YearBirth"].ToString();
                string gender = row["Gender"].ToString();
            }

        }
        #endregion Private Methods
    }


    #endregion Public Classes
}
