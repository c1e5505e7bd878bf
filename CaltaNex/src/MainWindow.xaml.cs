/*
 * Code-behind for the main window of a WPF tool that connects to a SQL Server instance, lists its
 * databases and starts an update from a backup file. The window gets its link object from the view
 * model in window_Loaded, subscribes four handlers to its PropertyChanged event and starts a
 * background task that calls Init and then GenerateDbObject. The link's property changes are
 * mirrored into the view model or turned into tab switches, progress-bar changes and enabling the
 * finish button, through Dispatcher.Invoke. The tab control's index is shared state: index 2 is
 * the update tab, and once it is selected the connection handlers stop moving the user back to
 * tabs 0 or 1.
 */
using BaseUpdateLib;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.IO;
using System.Security.Principal;
using System.Linq;
using System.Threading.Tasks;

namespace CaltaNex
{
    /// <summary>
    /// Logique d'interaction pour MainWindow.xaml
    /// </summary>
    /// 
    public partial class MainWindow : Window
    {
        private MainWindowViewModel viewModel;
        private LinkBaseUpdate link;
        private Thread threadWorking;
        private string currentServer;

        public MainWindow()
        {
            InitializeComponent();
            if (viewModel == null) viewModel = new MainWindowViewModel();

            //Définit le "DataContext" pour permettre les lien entre les propertiesChanged et les textBlock
            this.DataContext = viewModel;
            // Starting with SQL Server authentication off means ConnectToServer_Click does not ask
            // for a password until the user turns it on.
            viewModel.IsServerAuthen = false;
        }

        /// <summary>
        /// This can run on whichever thread raises the event, so the tab changes go through
        /// Dispatcher.Invoke. Any property name that contains "serverconnected" in any case
        /// matches. A connected link moves to the database list, and a disconnected one returns to
        /// the server form. Any exception is swallowed, including the one a null PropertyName would
        /// cause.
        /// </summary>
        private void Link_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                //appenle d'une méthode avec l'objet this pour dispose d'accès aux objets de l'interface graphique

                if (e.PropertyName.ToLower().Contains("serverconnected"))
                {
                    if (link.ServerConnected)
                    {
                        this.Dispatcher.Invoke(Quiteerlaliste);
                    }
                    else
                    {
                        this.Dispatcher.Invoke(Entrelesinfosserveur);
                    }
                }

            }
            catch (Exception)
            {

            }

        }

        private void Link_PropertyChanged2(object sender, PropertyChangedEventArgs e)
        {
            if (CommonData.DataBaseList == null)
            {
            }
        }



        /// <summary>
        /// Only exact names, compared in lower case, are handled. The three text values are copied
        /// straight into the view model. ProgBarRunning touches controls, so it goes through the
        /// dispatcher.
        /// </summary>
        private void Link_PropertyChanged1(object sender, PropertyChangedEventArgs e)
        {
            //récupère la liste des serveurs disponibles et met à jour la collection du model
            switch (e.PropertyName.ToLower())
            {
                case "serverlist":
                    viewModel.ServerList = link.ServerList;
                    break;
                case "messagetext":
                    viewModel.MessageText = link.MessageText;
                    break;
                case "lineastext":
                    viewModel.LineAsText = link.LineAsText;
                    break;
                case "progbarrunning":
                    this.Dispatcher.Invoke(ProgressBarIndeterminate);
                    break;
            }

        }

        public void GetAliasValues()
        {
            string dataSourceValue = "Data Source=Alias_lcl\x1A;Initial Catalog=Alias_sql_lcl;Language=Français;Password=<password>;Persist Security Info=True;User ID=sa;PacketSize=3192 Pooling=false";
            int i1stNameIndex = dataSourceValue.IndexOf('\x1A');
            int iSemicolonAfter1stNameStringIndex = dataSourceValue.IndexOf('\x15');
            string sComputedValue = dataSourceValue.Substring(i1stNameIndex + 1, (iSemicolonAfter1stNameStringIndex - 1 - i1stNameIndex));
            string[] parms = dataSourceValue.Split(new string[] { ";", "=" }, StringSplitOptions.RemoveEmptyEntries);
            string[] parms2 = System.Text.RegularExpressions.Regex.Split(dataSourceValue, @";|=");
            char[] parms3 = dataSourceValue.ToArray();
            string v1 = parms[0];

        }

        private void window_Loaded(object sender, RoutedEventArgs e)
        {
            viewModel.UserName = WindowsIdentity.GetCurrent().Name;
            UserBox.IsReadOnly = true;

            // link must be set before the task below starts, because ThreadMingw reads it at once.
            if (link == null) link = viewModel.LinkBase;

            //Attache les événements aux méthodes
            link.PropertyChanged += Link_PropertyChanged1;
            link.PropertyChanged += Link_PropertyChanged2;
            link.PropertyChanged += Link_PropertyChanged;

            // Handlers run in the order they were attached, so for each change the view model is
            // updated before the tab and finish-button handlers react. They are attached before
            // the task starts so that changes raised during Init and GenerateDbObject are not
            // missed.
            link.PropertyChanged += Link_PropertyChanged3;

            viewModel.MessageText = "Copyright © 2020 GARVEDEX DIGITAL";

            //Démarrer le Thread pour comparer les bases de données
            Task.Factory.StartNew(ThreadMingw);

            viewModel.TxtCurrentFilePath = string.Empty;
            viewModel.UserPwd = string.Empty;
            viewModel.ServerName = string.Empty;
            viewModel.IsFKeyforcedNOCHECK = true;
            // The finish button stays off until the link reports Finish as "1" (see
            // Link_PropertyChanged3).
            btnFinish.IsEnabled = false;
            Launch.IsEnabled = false;


        }

        /// <summary>
        /// This runs for every property change, whatever its name, and checks only whether Finish
        /// holds the string "1".
        /// </summary>
        private void Link_PropertyChanged3(object sender, PropertyChangedEventArgs e)
        {
            if (link.Finish == "1")
            {
                this.Dispatcher.Invoke(EnableFinalDisplay);
            }
        }

        /// <summary>
        /// Close, including the call in btnFinish_OnClick, ends up here. If the launch-on-exit box
        /// was ticked, DataFile.ExecuteProgram runs before the window goes away, and any error only
        /// reaches MessageText.
        /// </summary>
        private void window_Closing(object sender, CancelEventArgs e)
        {
            if (viewModel.ExtractedList!=null)
            {
                viewModel.ExtractedList.Clear();
                viewModel.ExtractedList = null;
            }

            if (viewModel.DoRegEntries)
            {
                try
                {
                    DataFile fi = new DataFile();
                    fi.ExecuteProgram();
                    fi = null;
                }
                catch (Exception ex)
                {
                    viewModel.MessageText = ex.Message;
                }
            }
        }

        /// <summary>
        /// The password is copied into the view model only when the box loses focus, which must
        /// happen before ConnectToServer_Click checks UserPwd.
        /// </summary>
        private void Password_OnLostFocus(object sender, RoutedEventArgs e)
        {
            if ((PasswordBox)sender != null) viewModel.UserPwd = ((PasswordBox)sender).Password;
        }

        /// <summary>
        /// currentServer is set only in ServerListe_LostFocus, so the server combo box must have
        /// lost focus at least once. When the link is not yet connected, TryToConnect is called and
        /// the tab switch happens later through Link_PropertyChanged.
        /// </summary>
        private void ConnectToServer_Click(object sender, RoutedEventArgs e)
        {
            //vérifie que les infos sont complètes
            if (viewModel.IsServerAuthen && string.IsNullOrEmpty(viewModel.UserPwd))
            {
                viewModel.MessageText = "Veuillez renseigner les identifiants SQL Server!";
                return;
            }

            if (string.IsNullOrEmpty(currentServer))
            {
                viewModel.MessageText = "Veuillez renseigner le nom du serveur!";
                return;
            }

            //lance la connection au serveur
            if (link.ServerConnected)
            {
                this.Dispatcher.Invoke(AfficheListedesBases);
            }
            else link.TryToConnect();

        }

        private void ServerListe_LostFocus(object sender, RoutedEventArgs e)
        {
            //échanges d'infos avec la liste des serveurs et le textbox
            try
            {
                // Clearing the box empties currentServer but leaves viewModel.ServerName
                // unchanged, so a later connect attempt is refused.
                currentServer = ((ComboBox)sender).Text;
                if (!string.IsNullOrEmpty(currentServer)) viewModel.ServerName = currentServer;
                if (CommonData.SourceDataBases != null)
                {
                    // The list is copied from the link's SourceDataBases while the check above
                    // reads CommonData.SourceDataBases. The view model is only updated on a later
                    // dispatcher pass through BeginInvoke.
                    ObservableCollection<DataBaseNamesStruct> list = new ObservableCollection<DataBaseNamesStruct>(link.SourceDataBases);
                    this.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        viewModel.SourceDataBases = list;
                        viewModel.TxtCurrentFilePath = Path.GetFileName(CommonData.CompressedFileName);
                    }));
                }

            }
            catch (Exception ex)
            {
                viewModel.MessageText = ex.Message;
            }
        }

        private void DataBaseList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            object y = ((DataGrid)sender).CurrentItem;
            if (y != null)
            {
            }
        }

        private void EntrezleServeurgetBase()
        {
            link.GetBases();
        }

        private void Update_Start(object sender, RoutedEventArgs e)
        {
            //Démarrer la mise à jour des bases
            tbControl.SelectedIndex = 2;
            // Selecting tab 2 first stops Quiteerlaliste, Entrelesinfosserveur and
            // AfficheListedesBases from switching tabs from now on.
            OpenFileDialog ofd;

            //On lance une demande du chemin du backup dans le cas ou il n'y en a pas dans sources des bases à sauvegarder
            string filePath = string.Empty;
            if (string.IsNullOrEmpty(viewModel.TxtCurrentFilePath))
            {
                ofd = new OpenFileDialog();
                // The dialog result is ignored. After a cancel, FileName is empty, so
                // TxtCurrentFilePath stays empty and FLSelection gets an empty path stamped with
                // the current time.
                ofd.ShowDialog();
                viewModel.TxtCurrentFilePath = ofd.FileName;
                DataFile.FLSelection = new HcdFileListStruct { fPath = ofd.FileName, fLastDate = DateTime.Now };
                if (link.Init()) Helpers.ExtractLists();
            }

            // Start is called whether or not a file was chosen or Init succeeded.
            link.Start();

        }

        private void DataBaseList_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            if (e.EditAction == DataGridEditAction.Commit)
            {
            }

        }

        private void LinCnterTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            //scrolle vers le bas automatique pour que le dernier texte soit visible
            TextBox actualTextBox = (TextBox)sender;
            actualTextBox.ScrollToEnd();
        }

        private void btn1_OnClick(object sender, RoutedEventArgs e)
        {
            //finir les opérations de maj et retourner au menu principal
            try
            {
                tbControl.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                viewModel.MessageText = ex.Message;
            }
        }

        private void SourceBaseNameOnly_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var valeur = (CheckBox)sender;
                // Ticking "Source seule" sets SourceBaseNameOnly on the grid's CurrentItem, meaning
                // the row that holds the focus.
                bool entree = valeur.IsChecked.Value;

                this.Dispatcher.Invoke(delegate ()
                {

                    ((DataBaseNamesStruct)this.DataBaseList.CurrentItem).SourceBaseNameOnly = entree;

                });


            }
            catch (Exception ex)
            {
                viewModel.MessageText = ex.Message;
            }
        }



        /// <summary>
        /// Ticking the box sets DatabaseIsValid to false on the focused row, and unticking it sets
        /// it back to true. If no row has focus, the null cast throws and the message is shown.
        /// </summary>
        private void btn3_OnClick(object sender, RoutedEventArgs e)
        {
            //permettre le backup à l'encontre de ces bases
            try
            {
                var valeur = (CheckBox)sender;
                bool entree = valeur.IsChecked.Value;

                this.Dispatcher.Invoke(delegate ()
                {

                    ((DataBaseNamesStruct)this.DataBaseList.CurrentItem).DatabaseIsValid = !entree;

                });


            }
            catch (Exception ex)
            {
                viewModel.MessageText = ex.Message;
            }
        }

        /// <summary>
        /// Items without a Tag leave the previous SelectedLaunch in place.
        /// </summary>
        private void Launch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //enregistre l'action de l'utilisateur, lancer SGE ou lançer l'extraction du fichier zip
            if (((ComboBoxItem)Launch.SelectedItem).Tag != null)
                viewModel.SelectedLaunch = ((ComboBoxItem)Launch.SelectedItem).Tag.ToString();
        }

        private void btnLaunchSge_Click(object sender, RoutedEventArgs e)
        {
            //activer/désactiver le lancement de S.G.E. à la sortie de l'installateur
            try
            {
                // The exit checkbox turns the launch on exit (DoRegEntries) on or off and enables
                // or disables the launch choice. Unticking it does not clear SelectedLaunch.
                bool entree = ((CheckBox)sender).IsChecked.Value;
                viewModel.DoRegEntries = entree;
                if (entree)
                    Launch.IsEnabled = true;
                else Launch.IsEnabled = false;

            }
            catch (Exception ex)
            {
                viewModel.MessageText = ex.Message;
            }
        }

        private void btnFinish_OnClick(object sender, RoutedEventArgs e)
        {
            //arrêt de l'installateur
            this.Close();
            // Close runs window_Closing first, so the launch-on-exit step finishes before the
            // process ends with exit code -1.
            Environment.Exit(-1);

        }

        /// <summary>
        /// Unticked, the field shows the current Windows account and cannot be edited. Ticked, it
        /// is cleared and the user types a name.
        /// </summary>
        private void btnSelectUser_Click(object sender, RoutedEventArgs e)
        {
            //activer/désactiver l'utilisation des identifiants windows pour la connection au serveur
            bool entree = ((CheckBox)sender).IsChecked.Value;
            if (!entree)
            {
                viewModel.UserName = WindowsIdentity.GetCurrent().Name;
                UserBox.IsReadOnly = true;
            }
            else
            {
                viewModel.UserName = string.Empty;
                UserBox.IsReadOnly = false;
            }
        }

        /// <summary>
        /// This runs on the UI thread through Dispatcher.Invoke, so the one-second wait holds the
        /// window before it moves to the list tab.
        /// </summary>
        private void Quiteerlaliste()
        {
            //passe à la liste des bases une fois connecté
            if (tbControl.SelectedIndex != 2)
            {
                Thread.Sleep(1000);
                tbControl.SelectedIndex = 1;
            }
        }

        private void Entrelesinfosserveur()
        {
            //revient à la saisie des infos du serveur
            if (tbControl.SelectedIndex != 2)
            {
                Thread.Sleep(1000);
                tbControl.SelectedIndex = 0;
            }
        }

        private void ProgressBarIndeterminate()
        {
            // Any positive counter shows both the bar and the text box in indeterminate mode. Zero
            // or a negative value collapses both.
            Visibility visibility = link.ProgBarRunning > 0 ? Visibility.Visible : Visibility.Collapsed;
            ProgBar.IsIndeterminate = link.ProgBarRunning > 0;
            ProgBar.Visibility = visibility;
            LinCnterTxt.Visibility = visibility;
        }

        private void ThreadMingw()
        {
            // GenerateDbObject runs only when Init returns true. Init is called again in
            // Update_Start when the user picks a file.
            if (link.Init()) link.GenerateDbObject();
        }

        private void EnableFinalDisplay()
        {
            btnFinish.IsEnabled = true;
        }

        /// <summary>
        /// This does the same switch as Quiteerlaliste but without the wait, and is used when the
        /// link was already connected.
        /// </summary>
        private void AfficheListedesBases()
        {
            if (tbControl.SelectedIndex != 2)
            {
                tbControl.SelectedIndex = 1;
            }
        }
    }
}
