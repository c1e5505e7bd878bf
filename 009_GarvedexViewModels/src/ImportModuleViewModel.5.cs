using System.ComponentModel;

namespace Garvedex.ViewModels
{
    public partial class ImportModuleViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// WPF bindings subscribe to this event; without raising it, bound controls never refresh
        /// when the import state changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

    }
}
