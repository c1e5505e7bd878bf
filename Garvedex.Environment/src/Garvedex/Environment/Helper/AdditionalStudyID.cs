/*
 * Holds one patient's study identifiers (patient ID, study declaration text and number, and study
 * PID) as plain settable properties.
 */
namespace Garvedex.Environment.Helper
{
    using System.ComponentModel;

    public class AdditionalStudyID : INotifyPropertyChanged
    {
        public string PatientID { get; set; }

        public string StudyDeclaration { get; set; }

        public string StudyPID { get; set; }

        public int StudyDeclarationID { get; set; }

        public event PropertyChangedEventHandler PropertyChanged = delegate { };
    }
}
