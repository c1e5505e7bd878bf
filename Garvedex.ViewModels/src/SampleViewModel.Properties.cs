/*
 * Holds the bindable state of the sample window. Most collection and selection properties raise
 * PropertyChanged only when the assigned value differs, so the view refreshes only on an actual
 * change. The mass-edit location, tower and rack selectors raise no event; instead they keep the
 * value they replaced in a matching Pre field. Boxes reads straight through to the shared
 * repository, and the validation markers start collapsed.
 */
namespace Garvedex.ViewModels
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using Garvedex.Data;
    using Garvedex.Environment;
    using Garvedex.Environment.GarvedexObjects;
    using Garvedex.Global;

    /// <summary>
    /// The state of the sample window: the patient's samples and aliquots, the selections, the
    /// mass-edit target and the validation markers that SampleViewModel.cs works on.
    /// </summary>
    public partial class SampleViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Supplies the patient's samples to LoadSamples through GetSamples.
        /// </summary>
        private readonly LaboratoryHelper m_helper = new LaboratoryHelper();
        private readonly IEntityFactory m_entityFactory = new EntityFactory();

        /// <summary>
        /// Each pair holds the current mass-edit choice and the one it replaced. Pre is overwritten
        /// on every set, even when the same object is set again, and then it equals the current
        /// value.
        /// </summary>
        private LookupBioLocations m_selectedLocationMassEdit, m_selectedLocationMassEditPre;
        private DataBioLocationTowers m_selectedTowerMassEdit, m_selectedTowerMassEditPre;
        private DataBioRacks m_selectedRackMassEdit, m_selectedRackMassEditPre;

        private Sample m_selectedSample;
        private Aliquot m_selectedAliquot;
        private List<Sample> m_samples = new List<Sample>();
        private List<Aliquot> m_aliquots = new List<Aliquot>();
        private List<Aliquot> m_aliquotsCopied;
        private List<ProcessingStep> m_processingSteps;
        private DataBioBoxes m_selectedBoxMassEdit;
        private string m_aliquotDetailMessage;
        private bool m_isEditMode;

        /// <summary>
        /// Starting with an empty delegate lets every setter raise the event without a null check,
        /// even when nothing has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public Sample SelectedSample
        {
            get { return m_selectedSample; }
            set
            {
                // The event carries the name as a literal string, so renaming this property also
                // means changing the string, or bound views stop updating.
                if (m_selectedSample != value)
                {
                    m_selectedSample = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedSample"));
                }
            }
        }

        public Aliquot SelectedAliquot
        {
            get { return m_selectedAliquot; }
            set
            {
                if (m_selectedAliquot != value)
                {
                    m_selectedAliquot = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedAliquot"));
                }
            }
        }

        public List<Sample> Samples
        {
            get { return m_samples; }
            set
            {
                // For a List this compares references. Adding to or removing from the current list
                // raises nothing, so a new list must be assigned before the view sees the change.
                if (m_samples != value)
                {
                    m_samples = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Samples"));
                }
            }
        }

        public List<Aliquot> Aliquots
        {
            get { return m_aliquots; }
            set
            {
                if (m_aliquots != value)
                {
                    m_aliquots = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Aliquots"));
                }
            }
        }

        public List<Aliquot> AliquotsCopied
        {
            get { return m_aliquotsCopied; }
            set
            {
                if (m_aliquotsCopied != value)
                {
                    m_aliquotsCopied = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotsCopied"));
                }
            }
        }

        /// <summary>
        /// Has no backing field and raises no change; every get reads the repository's current
        /// list.
        /// </summary>
        public List<DataBioBoxes> Boxes
        {
            get { return GarvedexRepository.Instance.Boxes; }
        }

        public List<ProcessingStep> ProcessingSteps
        {
            get { return m_processingSteps; }
            set
            {
                if (m_processingSteps != value)
                {
                    m_processingSteps = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("ProcessingSteps"));
                }
            }
        }

        public string AliquotDetailMessage
        {
            get { return m_aliquotDetailMessage; }
            set
            {
                // Strings compare by value here, so setting equal text again raises nothing.
                if (m_aliquotDetailMessage != value)
                {
                    m_aliquotDetailMessage = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotDetailMessage"));
                }
            }
        }

        public bool IsEditMode
        {
            get { return m_isEditMode; }
            set
            {
                if (m_isEditMode != value)
                {
                    m_isEditMode = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsEditMode"));
                }
            }
        }

        /// <summary>
        /// These auto-properties raise no PropertyChanged. A value written from code is therefore
        /// not pushed to a bound view; the view can still write them.
        /// </summary>
        public LookupBioSampleContainer SelectedSampleContainer { get; set; }
        public LookupBioSampleContainer SelectedAliquotContainer { get; set; }
        public LookupBioUnits SelectedSampleUnit { get; set; }
        public LookupBioUnits SelectedAliquotUnit { get; set; }
        public ProcessingStep SelectedStudyProcessingSteps { get; set; }
        public LookupBioStudyDeclaration SelectedStudyDeclaration { get; set; }
        public LookupBioStudyDeclaration SelectedSampleStudyDeclaration { get; set; }
        public LookupBioStudyGroups SelectedSampleStudyGroup { get; set; }
        public List<DataBioDrawingSchemes> DrawingSchemesSameNameAndVisit { get; set; }
        public List<DataBioDrawingSchemes> SelectedDrawingSchemes { get; set; }

        public DataBioBoxes SelectedBoxMassEdit
        {
            get { return m_selectedBoxMassEdit; }
            set
            {
                if (m_selectedBoxMassEdit != value)
                {
                    m_selectedBoxMassEdit = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedBoxMassEdit"));
                }
            }
        }

        public LookupBioLocations SelectedLocationMassEdit
        {
            get { return m_selectedLocationMassEdit; }
            set
            {
                // The old value must be saved before the new one is stored; swapping these two
                // lines would record the new location as the previous one.
                m_selectedLocationMassEditPre = m_selectedLocationMassEdit;
                m_selectedLocationMassEdit = value;
            }
        }

        public DataBioLocationTowers SelectedTowerMassEdit
        {
            get { return m_selectedTowerMassEdit; }
            set
            {
                m_selectedTowerMassEditPre = m_selectedTowerMassEdit;
                m_selectedTowerMassEdit = value;
            }
        }

        public DataBioRacks SelectedRackMassEdit
        {
            get { return m_selectedRackMassEdit; }
            set
            {
                m_selectedRackMassEditPre = m_selectedRackMassEdit;
                m_selectedRackMassEdit = value;
            }
        }

        /// <summary>
        /// Each marker stays hidden until code sets it to Visible. Like the auto-properties above,
        /// they raise no change notification.
        /// </summary>
        public Visibility TypeValidator { get; set; } = Visibility.Collapsed;
        public Visibility SampleContainerValidator { get; set; } = Visibility.Collapsed;
        public Visibility DateValidator { get; set; } = Visibility.Collapsed;
        public Visibility AmtValidator { get; set; } = Visibility.Collapsed;
        public Visibility UnitValidator { get; set; } = Visibility.Collapsed;
        public Visibility AliquotContainerValidator { get; set; } = Visibility.Collapsed;
        public Visibility TypeValidatorAliquot { get; set; } = Visibility.Collapsed;
        public Visibility DateValidatorAliquot { get; set; } = Visibility.Collapsed;
        public Visibility AmtValidatorAliquot { get; set; } = Visibility.Collapsed;
        public Visibility UnitValidatorAliquot { get; set; } = Visibility.Collapsed;

        public void SwitchEditMode(bool isEditMode)
        {
            // Goes through the IsEditMode setter, so the view is notified only when the mode
            // actually changes.
            IsEditMode = isEditMode;
        }

        /// <summary>Loads the samples of the current patient.</summary>
        public void LoadSamples()
        {
            // The patient is whatever Definintions.Instance holds at the moment of the call. A new
            // list reference from the helper raises Samples changed.
            Samples = m_helper.GetSamples(Definintions.Instance.CurrentPatientID);
        }

        public void ExpandAllAliquots()
        {
            // Walks the current Aliquots list. It starts empty, but if Aliquots has been set to
            // null this throws NullReferenceException.
            foreach (var aliquot in Aliquots)
                aliquot.IsExanded = true;
        }
    }
}
