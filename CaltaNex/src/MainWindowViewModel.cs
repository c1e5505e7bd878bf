/*
 * Backs the main window's data bindings. Most properties read and write CommonData rather than
 * this object's fields, so values set here are seen by any code that reads CommonData. Each setter
 * compares the new value with the stored one and raises PropertyChanged only when it differs.
 * MessageText feeds an accumulating ProcessMessage log, and ExtractedList unpacks an archive
 * through Compression the first time it is read. ServerConnected reports the state held by the
 * owned LinkBaseUpdate.
 */
using BaseUpdateLib;
using System.Collections.Generic;
using System.Data.SqlClient;

using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace CaltaNex
{
    public class MainWindowViewModel : INotifyPropertyChanged
    {
        #region fields 

        private bool isServerAuthen; 
        private string txtCurrentFilePath;
        private bool serveurConnected;
        public event PropertyChangedEventHandler PropertyChanged;
        private ObservableCollection<DataBaseNamesStruct> sourceDataBases;
        private string messageText;
        /// <summary>
        /// Accumulated message log. It starts as null, and C# string concatenation treats null as
        /// empty, so the first append simply yields the appended text.
        /// </summary>
        private string processMessage;
        private string lineAsText;
        private LinkBaseUpdate linkBase;
        private Compression compressionManager;
        private BaseUpdating baseUpdating;


        #endregion


        /// <summary>
        /// The helpers are created here, before any binding reads. The ServerConnected getter
        /// dereferences linkBase without a null check, so it must exist by then.
        /// </summary>
        public MainWindowViewModel()
        {
            linkBase = new LinkBaseUpdate();
            compressionManager = new Compression();
            baseUpdating = new BaseUpdating();
        }

        /// <summary>
        /// The link that the window drives and connects; ServerConnected reads its state.
        /// </summary>
        public LinkBaseUpdate LinkBase => linkBase;

        /// <summary>
        /// The null check makes raising a no-op while no view has subscribed yet.
        /// </summary>
        private void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public bool IsServerAuthen
        {
            get => isServerAuthen;
            set
            {
                // The comparison means a binding writing back the same value raises no event, so
                // the view and this object cannot keep notifying each other in a loop.
                if (isServerAuthen != value)
                {
                    isServerAuthen = value;
                    OnPropertyChanged(nameof(IsServerAuthen));
                }
            }
        }

        /// <summary>
        /// Backed by CommonData, not by the sourceDataBases field. Replacing the collection
        /// notifies the view, but changes inside the collection rely on ObservableCollection's own
        /// events.
        /// </summary>
        public ObservableCollection<DataBaseNamesStruct> SourceDataBases
        {
            get => CommonData.SourceDataBases;
            set
            {
                if (CommonData.SourceDataBases != value)
                {
                    CommonData.SourceDataBases = value;
                    OnPropertyChanged(nameof(SourceDataBases));
                }
            }
        }

        public string TxtCurrentFilePath
        {
            get => CommonData.TxtCurrentFilePath;
            set
            {
                if (CommonData.TxtCurrentFilePath != value)
                {
                    CommonData.TxtCurrentFilePath = value;
                    OnPropertyChanged(nameof(TxtCurrentFilePath));
                }
            }
        }

        public string UserName
        {
            get => CommonData.UserName;
            set
            {
                if (CommonData.UserName != value)
                {
                    CommonData.UserName = value;
                    OnPropertyChanged(nameof(UserName));
                }
            }
        }

        public string UserPwd
        {
            get => CommonData.UserPwd;
            set
            {
                if (CommonData.UserPwd != value)
                {
                    CommonData.UserPwd = value;
                    OnPropertyChanged(nameof(UserPwd));
                }
            }
        }

        public string ServerName
        {
            get => CommonData.ServerName;
            set
            {
                if (CommonData.ServerName != value)
                {
                    CommonData.ServerName = value;
                    OnPropertyChanged(nameof(ServerName));
                }
            }
        }

        /// <summary>
        /// The comparison is by reference, so assigning a new SqlConnection object always notifies,
        /// even for the same server.
        /// </summary>
        public SqlConnection Connexion
        {
            get => CommonData.Connexion;
            set
            {
                if (CommonData.Connexion != value)
                {
                    CommonData.Connexion = value;
                    OnPropertyChanged(nameof(Connexion));
                }
            }
        }


        public bool ServerConnected
        {
            // The value comes from the link's state, not from serveurConnected.
            get => linkBase.ServerConnected;
            set
            {
                // The private flag only decides whether to raise the notification. After the
                // event, bindings re-read the link's state through the getter.
                if (serveurConnected != value)
                {
                    serveurConnected = value;
                    OnPropertyChanged(nameof(ServerConnected));
                }
            }
        }

        public ObservableCollection<string> ServerList
        {
            get => CommonData.ServerList;
            set
            {
                if (CommonData.ServerList != value)
                {
                    CommonData.ServerList = value;
                    // ServerName is raised as well, so views bound to the server name re-read it
                    // whenever the list of servers is replaced.
                    OnPropertyChanged(nameof(ServerName));
                    OnPropertyChanged(nameof(ServerList));
                }
            }
        }

        public string ProcessMessage
        {
            // Reads return the stored log. Each new MessageText is appended to it once, in the
            // MessageText setter. Bindings re-read this after every change notification.
            get => processMessage;
            set
            {
                // Assigning appends rather than replaces. With a log of "A", setting "B" leaves
                // "AB". Setting exactly "A" again is skipped because it equals the whole log.
                if (processMessage != value)
                {
                    processMessage += value;
                    OnPropertyChanged(nameof(ProcessMessage));
                }
            }
        }
        public string MessageText
        {
            get => messageText;
            set
            {
                // Only a change is recorded. Setting "Done" twice in a row appends it once;
                // setting "Done", then "Next", then "Done" appends all three.
                if (messageText != value)
                {
                    messageText = value;
                    processMessage += value;
                    OnPropertyChanged(nameof(MessageText));
                    // ProcessMessage is raised as well, so the bound view re-reads the accumulated
                    // log after the new MessageText has been appended to it.
                    OnPropertyChanged(nameof(ProcessMessage));
                }
            }
        }

        public string LineAsText
        {
            get => lineAsText;
            set
            {
                if (lineAsText != value)
                {
                    lineAsText = value;
                    OnPropertyChanged(nameof(LineAsText));
                }
            }
        }

        public List<ZipListStructure> ExtractedList
        {
            // A read runs ExtractZipFile only while nothing was unpacked yet; a list assigned
            // through the setter is kept.
            get
            {
                // Recreating the manager here keeps the property usable even if the field was
                // cleared after construction.
                if (compressionManager == null)
                    compressionManager = new Compression();
                // If ExtractZipFile returns null, the next read tries the extraction again. This
                // getter raises no notification, so views learn of the result only by reading it.
                if (CommonData.ExtractedList == null)
                    CommonData.ExtractedList = compressionManager.ExtractZipFile();
                return CommonData.ExtractedList;
            }
            set
            {
                if (compressionManager == null)
                    compressionManager = new Compression();
                // List equality here is by reference, so a new list with the same items still
                // replaces the stored one and notifies.
                if (CommonData.ExtractedList != value)
                {
                    CommonData.ExtractedList = value;
                    OnPropertyChanged(nameof(ExtractedList));
                }
            }
        }

        /// <summary>
        /// This value, and the two flags below, are stored in CommonData, so other code reading
        /// CommonData sees the user's choice as soon as the binding writes it.
        /// </summary>
        public string SelectedLaunch
        {
            get => CommonData.SelectedLaunch;
            set
            {
                if (CommonData.SelectedLaunch != value)
                {
                    CommonData.SelectedLaunch = value;
                    OnPropertyChanged(nameof(SelectedLaunch));
                }
            }
        }

        public bool IsFKeyforcedNOCHECK
        {
            get => CommonData.IsFKeyforcedNOCHECK;
            set
            {
                if (CommonData.IsFKeyforcedNOCHECK != value)
                {
                    CommonData.IsFKeyforcedNOCHECK = value;
                    OnPropertyChanged(nameof(IsFKeyforcedNOCHECK));
                }
            }
        }

        public bool DoRegEntries
        {
            get => CommonData.DoRegEntries;
            set
            {
                if (CommonData.DoRegEntries != value)
                {
                    CommonData.DoRegEntries = value;
                    OnPropertyChanged(nameof(DoRegEntries));
                }
            }
        }

    }
}
