/*
 * Holds an export file name and a message, raising PropertyChanged only when Message is set to a
 * different value.
 */
namespace Garvedex.ViewModels
{
    public class ExportViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public string FileName { get; set; }

        private string m_message = "!hier kommt die Nachricht über den Exportfehler rein";
        public string Message
        {
            get { return m_message; }
            set
            {
                if (m_message != value)
                {
                    m_message = value;
                    // The null check skips the notification when no handler is attached.
                    PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("Message"));
                }
            }
        }
    }
}
