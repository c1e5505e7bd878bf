using System;
using System.Collections.ObjectModel;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

namespace BaseUpdateLib
{
    /// <summary>
    /// Facade the user interface binds to; it relays messages and state from the compression,
    /// server and updating objects and runs the long jobs on their own threads.
    /// </summary>
    public sealed class LinkBaseUpdate : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region DP

        //Here are all our DP
        private ObservableCollection<string> serverList;
        private string messageText;
        private bool serverConnected;
        private string selectedServer;
        private string lineAsText;

        private BaseUpdating baseUpdating;
        private Compression compression;
        private ServerData serverData;

        private Thread tCompareBases;
        private Thread tGenerateDataObject;
        private Thread tConnect;
        private Thread tGetBases;
        private int progBarRunning;

        #endregion

        //INotifyPropertyChanged for XAML's bindings
        private void OnPropertyChanged(string InfoClasses)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(InfoClasses));
            }
        }

        public LinkBaseUpdate()
        {
            // The fields are always null here, so each object is created once per instance and
            // every subscription below attaches to that one object.
            if (compression is null)
                compression = new Compression();

            if (serverData is null)
                serverData = new ServerData();

            if (baseUpdating is null)
                baseUpdating = new BaseUpdating();

            Helpers.PropertyChanged += this.PropertyChangedHelpers;

            serverData.PropertyChanged += this.PropertyChangedServer;

            compression.PropertyChanged += this.PropertyChangedCompressionMessage;
            // Both compression handlers run on every change; the message handler ignores the
            // property name and overwrites MessageText each time.
            compression.PropertyChanged += this.PropertyChangedCompUnpacked;
            serverData.PropertyChanged += this.PropertyChangedServerReady;
            baseUpdating.PropertyChanged += this.PropertyChangedBaseLine;
        }
        private void PropertyChangedCompUnpacked(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(compression.UnPacked))
            {
                var x = compression.UnPacked;
            }
        }

        private void PropertyChangedServerReady(object sender, PropertyChangedEventArgs e)
        {
            // Only a connected state copies server and name across; a disconnect leaves
            // ServerConnected and SelectedServer at their last values and changes only the
            // message.
            if (e.PropertyName.Equals(nameof(serverData.ServerConnected), System.StringComparison.OrdinalIgnoreCase))
            {
                if (serverData.ServerConnected)
                {
                    this.ServerConnected = serverData.ServerConnected;
                    this.SelectedServer = serverData.SelectedServer;
                    Helpers.GetServerConnected(serverData);
                    this.MessageText = "Server: " + serverData.SelectedServer + " Connected.";
                }
                else
                    this.MessageText = "Server is not connected.";
            }
        }

        private void PropertyChangedHelpers(object sender, PropertyChangedEventArgs e)
        {
        }

        private void PropertyChangedServer(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(serverData.MessageText), System.StringComparison.OrdinalIgnoreCase))
                this.MessageText = serverData.MessageText + "\r\n";
        }

        private void PropertyChangedCompressionMessage(object sender, PropertyChangedEventArgs e)
        {
                this.MessageText = compression.Message + "\r\n";
        }

        private void PropertyChangedBaseLine(object sender, PropertyChangedEventArgs e)
        {
            // Any property other than LineAsText, whatever its name, is treated as a message and
            // replaces MessageText.
            if(e.PropertyName.Equals(nameof(baseUpdating.LineAsText), System.StringComparison.OrdinalIgnoreCase))
            {
                this.LineAsText = baseUpdating.LineAsText;
            }
            else
                this.MessageText = baseUpdating.MessageText;
        }

        // Data binding property for SourceDataBases
        public ObservableCollection<DataBaseNamesStruct> SourceDataBases
        {
            get { return CommonData.SourceDataBases; }
            set
            {
                if (CommonData.SourceDataBases != value)
                {
                    CommonData.SourceDataBases = value;
                    // Call OnPropertyChanged whenever the property is updated
                    OnPropertyChanged(nameof(SourceDataBases));
                }
            }
        }

        // Data binding property for MessageText
        public string MessageText
        {
            get { return messageText; }
            set
            {
                // A message equal to the current text raises nothing, so a repeated identical
                // message is not shown again.
                if (messageText != value)
                {
                    messageText = value;
                    // Call OnPropertyChanged whenever the property is updated
                    OnPropertyChanged(nameof(MessageText));
                    //This line triggers the scrolling to the end of the string messages
                    OnPropertyChanged(nameof(MessageText.Length));
                }
            }
        }

        // Data binding property for ServerConnected
        public bool ServerConnected
        {
            get { return serverConnected; }
            set
            {
                if (serverConnected != value)
                {
                    serverConnected = value;
                    // Call OnPropertyChanged whenever the property is updated
                    OnPropertyChanged(nameof(ServerConnected));
                }
            }
        }

        // Data binding property for SelectedServer
        public string SelectedServer
        {
            get { return selectedServer; }
            set
            {
                if (selectedServer != value)
                {
                    selectedServer = value;
                    // Call OnPropertyChanged whenever the property is updated
                    OnPropertyChanged(nameof(SelectedServer));
                }
            }
        }
        // Data binding property for LineAsText
        public string LineAsText
        {
            get { return lineAsText; }
            set
            {
                if (lineAsText != value)
                {
                    lineAsText = value;
                    // Call OnPropertyChanged whenever the property is updated
                    OnPropertyChanged(nameof(LineAsText));
                }
            }
        }

        public int ProgBarRunning
        {
            get { return progBarRunning; }
            set
            {
                if (progBarRunning != value)
                {
                    progBarRunning = value;
                    // Call OnPropertyChanged whenever the property is updated
                    OnPropertyChanged(nameof(ProgBarRunning));
                }
            }
        }

        // Data binding property for serverList
        public ObservableCollection<string> ServerList
        {
            get { return serverList; }
            set
            {
                if (serverList != value)
                {
                    serverList = value;
                    // Call OnPropertyChanged whenever the property is updated
                    OnPropertyChanged(nameof(ServerList));
                }
            }
        }
        public string Finish
        {
            get { return baseUpdating.Finish; }
            set
            {
                if (baseUpdating.Finish != value)
                {
                    baseUpdating.Finish = value;
                    // Call OnPropertyChanged whenever the property is updated
                    OnPropertyChanged(nameof(baseUpdating.Finish));
                }
            }
        }
        //Start independant thread
        public void GenerateDbObject()
        {
            // This thread is not a background thread, so it keeps the process alive until the
            // extraction finishes.
            tGenerateDataObject = new Thread(new ThreadStart(ExtractLists));
            tGenerateDataObject.Start();
        }

        public void TryToConnect()
        {
            // tConnect is passed in unassigned, so the helper receives null here.
            Helpers.ConnectToServer(serverData, tConnect);
        }

        public bool Init()
        {
            CommonData.ExtractedList = new List<ZipListStructure>();

            #region Initialize Controls
            //This extracts zip file from ressources to a temp directory
            try
            {
                // Server discovery runs on the thread pool while the zip is extracted, so "Servers
                // ready!" can arrive before or after this method returns.
                Task.Factory.StartNew(() => InitializeServers()).ContinueWith((task) => MessageText = "Servers ready!");

                Helpers.GetExtractedList(compression);

                CommonData.ExtractedList = compression.ExtractZipFile();

                // A null list from extraction means failure; any thrown exception also returns
                // false and its message is dropped.
                if (CommonData.ExtractedList is null)
                    return false;

                return true;
            }
            catch(Exception e)
            {
                string str = e.Message;
                return false;
            }
            #endregion
        }

        public void GetBases()
        {
            tGetBases = new Thread(new ThreadStart(GetBaseThread));
            //Sets the thread as a background thread so it does not keep the program alive at close
            tGetBases.IsBackground = true;
            tGetBases.Start();
        }
        //Start independant thread
        public void Start()
        {
            tCompareBases = new Thread(new ThreadStart(CompareBasesThread));
            tCompareBases.IsBackground = true;
            tCompareBases.Start();
        }
        //Independant trhead functions
        private void ExtractLists()
        {
            //Now we can extract xml file from zip, so we can read DataBase names
            Helpers.ExtractLists();
        }

        private void CompareBasesThread()
        {
            // A closed connection is opened again first; without a connection the thread ends
            // without a message and the progress bar is never set.
            if (CommonData.Connexion != null && CommonData.Connexion.State != ConnectionState.Open)
                CommonData.Connexion.Open();
            if (CommonData.Connexion != null && CommonData.Connexion.State == ConnectionState.Open)
            {
                // The progress flag is set on this worker thread, so bound controls get the change
                // from outside the UI thread.
                ProgBarRunning = 1;
                Helpers.CompareHelper(baseUpdating);
                ProgBarRunning = 0;
            }
        }

        private void GetBaseThread()
        {
            if (baseUpdating is null)
                baseUpdating = new BaseUpdating();
            baseUpdating.BaseGetting();
        }

        //Independant trhead functions
        private void InitializeServers()
        {
            if (ServerList is null)
                ServerList = new ObservableCollection<string>();
            // The empty collection made just above is replaced straight away by the server list,
            // so bindings see two changes.
            ServerList = serverData.GetServerList();
        }
    }
}
