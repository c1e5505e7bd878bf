namespace Garvedex.ViewModels
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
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
        private readonly LaboratoryHelper m_helper = new LaboratoryHelper();
        private readonly IEntityFactory m_entityFactory = new EntityFactory();

        private LookupBioLocations m_selectedLocationMassEdit, m_selectedLocationMassEditPre;
        private DataBioLocationTowers m_selectedTowerMassEdit, m_selectedTowerMassEditPre;
        private DataBioRacks m_selectedRackMassEdit, m_selectedRackMassEditPre;

        private Sample m_selectedSample;
        private Aliquot m_selectedAliquot;
        private List<Sample> m_samples = new List<Sample>();
        private List<Aliquot> m_aliquots = new List<Aliquot>();
        private string m_aliquotDetailMessage;
        private bool m_isEditMode;

        public event PropertyChangedEventHandler PropertyChanged;

        private void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public Sample SelectedSample { get => m_selectedSample; set => Set(ref m_selectedSample, value); }
        public Aliquot SelectedAliquot { get => m_selectedAliquot; set => Set(ref m_selectedAliquot, value); }
        public List<Sample> Samples { get => m_samples; set => Set(ref m_samples, value); }
        public List<Aliquot> Aliquots { get => m_aliquots; set => Set(ref m_aliquots, value); }
        public List<Aliquot> AliquotsCopied { get; set; }
        public List<DataBioBoxes> Boxes => GarvedexRepository.Instance.Boxes;
        public List<ProcessingStep> ProcessingSteps { get; set; }
        public string AliquotDetailMessage { get => m_aliquotDetailMessage; set => Set(ref m_aliquotDetailMessage, value); }
        public bool IsEditMode { get => m_isEditMode; set => Set(ref m_isEditMode, value); }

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

        public DataBioBoxes SelectedBoxMassEdit { get; set; }
        public LookupBioLocations SelectedLocationMassEdit { get => m_selectedLocationMassEdit; set { m_selectedLocationMassEditPre = m_selectedLocationMassEdit; m_selectedLocationMassEdit = value; } }
        public DataBioLocationTowers SelectedTowerMassEdit { get => m_selectedTowerMassEdit; set { m_selectedTowerMassEditPre = m_selectedTowerMassEdit; m_selectedTowerMassEdit = value; } }
        public DataBioRacks SelectedRackMassEdit { get => m_selectedRackMassEdit; set { m_selectedRackMassEditPre = m_selectedRackMassEdit; m_selectedRackMassEdit = value; } }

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

        public void SwitchEditMode(bool isEditMode) => IsEditMode = isEditMode;

        /// <summary>Loads the samples of the current patient.</summary>
        public void LoadSamples() => Samples = m_helper.GetSamples(Definintions.Instance.CurrentPatientID);

        public void ExpandAllAliquots()
        {
            foreach (var aliquot in Aliquots)
                aliquot.IsExanded = true;
        }
    }
}
