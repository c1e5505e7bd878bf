using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;

namespace BaseUpdateLib
{
    /// <summary>
    /// Common Data
    /// </summary>
    public sealed class CommonData
    {
        /// <summary>
        /// Changed event
        /// </summary>
        public static event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised with typeof(CommonData) as sender because every member is static and there is no
        /// instance to pass. Handlers must not expect an object reference.
        /// </summary>
        private static void Changed(string s)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(typeof(CommonData), new PropertyChangedEventArgs(s));
            }
        }
        /// <summary>
        /// Forced NO CHECK Status FK
        /// </summary>
        public static bool IsFKeyforcedNOCHECK { get; set; } = false;
        /// <summary>
        /// Is debugging
        /// </summary>
        public static bool IsDebug = false;
        /// <summary>
        /// Each backing field below is paired with a property that raises Changed only when the
        /// value actually differs, so assigning the same value again notifies nobody.
        /// </summary>
        private static bool _IsRunning = false;
        /// <summary>
        /// If engine is running
        /// </summary>
        public static bool IsRunning { get { return _IsRunning; } set { if (_IsRunning != value) { _IsRunning = value; Changed("IsRunning"); } } }
        private static string _SelectedLaunch = null;
        /// <summary>
        /// Which process in work
        /// </summary>
        public static string SelectedLaunch { get { return _SelectedLaunch; } set { if (_SelectedLaunch != value) { _SelectedLaunch = value; Changed("SelectedLaunch"); } } }
        private static string _TxtCurrentFilePath = null;
        /// <summary>
        /// Current File in work
        /// </summary>
        public static string TxtCurrentFilePath { get { return _TxtCurrentFilePath; } set { if (_TxtCurrentFilePath != value) { _TxtCurrentFilePath = value; Changed("TxtCurrentFilePath"); } } }
        /// <summary>
        /// Template of "hcd" file
        /// </summary>
        public static string HcdFileTemplate = "*.hcd";
        /// <summary>
        /// Starts as null, not empty. Readers must null-check before enumerating until a list has
        /// been assigned.
        /// </summary>
        private static ObservableCollection<DataBaseNamesStruct> m_SourceDataBases = null;
        /// <summary>
        /// ListBox of db from SERVER
        /// </summary>
        public static ObservableCollection<DataBaseNamesStruct> SourceDataBases { get { return m_SourceDataBases; } set { if (m_SourceDataBases != value) { m_SourceDataBases = value; Changed("SourceDataBases"); } } }
        private static ObservableCollection<string> m_ServerList = null;
        /// <summary>
        /// ServerList
        /// </summary>
        public static ObservableCollection<string> ServerList { get { return m_ServerList; } set { if (m_ServerList != value) { m_ServerList = value; Changed("ServerList"); } } }
        private static string _ServerName = null;
        /// <summary>
        /// ServerName
        /// </summary>
        public static string ServerName { get { return _ServerName; } set { if (_ServerName != value) { _ServerName = value; Changed("ServerName"); } } }
        private static bool m_DoRegEntries = false;
        /// <summary>
        /// Do Registry Entries
        /// </summary>
        public static bool DoRegEntries { get { return m_DoRegEntries; } set { if (m_DoRegEntries != value) { m_DoRegEntries = value; Changed("DoRegEntries"); } } }
        /// <summary>
        /// DataBaseName List
        /// </summary>
        public static ObservableCollection<string> DataBaseNameList { get; set; } = null;
        private static List<DBases> m_DataBaseList = null;
        /// <summary>
        /// DataBase List
        /// </summary>
        public static List<DBases> DataBaseList { get { return m_DataBaseList; } set { if (m_DataBaseList != value) { m_DataBaseList = value; Changed("DataBaseList"); } } }
        /// <summary>
        /// Source DB in work
        /// </summary>
        public static string CurrentSourceBaseInWork { get; set; } = null;
        /// <summary>
        /// TargetE DB in work
        /// </summary>
        public static string CurrentTargetBaseInWork { get; set; } = null;
        private static string m_UserName = null;
        /// <summary>
        /// User name
        /// </summary>
        public static string UserName { get { return m_UserName; } set { if (m_UserName != value) { m_UserName = value; Changed("UserName"); } } }
        /// <summary>
        /// Held in memory as plain text for the life of the process, and a change is broadcast
        /// through PropertyChanged like any other setting.
        /// </summary>
        private static string m_UserPwd = null;
        /// <summary>
        /// User password
        /// </summary>
        public static string UserPwd { get { return m_UserPwd; } set { if (m_UserPwd != value) { m_UserPwd = value; Changed("UserPwd"); } } }
        /// <summary>
        /// Zip file content
        /// </summary>
        public static List<ZipListStructure> ExtractedList { get; set; } = null;
        /// <summary>
        /// CSV Separator
        /// </summary>
        public static char CsvSeparator = (char)27;
        /// <summary>
        /// Column Separator
        /// </summary>
        public static char ColumnSeparator = (char)11;
        /// <summary>
        /// Source DB struct file name
        /// </summary>
        public static string DBstructFileName = "DB_AutoStruct.xml";
        private static DataBaseStructure m_BaseStructure = null;
        /// <summary>
        /// Source DB struct
        /// </summary>
        public static DataBaseStructure BaseStructure { get { return m_BaseStructure; } set { if (m_BaseStructure != value) { m_BaseStructure = value; Changed("BaseStructure"); } } }
        /// <summary>
        /// Compressed File Name
        /// </summary>
        public static string CompressedFileName;
        /// <summary>
        /// Compression Password
        /// </summary>
        public static string CompressionPWD = "<compression-password>";
        /// <summary>
        /// DB Connexion
        /// </summary>
        public static SqlConnection Connexion { get; set; } = null;
        /// <summary>
        /// Foreign Key HexString
        /// </summary>
        public static int ForeignKeyHex { get; set; } = 0;
        /// <summary>
        /// Log file on the desktop
        /// </summary>
        public static string TxtHcdLogFile = "HcdLog.txt";
        /// <summary>
        /// Time stamp format of the log
        /// </summary>
        public static string DataTimeStringFormat = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// Extension of the update package
        /// </summary>
        public static string TextFileExtension = ".hcd";
        /// <summary>
        /// Common login created on every new database
        /// </summary>
        public static string cUnclasifiedNoUserCommon = "<common-user>";
        /// <summary>
        /// Password of the common login
        /// </summary>
        public static string cUnclasifiedNoPwdCommon = "<common-password>";
        /// <summary>
        /// Password of the update login PUVelvito
        /// </summary>
        public static string cUnclasifiedNoPwdUpdate = "<password>";
        /// <summary>
        /// Lookup Tabs
        /// </summary>
        public static string LookupTabs = "LookupTabs";
        /// <summary>
        /// Loinc Tabs
        /// </summary>
        public static string LoincTabs = "LoincTabs";
        /// <summary>
        /// Procedures
        /// </summary>
        public static string Procedures = "Procedures";
        /// <summary>
        /// Triggers
        /// </summary>
        public static string Triggers = "Triggers";
        /// <summary>
        /// Scriptos
        /// </summary>
        public static string Scriptos = "Scriptos";
        /// <summary>
        /// Check Primaray Key
        /// </summary>
        /// <param name="TableName">Table Name</param>
        /// <param name="ColumnName">Column Name</param>
        /// <returns>True or False</returns>
        public static bool IsColumnPrimaryKey(string TableName, string ColumnName)
        {
            // The result stays false when the table or column is not found, and also when any
            // lookup step throws, so false means "not known to be primary" as well as "not
            // primary".
            bool r = false;
            try
            {
                DataBase db = new DataBase();
                // SingleOrDefault throws if two databases share the name regardless of case, and
                // returns null if none match; either case ends up in the empty catch and returns
                // false. Assigning the new DataBase first has no effect because it is overwritten
                // here.
                db = BaseStructure.database.Where(x => x.DataBaseName.Equals(CurrentSourceBaseInWork, StringComparison.OrdinalIgnoreCase)).SingleOrDefault();
                foreach (dTables t in db.Table)
                {
                    if (t.TableName.Equals(TableName, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (ColumnAttributes c in t.Column)
                        {
                            if (c.ColumnName.Equals(ColumnName, StringComparison.OrdinalIgnoreCase))
                            {
                                // Only the first column whose name matches regardless of case is
                                // read.
                                r = c.kAttributes.IsPrimary;
                                break;
                            }
                        }
                        // Stops after the first table whose name matches, even when that table has
                        // no matching column.
                        break;
                    }
                }
            }
            catch (Exception) { }
            return r;
        }
    }
}
