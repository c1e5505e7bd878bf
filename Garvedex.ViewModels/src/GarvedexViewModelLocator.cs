/*
 * Hands out one shared instance of each application view model from a single process-wide locator,
 * so every screen bound to the same property works on the same object. A static constructor builds
 * the locator once. Its private constructor only wraps each view model's constructor in a Lazy<T>
 * factory. A view model is then built the first time its property is read and is reused after
 * that.
 */
using System;

namespace Garvedex.ViewModels
{
    /// <summary>
    /// Klasa ulatwiajaca tworzenie viewModelow
    /// Takze agreguje i laczy viewModele
    /// </summary>
    public class GarvedexViewModelLocator
    {
        /// <summary>
        /// Set once by the static constructor and never replaced, so Instance always returns this
        /// same locator.
        /// </summary>
        private static readonly GarvedexViewModelLocator m_instance;

        /// <summary>
        /// Each field holds a factory rather than a built view model, and is only assigned in the
        /// constructor. Screens that are never opened never pay for constructing their view model.
        /// </summary>
        private Lazy<MainViewModel> m_mainViewModel;
        private Lazy<PatientViewModel> m_patientViewModel;
        private Lazy<SearchObjectViewModel> m_searchObjectViewModel;
        private Lazy<LoginViewModel> m_loginViewModel;
        private Lazy<UserManagementViewModel> m_userManagementViewModel;
        private Lazy<ExportViewModel> m_exportViewModel;
        private Lazy<SqlConnectionViewModel> m_sqlConnectionViewModel;
        private Lazy<SampleViewModel> m_sampleViewModel;
        private Lazy<BarcodeStudyListViewModel> m_barcodeStudyListViewModel;
        private Lazy<StudyAdminViewModel> m_studyAdminViewModel;
        private Lazy<EmailConfigurationViewModel> m_emailConfigurationViewModel;
        private Lazy<MassExportViewModel> m_massExportViewModel;
        private Lazy<LabelDesignerViewModel> m_labelDesignerViewModel;
        private Lazy<ExcelColumnsViewModel> m_excelColumnViewModel;
        private Lazy<BoxEditViewModel> m_boxEditViewModel;
        private Lazy<LocationBoxEditViewModel> m_locationBoxEditViewModel;
        private Lazy<RequestViewModel> m_requestViewModel;

        /// <summary>
        /// An explicit static constructor runs exactly once, before Instance is first read, so two
        /// callers racing on first access still get the same locator.
        /// </summary>
        static GarvedexViewModelLocator() => m_instance = new GarvedexViewModelLocator();
        public static GarvedexViewModelLocator Instance => m_instance;

        /// <summary>
        /// Konstruktor singletona tworzy lazzy viewModele, ktore dostepne sa w singletonie
        /// </summary>
        private GarvedexViewModelLocator()
        {
            // Assignment order here does not matter because no view model is constructed yet. The
            // Lazy<T>(Func<T>) overload uses thread-safe execution-and-publication mode, so
            // concurrent first reads build only one instance. If a view model constructor throws,
            // that exception is cached and rethrown on every later read of the same property.
            m_patientViewModel = new Lazy<PatientViewModel>(() => new PatientViewModel());
            m_loginViewModel = new Lazy<LoginViewModel>(() => new LoginViewModel());
            m_mainViewModel = new Lazy<MainViewModel>(() => new MainViewModel());
            m_userManagementViewModel = new Lazy<UserManagementViewModel>(() => new UserManagementViewModel());
            m_exportViewModel = new Lazy<ExportViewModel>(() => new ExportViewModel());
            m_searchObjectViewModel = new Lazy<SearchObjectViewModel>(() => new SearchObjectViewModel());
            m_sqlConnectionViewModel = new Lazy<SqlConnectionViewModel>(() => new SqlConnectionViewModel());
            m_sampleViewModel = new Lazy<SampleViewModel>(() => new SampleViewModel());
            m_barcodeStudyListViewModel = new Lazy<BarcodeStudyListViewModel>(() => new BarcodeStudyListViewModel());
            m_studyAdminViewModel = new Lazy<StudyAdminViewModel>(() => new StudyAdminViewModel());
            m_emailConfigurationViewModel = new Lazy<EmailConfigurationViewModel>(() => new EmailConfigurationViewModel());
            m_massExportViewModel = new Lazy<MassExportViewModel>(() => new MassExportViewModel());
            m_labelDesignerViewModel = new Lazy<LabelDesignerViewModel>(() => new LabelDesignerViewModel());
            m_excelColumnViewModel = new Lazy<ExcelColumnsViewModel>(() => new ExcelColumnsViewModel());
            m_boxEditViewModel = new Lazy<BoxEditViewModel>(() => new BoxEditViewModel());
            m_locationBoxEditViewModel = new Lazy<LocationBoxEditViewModel>(() => new LocationBoxEditViewModel());
            m_requestViewModel = new Lazy<RequestViewModel>(() => new RequestViewModel());
        }

        /// <summary>
        /// Every property reads Lazy.Value. For example, the first read of RequestViewModel runs
        /// new RequestViewModel(), and a second read returns that same object without running the
        /// constructor again.
        /// </summary>
        public RequestViewModel RequestViewModel => m_requestViewModel.Value;

        public EmailConfigurationViewModel EmailConfigurationViewModel => m_emailConfigurationViewModel.Value;

        public StudyAdminViewModel StudyAdminViewModel => m_studyAdminViewModel.Value;

        public MainViewModel MainViewModel => m_mainViewModel.Value;

        public PatientViewModel PatientViewModel => m_patientViewModel.Value;

        public LoginViewModel LoginViewModel => m_loginViewModel.Value;

        public UserManagementViewModel UserManagementViewModel => m_userManagementViewModel.Value;

        public ExportViewModel ExportViewModel => m_exportViewModel.Value;

        public SearchObjectViewModel SearchObjectViewModel => m_searchObjectViewModel.Value;

        public SqlConnectionViewModel SqlConnectionViewModel => m_sqlConnectionViewModel.Value;

        public SampleViewModel SampleViewModel => m_sampleViewModel.Value;

        public BarcodeStudyListViewModel BarcodeStudyListViewModel => m_barcodeStudyListViewModel.Value;

        public MassExportViewModel MassExportViewModel => m_massExportViewModel.Value;

        public LabelDesignerViewModel LabelDesignerViewModel => m_labelDesignerViewModel.Value;

        public ExcelColumnsViewModel ExcelColumnsViewModel => m_excelColumnViewModel.Value;

        public BoxEditViewModel BoxEditViewModel => m_boxEditViewModel.Value;

        /// <summary>
        /// Adding a view model takes three matching steps: a Lazy field, its factory in the
        /// constructor, and a property reading its Value.
        /// </summary>
        public LocationBoxEditViewModel LocationBoxEditViewModel => m_locationBoxEditViewModel.Value;
    }
}
