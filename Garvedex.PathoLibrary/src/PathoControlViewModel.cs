/*
 * Exposes import settings and status texts to a bound view, and each setter raises PropertyChanged
 * with its own property name whenever the value changes. FileList, ImporterMessage, SettingMessage
 * and ODSeasyName live in this instance. The connection and logging settings read and write static
 * Commons members, so they are shared with every other user of Commons, such as DataBaseLookups,
 * whose reference lookup targets Commons.DatabaseName.
 */
namespace Garvedex.PathoLibrary
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    public class PathoControlViewModel : INotifyPropertyChanged
    {

        private ObservableCollection<string> _FileList;
        private String _SettingMessage;
        private String _ImporterMessage;
        private String _ODSeasyName = null;

        /// <summary>
        /// Starting with an empty delegate lets setters invoke the event without a null check when
        /// no view is subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public String ImporterMessage
        {
            get { return _ImporterMessage; }
            set { if (_ImporterMessage != value) { _ImporterMessage = value; PropertyChanged(this, new PropertyChangedEventArgs("ImporterMessage")); } }
        }

        public String SettingMessage
        {
            get { return _SettingMessage; }
            set { if (_SettingMessage != value) { _SettingMessage = value; PropertyChanged(this, new PropertyChangedEventArgs("SettingMessage")); } }
        }

        public String ODSeasyName
        {
            get { return _ODSeasyName; }
            set { if (_ODSeasyName != value) { _ODSeasyName = value; PropertyChanged(this, new PropertyChangedEventArgs("ODSeasyName")); } }
        }

        public ObservableCollection<string> FileList
        {
            get { return _FileList; }
            // The comparison here is by reference, so replacing the collection notifies, but
            // adding items raises only the collection's own change events.
            set { if (_FileList != value) { _FileList = value; PropertyChanged(this, new PropertyChangedEventArgs("FileList")); } }
        }

        public String DatabaseName
        {
            get { return Commons.DatabaseName; }
            // Writing here changes the database that LookupReferenceID switches to on its next
            // call.
            set { if (Commons.DatabaseName != value) { Commons.DatabaseName = value; PropertyChanged(this, new PropertyChangedEventArgs("DatabaseName")); } }
        }

        public String ServerName
        {
            get { return Commons.ServerName; }
            set { if (Commons.ServerName != value) { Commons.ServerName = value; PropertyChanged(this, new PropertyChangedEventArgs("ServerName")); } }
        }

        public String TableName
        {
            get { return Commons.TableName; }
            set { if (Commons.TableName != value) { Commons.TableName = value; PropertyChanged(this, new PropertyChangedEventArgs("TableName")); } }
        }

        public String TableScheme
        {
            get { return Commons.TableScheme; }
            set { if (Commons.TableScheme != value) { Commons.TableScheme = value; PropertyChanged(this, new PropertyChangedEventArgs("TableScheme")); } }
        }

        /// <summary>
        /// Named UserName on the view model but stored as Commons.UserID; the notification uses the
        /// name UserName.
        /// </summary>
        public String UserName
        {
            get { return Commons.UserID; }
            set { if (Commons.UserID != value) { Commons.UserID = value; PropertyChanged(this, new PropertyChangedEventArgs("UserName")); } }
        }

        public String UserPwd
        {
            get { return Commons.UserPwd; }
            set { if (Commons.UserPwd != value) { Commons.UserPwd = value; PropertyChanged(this, new PropertyChangedEventArgs("UserPwd")); } }
        }

        public String LogFilePath
        {
            get { return Commons.LogFilePath; }
            set { if (Commons.LogFilePath != value) { Commons.LogFilePath = value; PropertyChanged(this, new PropertyChangedEventArgs("LogFilePath")); } }
        }
    }
}
