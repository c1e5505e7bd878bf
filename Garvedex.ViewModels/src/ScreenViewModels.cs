namespace Garvedex.ViewModels
{
    // View models of windows whose views are not in this repository; GarvedexViewModelLocator
    // creates each of them and calls nothing else on them.

    public class MainViewModel
    {
    }

    public class PatientViewModel
    {
    }

    public class LoginViewModel
    {
    }

    public class BarcodeStudyListViewModel
    {
    }

    public class StudyAdminViewModel
    {
    }

    public class EmailConfigurationViewModel
    {
    }

    public class MassExportViewModel
    {
    }

    public class LabelDesignerViewModel
    {
    }

    public class BoxEditViewModel
    {
    }

    public class LocationBoxEditViewModel
    {
    }
}
