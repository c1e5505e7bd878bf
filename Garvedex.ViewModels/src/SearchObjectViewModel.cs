/*
 * Backs a search window that holds several independent searches: aliquots by storage location, by
 * study, by monitor filter and by patient visit, milk samples by date range, and patients by
 * practice. Each search method reads the current selections and passes a query to DoLongWork,
 * which sets the wait cursor and IsWorking around it. The query's result is assigned to a list
 * property whose setter also announces the matching ListCollectionView property, so the view
 * re-reads a freshly built view. Lookup lists come from the shared GarvedexRepository instance,
 * and a PropertyObserver forwards the repository's changes as change notices for this model's
 * properties. Numeric feedback codes from the searches become translated message boxes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System;
using Garvedex.Environment;
using Garvedex.Environment.GarvedexObjects;
using System.Windows.Data;
using System.Linq;
using System.Windows;
using Garvedex.Data;
using Garvedex.Environment.Helper;
using System.Windows.Input;

namespace Garvedex.ViewModels
{
    public class SearchObjectViewModel : INotifyPropertyChanged
    {
        private LaboratoryHelper m_helper = new LaboratoryHelper();
        private readonly IEntityFactory m_entityFactory = new EntityFactory();
        /// <summary>
        /// Held in a field so the observer and its registered handlers stay referenced for as long
        /// as this view model is.
        /// </summary>
        private PropertyObserver<GarvedexRepository> _observer;
        /// <summary>
        /// The empty delegate lets every setter raise the event without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        private bool m_isWorking = false;
        /// <summary>
        /// Only takes effect for practitioners; see the EncryptData getter.
        /// </summary>
        private bool m_encryptData = true;

        public SearchObjectViewModel()
        {
            // The repository's StudyGroups change raises StudyGroupSelection, not a property named
            // StudyGroups, because that list is derived from the repository's groups filtered by
            // the selected declaration.
            _observer = new PropertyObserver<GarvedexRepository>(GarvedexRepository.Instance)
                .RegisterHandler(n => n.Locations, n => PropertyChanged(this, new PropertyChangedEventArgs("Locations")))
                .RegisterHandler(n => n.StudyGroups, n => PropertyChanged(this, new PropertyChangedEventArgs("StudyGroupSelection")))
                .RegisterHandler(n => n.StudyDeclarations, n => PropertyChanged(this, new PropertyChangedEventArgs("StudyDeclarations")))
                .RegisterHandler(n => n.Practices, n => PropertyChanged(this, new PropertyChangedEventArgs("Practices")));
        }


        #region Location Search
        private List<Aliquot> m_aliquotsByLocation = new List<Aliquot>();
        public List<Aliquot> AliquotsByLocation
        {
            get { return m_aliquotsByLocation; }
            set
            {
                if (m_aliquotsByLocation != value)
                {
                    m_aliquotsByLocation = value;

                    // AliquotLocationView is rebuilt from this list on every read, so it must be
                    // announced too or the bound view would keep showing the old rows.
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotsByLocation"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotLocationView"));
                }
            }
        }

        //to set the grouping/filter properties of the CollectionViewSource, we can use a list instead and use methods to get the filtering/grouping
        public ListCollectionView AliquotLocationView
        {
            // Each read builds a new view over AliquotsByLocation with the current grouping and
            // filter applied. That is why the setters of SelectedLocationGroupTag and
            // LocationAliquotFilterText both raise AliquotLocationView. Tag 0 means no grouping,
            // and tags 1 to 4 group by Tower, Rack, BoxName or DateFrom.
            get
            {
                ListCollectionView condView = new ListCollectionView(AliquotsByLocation);

                if (SelectedLocationGroupTag != 0)
                {
                    var property = string.Empty;

                    switch (SelectedLocationGroupTag)
                    {
                        case 1:
                            property = "Tower";
                            break;
                        case 2:
                            property = "Rack";
                            break;
                        case 3:
                            property = "BoxName";
                            break;
                        case 4:
                            property = "DateFrom";
                            break;
                    }
                    condView.GroupDescriptions.Add(new PropertyGroupDescription(property));
                }

                // The filter is always attached. With empty filter text every aliquot passes,
                // because any string contains the empty string.
                condView.Filter = new Predicate<object>(CustomLocationFilter);

                return condView;
            }
        }

        public List<LookupBioLocations> Locations
        {
            get { return GarvedexRepository.Instance.Locations; }
        }
        private LookupBioLocations m_selectedLocation = new LookupBioLocations();
        public LookupBioLocations SelectedLocation
        {
            get { return m_selectedLocation; }
            set
            {
                if (m_selectedLocation != value)
                {
                    m_selectedLocation = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedLocation"));
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedLocationText"));
                }
            }
        }

        private int m_selectedLocationGroupTag;
        public int SelectedLocationGroupTag
        {
            get { return m_selectedLocationGroupTag; }
            set
            {
                if (m_selectedLocationGroupTag != value)
                {
                    m_selectedLocationGroupTag = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedLocationGroupTag"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotLocationView"));
                }
            }
        }

        string m_locationAliquotFilterText = string.Empty;
        public string LocationAliquotFilterText
        {
            // Callers never see null, even if null is assigned.
            get { return m_locationAliquotFilterText ?? string.Empty; }
            set
            {
                if (m_locationAliquotFilterText != value)
                {
                    m_locationAliquotFilterText = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("LocationAliquotFilterText"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotLocationView"));
                }
            }
        }

        private bool CustomLocationFilter(object item)
        {
            // This is a substring match on the ID's digits, so filter text "12" keeps IDs 12, 112
            // and 1205. The cast assumes the view holds only Aliquot items.
            return (((Aliquot)item).AliquotID.ToString().Contains(LocationAliquotFilterText));
        }

        public string SelectedLocationText
        {
            get
            {
                // A null selection, or one whose LocationID is 0, yields an empty string.
                // Otherwise the text is Building, Floor, Room, Temperatur and LocationNotes joined
                // with "; ".
                return (SelectedLocation != null && SelectedLocation.LocationID != 0) ?
                    SelectedLocation.Building + "; " + SelectedLocation.Floor + "; " + SelectedLocation.Room + "; " + SelectedLocation.Temperatur + "; " + SelectedLocation.LocationNotes
                     : string.Empty;
            }
        }

        public void FindAliquotsByLocation()
        {
            DoLongWork(() =>
            {
                // With no selection, -1 is sent to the helper instead of a null ID.
                int locationID = SelectedLocation?.LocationID ?? -1;
                AliquotsByLocation = m_helper.FillAliquotsLocation(locationID);
            });
        }

        #endregion

        #region Study Search
        private List<Aliquot> m_aliquotsByStudy = new List<Aliquot>();
        public List<Aliquot> AliquotsByStudy
        {
            get { return m_aliquotsByStudy; }
            set
            {
                if (m_aliquotsByStudy != value)
                {
                    m_aliquotsByStudy = value;

                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotsByStudy"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotStudyView"));
                }
            }

        }

        public ListCollectionView AliquotStudyView
        {
            // Unlike the location view, this view has no grouping or filter. The study filter text
            // is sent to the helper query instead.
            get { return new ListCollectionView(AliquotsByStudy); }
        }

        public List<LookupBioStudyDeclaration> StudyDeclarations
        {
            get { return GarvedexRepository.Instance.StudyDeclarations; }
        }
        private LookupBioStudyDeclaration m_selectedStudyDeclaration = new LookupBioStudyDeclaration();
        public LookupBioStudyDeclaration SelectedStudyDeclaration
        {
            get { return m_selectedStudyDeclaration; }
            set
            {
                if (m_selectedStudyDeclaration != value)
                {
                    m_selectedStudyDeclaration = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedStudyDeclaration"));
                    // The group list and the flag that says whether groups exist both depend on
                    // the declaration, so they are announced along with it.
                    PropertyChanged(this, new PropertyChangedEventArgs("StudyGroupSelection"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsStudySelection"));
                }
            }
        }


        public List<LookupBioStudyGroups> StudyGroupSelection
        {
            get
            {
                // No declaration, or an ID below 1, yields an empty list, which also makes
                // IsStudySelection false.
                if (SelectedStudyDeclaration == null || SelectedStudyDeclaration.StudyDeclarationID < 1)
                    return new List<LookupBioStudyGroups>();

                var groups = GarvedexRepository.Instance.StudyGroups.Where(s => s.StudyDeclarationID == SelectedStudyDeclaration.StudyDeclarationID).ToList();
                // A default-constructed group is appended as an extra choice. FindAliquotsByStudy
                // treats a StudyGroupID of 0 as no group filter.
                groups.Add(new LookupBioStudyGroups());
                // All the matched groups share the selected declaration's ID, so this sort only
                // places the appended entry before or after them.
                return groups.OrderBy(s => s.StudyDeclarationID).ToList();
            }
        }


        public bool IsStudySelection
        {
            // The appended entry is always present once a declaration is chosen, so a count of 1
            // means the declaration has no groups of its own. More than 1 means there is a real
            // choice.
            get { return StudyGroupSelection.Count > 1; }
        }


        LookupBioStudyGroups m_selectedStudyGroup = new LookupBioStudyGroups();
        public LookupBioStudyGroups SelectedStudyGroup
        {
            get { return m_selectedStudyGroup; }
            set
            {
                if (m_selectedStudyGroup != value)
                {
                    m_selectedStudyGroup = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedStudyGroup"));
                }
            }
        }

        public List<LookupBioSampleTypes> AliquotTypes
        {
            get
            {
                // The list is copied before the appended default entry is added, so the
                // repository's list is not changed.
                List<LookupBioSampleTypes> sampleTypes = GarvedexRepository.SampleTypes.ToList();
                sampleTypes.Add(new LookupBioSampleTypes());
                // The language check is case-insensitive, so "de-DE" also sorts by the German
                // description. Every other language sorts by Description.
                return Global.Definintions.Instance.CurrentLanguage.ToLower() == "de-de"
                    ? sampleTypes.OrderBy(s => s.Description_DE).ToList()
                    : sampleTypes.OrderBy(s => s.Description).ToList();
            }
        }
        private LookupBioSampleTypes m_selectedAliquotType = new LookupBioSampleTypes();
        public LookupBioSampleTypes SelectedAliquotType
        {
            get { return m_selectedAliquotType; }
            set
            {
                if (m_selectedAliquotType != value)
                {
                    m_selectedAliquotType = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedAliquotType"));
                }
            }
        }

        string m_studyAliquotFilterText = string.Empty;
        public string StudyAliquotFilterText
        {
            get { return m_studyAliquotFilterText ?? string.Empty; }
            set
            {
                if (m_studyAliquotFilterText != value)
                {
                    m_studyAliquotFilterText = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("StudyAliquotFilterText"));
                }
            }
        }

        public void FindAliquotsByStudy()
        {
            // An ID of 0 becomes null, meaning no filter on that field. A null selection also
            // becomes null, because null == 0 is false and the second ?. then yields null. For
            // example, a StudyGroupID of 7 is passed as 7, and 0 is passed as null.
            var studyDeclarationID = (SelectedStudyDeclaration?.StudyDeclarationID == 0) ? default(int?) : SelectedStudyDeclaration?.StudyDeclarationID;
            var studyGroupID = (SelectedStudyGroup?.StudyGroupID == 0) ? default(int?) : SelectedStudyGroup?.StudyGroupID;
            var aliquotTypeID = (SelectedAliquotType?.SampleTypeID == 0) ? default(int?) : SelectedAliquotType?.SampleTypeID;

            var feedback = (int)Feedback.Error;

            DoLongWork(() =>
            {
                // StudyAliquotFilterText is read inside the action when it runs, while the monitor
                // and practice searches copy their filter text before calling DoLongWork.
                AliquotsByStudy = m_helper.FillAliquotsStudy(studyDeclarationID, studyGroupID, aliquotTypeID, StudyAliquotFilterText, out feedback);

                DisplaySearchFeedback(feedback);
            });
        }

        #endregion

        #region Monitor Search
        private List<Aliquot> m_aliquotsByFilterMonitor = new List<Aliquot>();
        public List<Aliquot> AliquotsByFilterMonitor
        {
            get { return m_aliquotsByFilterMonitor; }
            set
            {
                if (m_aliquotsByFilterMonitor != value)
                {
                    m_aliquotsByFilterMonitor = value;

                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotsByFilterMonitor"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotsMonitorView"));
                }
            }
        }

        public ListCollectionView AliquotsMonitorView
        {
            get { return new ListCollectionView(AliquotsByFilterMonitor); }
        }

        string m_monitorAliquotFilterText;
        public string MonitorAliquotFilterText
        {
            get { return m_monitorAliquotFilterText ?? string.Empty; }
            set
            {
                if (m_monitorAliquotFilterText != value)
                {
                    m_monitorAliquotFilterText = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("MonitorAliquotFilterText"));
                }
            }
        }


        public void FindAliquotsMonitor(Monitor monitor)
        {
            // The filter text is captured before DoLongWork, so the query uses the value at the
            // time of the call.
            var filterText = MonitorAliquotFilterText;
            var feedback = (int)Feedback.Error;

            DoLongWork(() =>
            {
                // The monitor argument is passed straight to the helper along with the captured
                // text.
                AliquotsByFilterMonitor = m_helper.FillAliquotsFilterMonitor(filterText, monitor, out feedback);

                DisplaySearchFeedback(feedback);
            });
        }


        #endregion

        #region Neomilk Search
        private List<GetMilkDataNeoMilk_Result> m_aliquotsByFilterNeoMilk = new List<GetMilkDataNeoMilk_Result>();
        public List<GetMilkDataNeoMilk_Result> AliquotByFiltersNeoMilk
        {
            get { return m_aliquotsByFilterNeoMilk; }
            set
            {
                if (m_aliquotsByFilterNeoMilk != value)
                {
                    m_aliquotsByFilterNeoMilk = value;

                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotByFiltersNeoMilk"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotsNeoMilkView"));
                }
            }
        }

        public ListCollectionView AliquotsNeoMilkView
        {
            get { return new ListCollectionView(AliquotByFiltersNeoMilk); }
        }

        string m_neoMilkFilterText;
        public string NeoMilkFilterText
        {
            get { return m_neoMilkFilterText ?? string.Empty; }
            set
            {
                if (m_neoMilkFilterText != value)
                {
                    m_neoMilkFilterText = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("NeoMilkFilterText"));
                }
            }
        }


        public void FillSamplesNeoMilk(DateTime datefrom, DateTime dateto, bool isDonorMilk)
        {
            // Starts as Error, matching the default the other searches use.
            var feedback = (int)Feedback.Error;
            // The date range and the donor-milk flag select the samples; the filter text then
            // narrows them like the other searches.
            var filterText = NeoMilkFilterText;

            DoLongWork(() =>
            {
                var samples = m_helper.FillSampesFilterNeoMilk(datefrom, dateto, isDonorMilk, out feedback);
                // The text filter runs only when there is filter text and the date query returned
                // 0. A failing query therefore skips filtering and its code is shown unchanged.
                // When the filter does run, its own feedback replaces the query's.
                if (!string.IsNullOrEmpty(filterText) && feedback == 0)
                    samples = LinqFilterHelper.ApplyFilterRules(samples, filterText, null, out feedback).ToList();
                AliquotByFiltersNeoMilk = samples;

                DisplaySearchFeedback(feedback);
            });
        }


        #endregion

        #region Visit Search
        private List<Aliquot> m_aliquotsByVisit = new List<Aliquot>();
        public List<Aliquot> AliquotsByVisit
        {
            get { return m_aliquotsByVisit; }
            set
            {
                if (m_aliquotsByVisit != value)
                {
                    m_aliquotsByVisit = value;

                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotsByVisit"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotVisitView"));
                }
            }
        }


        //to set the grouping/filter properties of the CollectionViewSource, we can use a list instead and use methods to get the filtering/grouping
        public ListCollectionView AliquotVisitView
        {
            get
            {
                ListCollectionView condView = new ListCollectionView(AliquotsByVisit);

                // Rows are always grouped by VisitAndUnitExpression. No filter is attached.
                condView.GroupDescriptions.Add(new PropertyGroupDescription("VisitAndUnitExpression"));

                return condView;
            }
        }

        string m_visitAliquotPatient;
        public string VisitAliquotPatient
        {
            get { return m_visitAliquotPatient ?? string.Empty; }
            set
            {
                if (m_visitAliquotPatient != value)
                {
                    m_visitAliquotPatient = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("VisitAliquotPatient"));
                }
            }
        }

        public void FindAliquotsByPatientID()
        {
            DoLongWork(() =>
            {
                //get aliquots
                AliquotsByVisit = m_helper.FillAliquotsPatient(VisitAliquotPatient);
            });
        }
        #endregion

        #region Patient Search
        #region PracticePatients
        private List<FullPatientInfo> m_patientsByPractice = new List<FullPatientInfo>();
        public List<FullPatientInfo> PatientsByPractice
        {
            get { return m_patientsByPractice; }
            set
            {
                if (m_patientsByPractice != value)
                {
                    m_patientsByPractice = value;

                    PropertyChanged(this, new PropertyChangedEventArgs("PatientsByPractice"));
                    PropertyChanged(this, new PropertyChangedEventArgs("PatientPracticeView"));
                }
            }
        }


        public ListCollectionView PatientPracticeView
        {
            get { return new ListCollectionView(PatientsByPractice); }
        }

        string m_practicePatientFilterText = string.Empty;
        public string PracticePatientFilterText
        {
            get { return m_practicePatientFilterText ?? string.Empty; }
            set
            {
                if (m_practicePatientFilterText != value)
                {
                    m_practicePatientFilterText = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("PracticePatientFilterText"));
                }
            }
        }

        public List<LookupPractices> Practices
        {
            get { return GarvedexRepository.Instance.Practices; }
        }
        private LookupPractices m_selectedPractice = new LookupPractices();
        public LookupPractices SelectedPractice
        {
            get { return m_selectedPractice; }
            set
            {
                if (m_selectedPractice != value)
                {
                    m_selectedPractice = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPractice"));
                }
            }
        }

        public void FindPatientsPractice()
        {
            // A null practice sends a null name to PatientHelper.
            var practiceName = SelectedPractice?.Name;
            var filterText = PracticePatientFilterText;

            //default feedback value in case of an error within the Lambda expression
            var feedback = (int)Feedback.Error;

            DoLongWork(()=>
            {
                SetPatientsByPractice(practiceName, filterText, out feedback);
                DisplaySearchFeedback(feedback);
            });
        }


        private void SetPatientsByPractice(string practice, string filterText, out int feedback)
        {
            // Assigning through the property raises PatientPracticeView as well, so the view
            // rebuilds.
            PatientsByPractice = PatientHelper.FindPatientsByPractice(practice, filterText, out feedback);
        }
        #endregion
        #endregion

        #region MISC
        public void ExportPatientsAsXml(string path)
        {
            // The warning appears only when more than 10 patients are loaded. For example, 11
            // prompts and 10 does not. Declining returns before any export work starts.
            if (PatientsByPractice.Count > 10 && !IsLoadTimeWarningAccepted())
                return;

            var feedback = (int)Feedback.Error;

            DoLongWork(() =>
            {
                // What gets exported is the result of AnonymizePatientList applied to the loaded
                // patients.
                var PateintArray = PatientHelper.AnonymizePatientList(PatientsByPractice).ToArray();
                feedback = ExportImportHelper.ExportPatients(PateintArray, path);

                // ConversionSuccess shows a success message. InvalidSyntaxError is shown with the
                // "SelectPatient" text. Every other code shows the generic "EmailError" text.
                switch (feedback)
                {
                    case (int)Feedback.ConversionSuccess:
                        UserControlHelper.ShowMessageBoxSuccess("PatientExportSuccess");
                        break;
                    case (int)Feedback.InvalidSyntaxError:
                        UserControlHelper.ShowMessageBoxErrorTranslated( "SelectPatient", "Error");
                        break;
                    default:
                        UserControlHelper.ShowMessageBoxErrorTranslated("EmailError", "Error");
                        break;
                }
            });
        }

        private bool IsLoadTimeWarningAccepted()
        {
            // Only a Yes answer counts as acceptance. No, or closing the box, cancels the caller's
            // work.
            return (MessageBox.Show(LanguageHelper.Translate("ManyItemsMayLeadToLongLoadTimeWarning"), LanguageHelper.Translate("Warning"), MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes);
        }

        /// <summary>
        /// Runs the action while the wait cursor is shown and IsWorking is set.
        /// </summary>
        /// <param name="longAction"></param>
        public void DoLongWork(Action longAction)
        {
            // The wait cursor and IsWorking are set before the action runs, and are cleared after
            // Handling.HandleException returns.
            Mouse.OverrideCursor = Cursors.Wait;
            IsWorking = true;

            Handling.HandleException(longAction);

            IsWorking = false;
            Mouse.OverrideCursor = null;
        }

        public bool IsWorking
        {
            get { return m_isWorking; }
            set
            {
                if (m_isWorking != value)
                {
                    m_isWorking = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsWorking"));
                    // IsWorkingNeg is derived from IsWorking, so it is announced together with it.
                    PropertyChanged(this, new PropertyChangedEventArgs("IsWorkingNeg"));

                }
            }
        }

        //needed to prevent second progressbar on search window
        public bool IsWorkingNeg
        {
            // Always the inverse of IsWorking. It exists for bindings that need the opposite
            // state.
            get { return !IsWorking; }
        }

        public bool EncryptData
        {
            // Returns true for every user who is not a practitioner, whatever was stored. Only for
            // practitioners does the stored value decide. The setter still stores and announces
            // values for non-practitioners, even though the getter ignores them.
            get { return !Global.Definintions.Instance.IsPractitioner || m_encryptData; }
            set
            {
                if (m_encryptData != value)
                {
                    m_encryptData = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("EncryptData"));
                }
            }
        }

        /// <summary>
        /// Resets the location, study, monitor and practice searches to their starting state.
        /// Selections become null, and the getters and FindAliquotsByStudy handle that through null
        /// checks and ?. access. The neo-milk and visit results, along with their text fields, are
        /// left unchanged.
        /// </summary>
        public void CleanProperties()
        {
            LocationAliquotFilterText = string.Empty;
            SelectedLocationGroupTag = 0;
            StudyAliquotFilterText = string.Empty;
            SelectedStudyDeclaration = null;
            SelectedStudyGroup = null;
            SelectedAliquotType = null;
            MonitorAliquotFilterText = string.Empty;
            PracticePatientFilterText = string.Empty;
            SelectedPractice = null;
            // Fresh empty lists, rather than cleared ones, fail the reference check in each
            // setter, so every view property is re-announced.
            AliquotsByLocation = new List<Aliquot>();
            AliquotsByStudy = new List<Aliquot>();
            AliquotsByFilterMonitor = new List<Aliquot>();
            PatientsByPractice = new List<FullPatientInfo>();

            // Forces a garbage collection after the previous result lists have been released.
            GC.Collect();

        }


        private int m_selectedSearchTabIndex;
        public int SelectedSearchTabIndex
        {
            get { return m_selectedSearchTabIndex; }
            set
            {
                if (m_selectedSearchTabIndex != value)
                {
                    m_selectedSearchTabIndex = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedSearchTabIndex"));
                }
            }
        }

        private void DisplaySearchFeedback(int fb)
        {
            // SearchSuccess, and any code not listed here, shows nothing. Error uses the generic
            // "EmailError" text, and each remaining code shows the text of the same name.
            switch (fb)
            {
                case (int)Feedback.SearchSuccess:
                    break;
                case (int)Feedback.InvalidSyntaxError:
                    UserControlHelper.ShowMessageBoxErrorTranslated("InvalidSyntaxError", "Error");
                    break;
                case (int)Feedback.ClassNotFoundError:
                    UserControlHelper.ShowMessageBoxErrorTranslated("ClassNotFoundError", "Error");
                    break;
                case (int)Feedback.WrongPropertyNameError:
                    UserControlHelper.ShowMessageBoxErrorTranslated("WrongPropertyNameError", "Error");
                    break;
                case (int)Feedback.WrongMethodNameError:
                    UserControlHelper.ShowMessageBoxErrorTranslated("WrongMethodNameError", "Error");
                    break;
                case (int)Feedback.Error:
                    UserControlHelper.ShowMessageBoxErrorTranslated("EmailError", "Error");
                    break;
                case (int)Feedback.ConversionError:
                    UserControlHelper.ShowMessageBoxErrorTranslated("ConversionError", "ConversionError");
                    break;
            }
        }

        #endregion
    }
}
