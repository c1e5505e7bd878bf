/*
 * Holds the data shapes for extracted archive entries and trigger details, plus static helpers
 * that drive the update workflow through the shared CommonData state. ExtractLists finds the
 * structure entry among the extracted files, deserializes it into CommonData.BaseStructure and
 * builds CommonData.SourceDataBases from it. ConvertScriptsForExecution reads SourceDataBases, so
 * extraction has to run before scripts are converted. Other helpers run BaseUpdating operations,
 * start a connection thread, load the database name list over an open connection and then close
 * it, and rewrite script text through StringReplaceFirst.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;

namespace BaseUpdateLib
{
    /// <summary>
    /// One extracted archive entry: its file name and the text it holds. ExtractLists calls
    /// DataLineString.ToString() on the entry whose name matches, so that entry must have
    /// DataLineString set.
    /// </summary>
    public class ZipListStructure
    {
        public string FileNameZipped
        {
            get
            {
                return this.fileNameZipped;
            }
            set
            {
                this.fileNameZipped = value;
            }
        }

        public string DataBaseName
        {
            get
            {
                return this.dataBaseName;
            }
            set
            {
                this.dataBaseName = value;
            }
        }

        public string FileType
        {
            get
            {
                return this.fileType;
            }
            set
            {
                this.fileType = value;
            }
        }

        public bool AsList
        {
            get
            {
                return this.aslist;
            }
            set
            {
                this.aslist = value;
            }
        }

        public List<string> DataLines
        {
            get
            {
                return this.datalines;
            }
            set
            {
                this.datalines = value;
            }
        }

        public StringBuilder DataLineString
        {
            get
            {
                return this.datalinestring;
            }
            set
            {
                this.datalinestring = value;
            }
        }

        private string fileNameZipped;

        private string dataBaseName;

        private string fileType;

        private bool aslist;

        private List<string> datalines;

        private StringBuilder datalinestring = null;
    }
    public class TriggerInternStruct
    {
        public string DatabaseName
        {
            get
            {
                return this.databasename;
            }
            set
            {
                this.databasename = value;
            }
        }

        public string TableScheme
        {
            get
            {
                return this.tablescheme;
            }
            set
            {
                this.tablescheme = value;
            }
        }

        public string SourceTable
        {
            get
            {
                return this.sourcetable;
            }
            set
            {
                this.sourcetable = value;
            }
        }

        public string TriggerName
        {
            get
            {
                return this.triggername;
            }
            set
            {
                this.triggername = value;
            }
        }

        public string TriggerText
        {
            get
            {
                return this.triggertext;
            }
            set
            {
                this.triggertext = value;
            }
        }

        private string databasename;

        private string tablescheme;

        private string sourcetable;

        private string triggername;

        private string triggertext;
    }


    public sealed class Helpers
    {
        public static event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The empty handler means raising the static event works even when nothing has subscribed.
        /// </summary>
        static Helpers()
        {
            if (PropertyChanged == null)
                PropertyChanged = (object sender, PropertyChangedEventArgs e) => { };
        }

        private static void NotifyPropertyChanged(string propertyName)
        {
            if (Helpers.PropertyChanged != null)
            {
                // The event is static and has no instance, so the Helpers type itself is passed as
                // the sender.
                PropertyChanged(typeof(Helpers), new PropertyChangedEventArgs(propertyName));
            }
        }

        public static void ExtractLists()
        {
            // With no extracted entries this returns at once and leaves BaseStructure and
            // SourceDataBases as they were.
            if (CommonData.ExtractedList == null || CommonData.ExtractedList.Count == 0)
            {
                return;
            }
            string text = String.Empty;
            // The name match ignores case. SingleOrDefault returns null when nothing matches and
            // throws when two or more entries match.
            text = CommonData.ExtractedList.Where((ZipListStructure x) => x.FileNameZipped.Equals(CommonData.DBstructFileName, StringComparison.OrdinalIgnoreCase)).Select((ZipListStructure x) => x.DataLineString.ToString()).SingleOrDefault();
            // Only text containing "<basedata", in any case, is deserialized. Otherwise
            // BaseStructure keeps its earlier value, and DataBaseExtract still rebuilds
            // SourceDataBases from it.
            if (text != null && text.ToLower().Contains("<basedata"))
            {
                CommonData.BaseStructure = new DataBaseStructure();
                CommonData.BaseStructure = Serializing.FromXml<DataBaseStructure>(text);
            }
            Helpers.DataBaseExtract();
        }

        private static void DataBaseExtract()
        {
            // A null BaseStructure leaves SourceDataBases unchanged instead of emptying it.
            if (CommonData.BaseStructure != null)
            {
                CommonData.SourceDataBases = Helpers.GetStructDataBases();
            }
        }

        /// <summary>
        /// Builds one entry per database, in XML order. It reads BaseStructure.database directly,
        /// so a direct call needs BaseStructure set first.
        /// </summary>
        public static ObservableCollection<DataBaseNamesStruct> GetStructDataBases()
        {
            ObservableCollection<DataBaseNamesStruct> observableCollection = new ObservableCollection<DataBaseNamesStruct>();
            foreach (DataBase dataBase in CommonData.BaseStructure.database)
            {
                DataBaseNamesStruct dnx = new DataBaseNamesStruct();
                dnx.DatabaseNameFromXML = dataBase.DataBaseName;
                dnx.DatabaseVersionFromXML = dataBase.DataBaseVersion;
                // The target name is the XML name with "01" appended, so "Sales" becomes
                // "Sales01". ConvertScriptsForExecution swaps in this name.
                dnx.DatabaseNameNew = dataBase.DataBaseName + "01";
                // SourceBaseNameOnly on the next line is always the negation of this flag. A
                // database with a null or empty Table list or attribute list is treated as
                // name-only.
                dnx.DatabaseIsValid = (dataBase.Table != null && dataBase.dAttributes != null && dataBase.Table.Count != 0 && dataBase.dAttributes.Count != 0);
                dnx.SourceBaseNameOnly = (dataBase.Table == null || dataBase.dAttributes == null || dataBase.Table.Count == 0 || dataBase.dAttributes.Count == 0);
                observableCollection.Add(dnx);
            }
            return observableCollection;
        }

        public static void CompareHelper(BaseUpdating oUpdate)
        {
            if (oUpdate == null)
            {
                oUpdate = new BaseUpdating();
            }
            oUpdate.BaseCompare();
            // Setting the parameter to null only clears the local copy. The caller's reference is
            // not affected.
            oUpdate = null;
        }

        public static void BaseGetHelper(BaseUpdating oUpdate)
        {
            if (oUpdate == null)
            {
                oUpdate = new BaseUpdating();
            }
            oUpdate.BaseGetting();
            oUpdate = null;
        }

        public static void GetExtractedList(Compression compression)
        {
            // Extraction runs only while ExtractedList is null. An existing list, even an empty
            // one, is kept, and the archive is not read again.
            if (CommonData.ExtractedList == null) CommonData.ExtractedList = new List<ZipListStructure>(compression.ExtractZipFile());
            compression = null;
        }

        /// <summary>
        /// When no thread is given, a thread running oServer.TryToConnect is created and started.
        /// Reassigning ConnectionThread changes only the local parameter, and the empty catch
        /// discards any exception from aborting or starting.
        /// </summary>
        public static void ConnectToServer(ServerData oServer, Thread ConnectionThread)
        {
            try
            {
                if (ConnectionThread != null && ConnectionThread.IsAlive == false)
                {
                    ConnectionThread.Abort();
                    ConnectionThread = null;
                }
                else if (ConnectionThread == null)
                    ConnectionThread = new Thread(() =>
                    {
                        oServer.TryToConnect();
                    });
                ConnectionThread.Start();
            }
            catch
            {
            }
        }

        public static void GetServerConnected(ServerData oServer)
        {
            try
            {
                // The list is read only over an open connection. The connection is then closed, so
                // later database work has to reopen it. Exceptions are discarded, and
                // DataBaseNameList keeps its old value.
                if (CommonData.Connexion != null && CommonData.Connexion.State == ConnectionState.Open)
                {
                    CommonData.DataBaseNameList = oServer.GetDatabaseList();
                }
                if (CommonData.Connexion != null && CommonData.Connexion.State == ConnectionState.Open)
                {
                    CommonData.Connexion.Close();
                }
            }
            catch
            {
            }
        }

        public static string ConvertScriptsForExecution(string RawScript)
        {
            string text = String.Empty;
            // Normalizes line breaks in three steps: CRLF becomes CR, each lone LF becomes CR,
            // then every CR becomes CRLF. For example, "a\nb\r\nc" becomes "a\r\nb\r\nc".
            text = RawScript.Replace("\r\n", "\r").Replace("\n", "\r").Replace("\r", "\r\n");
            // Longer names are handled first so that a new name is not renamed a second time. Take
            // XML names "Sales01" and "Sales": "[Sales01]" becomes "[Sales0101]" first, and then
            // "[Sales]" becomes "[Sales01]". In the opposite order, "[Sales]" would end up as
            // "[Sales0101]".
            foreach (DataBaseNamesStruct dataBaseNamesStruct in from x in CommonData.SourceDataBases
                                                                orderby x.DatabaseNameFromXML.Length descending
                                                                select x)
            {
                // With the default arguments each of these two calls replaces every match,
                // ignoring case.
                text = Helpers.StringReplaceFirst(text, "["
                    + dataBaseNamesStruct.DatabaseNameFromXML + "]", "[" +
                    dataBaseNamesStruct.DatabaseNameNew + "]", false, false);
                text = Helpers.StringReplaceFirst(text, "[" + dataBaseNamesStruct.DatabaseNameFromXML + "].", "[" + dataBaseNamesStruct.DatabaseNameNew + "].", false, false);
            }
            return text;
        }

        /// <summary>
        /// Every occurrence is replaced, ignoring case, and the replacement is lowercase. "CREATE
        /// PROC dbo.p" becomes "alter proc dbo.p". The keyword must be followed by exactly one
        /// space, so "create procedure " is left unchanged.
        /// </summary>
        public static string ConvertCreateToAlter(string ScriptText)
        {
            string text = String.Empty;
            text = Helpers.StringReplaceFirst(ScriptText, "create proc ", "alter proc ", false, false);
            text = Helpers.StringReplaceFirst(text, "create function ", "alter function ", false, false);
            text = Helpers.StringReplaceFirst(text, "create table ", "alter table ", false, false);
            return text;
        }

        /// <summary>
        /// Despite the name, with wholeWord false this replaces every match, and with wholeWord
        /// true it stops after the first. Inserted text is never searched again, because searching
        /// continues only in the unsearched remainder text2. pattern must not be empty: IndexOf
        /// would return 0 every time and the loop would never end.
        /// </summary>
        private static string StringReplaceFirst(string source, string pattern, string replacement, bool matchCase, bool wholeWord)
        {
            StringComparison comparator = StringComparison.OrdinalIgnoreCase;
            if (matchCase)
                comparator = StringComparison.Ordinal;
            int num;
            int num2 = 0;
            string text = string.Empty;
            string text2 = source;
            while ((num = text2.IndexOf(pattern, comparator)) > -1)
            {
                num2 = text.Length;
                // Example with "[A].[A]", pattern "[A]" and replacement "[A01]". The first match,
                // at 0, turns text into "[A01]" and leaves ".[A]". The second match, at 1 with
                // num2 5, gives "[A01].[A01]".
                text += text2.Substring(0, num + pattern.Length);
                text = text.Remove(num2 + num, pattern.Length);
                text = text.Insert(num2 + num, replacement);
                text2 = text2.Substring(num + pattern.Length);
                if (wholeWord)
                {
                    break;
                }
            }
            return text + text2;
        }

        public static string ProgramFilesx86()
        {
            // A 64-bit process, or any process where the variable is set, gets the
            // ProgramFiles(x86) value. In a 64-bit process that value is null if the variable is
            // unset.
            if (8 == IntPtr.Size || (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("ProgramFiles(x86)"))))
            {
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }
            return Environment.GetEnvironmentVariable("ProgramFiles");
        }
    }
}
