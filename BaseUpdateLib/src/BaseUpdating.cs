/*
 * Updates SQL Server databases to match the structure description in CommonData.BaseStructure. For
 * each described database that is valid and has content, it switches to the mapped target
 * database. A missing target is handed to DataBaseData for creation; an existing one is altered in
 * place through column renames, new tables, added or changed columns, rebuilt indices, triggers,
 * functions and foreign keys, user scripts and a version stamp. Progress text from the SQLWriting,
 * DataBaseData and DataFromStructure helpers arrives through their PropertyChanged events, which
 * BaseCompare subscribes to and relays into MessageText and LineAsText, so a single listener sees
 * one message stream. BaseGetting prepares the shared source list and structure reader before
 * BaseCompare runs. Run state such as the connection and the current source and target names lives
 * in static CommonData members shared with the helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Data;
using System.Data.SqlClient;

namespace BaseUpdateLib
{
    /// <summary>
    /// Every public property raises PropertyChanged only when its value actually changes, so each
    /// distinct progress line reaches listeners as one notification.
    /// </summary>
    public sealed class BaseUpdating : INotifyPropertyChanged
    {
        /// <summary>
        /// Created on the first BaseCompare and kept afterwards; Stopwatch.Start resumes rather
        /// than resets, so the reported time adds up over all runs on this instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]           private Stopwatch           _RuntimeMonitor             = null;
                                                                    /// <summary>
                                                                    /// Executes every SQL batch of a run; its own
                                                                    /// MessageText is copied into this class's
                                                                    /// MessageText by CheckPropertyChangedEventTrigger.
                                                                    /// </summary>
                                                                    private SQLWriting          _SQLWRiter                  = new SQLWriting();
        /// <summary>
        /// Created lazily in BaseCompare and set back to null after a completed run, so the next
        /// run builds a fresh instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]           private DataBaseData        _DataBaseData               = null;
        /// <summary>
        /// Structure reader supplying the database list, the script-use lookup, triggers, functions
        /// and foreign keys; created by BaseGetting or BaseCompare and kept across runs.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]           private DataFromStructure   _DataStructure              = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]           private string              _MessageText;                                   
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]           private string              _LineAsText;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]           private string              _Finish;
        /////***************************************************************************************************
        //**********************         D e l e g a t e s    a n d    E v e n t s          ********************
        /////***************************************************************************************************
        public event PropertyChangedEventHandler    PropertyChanged;
        /////***************************************************************************************************
        //**********         M e t h o d s   w i t h   E v e n t    A c c e s s s o r s            ****************
        /////***************************************************************************************************
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscriber attached the event field is null, so the check avoids a
            // NullReferenceException when nobody listens.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, (new PropertyChangedEventArgs(propertyName)));
            }
        }
        /////***************************************************************************************************
        //**********         M e t h o d s   w i t h   P r i v a t e    A c c e s s s o r s          ***********
        /////***************************************************************************************************
        private void            SetDataBaseCreationString(DataBase _dBase)
        {
            // Single throws InvalidOperationException when no entry or more than one entry in
            // SourceDataBases matches the name (case ignored), so the name must be listed exactly
            // once; only a valid entry gets a creation string.
            if(CommonData.SourceDataBases.Where(x => x.DatabaseNameFromXML.Equals(_dBase.DataBaseName, StringComparison.OrdinalIgnoreCase)).Select(x => x.DatabaseIsValid).Single())
            {
                MessageText         = "+++ Datenbank [" + _dBase.DataBaseName + "] wird neu angelegt !!" + Environment.NewLine;
                // MessageText is set before this call so the announcement precedes any messages
                // DataBaseData relays while it builds the new database.
                _DataBaseData.DataBaseCreationString(_dBase);
            }
            else MessageText        = "+++ Datenbank [" + _dBase.DataBaseName + "] existiert nicht in der Update-Datei !!" + Environment.NewLine;
        }

        /// <summary>
        /// Asks sys.databases for an exact name on CommonData.Connexion, which SqlCommand needs
        /// open; returns true only when a row comes back.
        /// </summary>
        private bool            CheckIfBaseExists(string pBase)
        {
            var checkspecific                   = "Select name from sys.databases where name=@name";
            SqlCommand lSqlCommand              = new SqlCommand(checkspecific, CommonData.Connexion);
            // A null name is sent as DBNull; comparing a name with NULL matches no row, so the
            // method then returns false.
            lSqlCommand.Parameters.AddWithValue("@name", (object)pBase ?? DBNull.Value);

            object result                       = lSqlCommand.ExecuteScalar();
            // ExecuteScalar yields null when the query returns no rows, which is the not-existing
            // case.
            return (result != null && result != DBNull.Value);
        }

        /// <summary>
        /// Same lookup as SetDataBaseCreationString: the initial true is always overwritten, and
        /// Single throws on a missing or duplicated entry instead of returning false.
        /// </summary>
        private bool            CheckIfBaseIsValid(DataBase _dBase)
        {
            bool                _ret                            = true;
            
            _ret                                                =
                CommonData.SourceDataBases
                    .Where(x => x.DatabaseNameFromXML.Equals(_dBase.DataBaseName, StringComparison.OrdinalIgnoreCase))
                    .Select(x => x.DatabaseIsValid)
                        .Single();
            return _ret;
        }

        /// <summary>
        /// Copies the writer's text on any property change, whatever the property name.
        /// </summary>
        private void            CheckPropertyChangedEventTrigger(object sender, PropertyChangedEventArgs e)
        {
            MessageText         = _SQLWRiter.MessageText;
        }

        /// <summary>
        /// Routes by property name: any name containing "message" in any case copies MessageText,
        /// every other name (for example "LineAsText") copies LineAsText, which in turn raises both
        /// notifications.
        /// </summary>
        private void            CheckPropertyChangedEventTrigger_1(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.ToLower().Contains("message"))
            {
                MessageText     = _DataBaseData.MessageText;
            }
            else
            {
                LineAsText      = _DataBaseData.LineAsText;
            }
        }

        /// <summary>
        /// Only message changes are relayed from the structure reader; changes to other properties
        /// are ignored.
        /// </summary>
        private void            CheckPropertyChangedEventTrigger_2(object sender, PropertyChangedEventArgs e)
        {
            string              propertyName                    = e.PropertyName;

            if (propertyName.ToLower().Contains("message"))
            {
                MessageText     = _DataStructure.MessageText;
            }
        }

        /// <summary>
        /// Returns true when at least one of the five collections is non-null and non-empty; a null
        /// db gives false, and the caller then skips that database.
        /// </summary>
        private bool            DetectIfTablesOrProcsOrFKeysExist(DataBase db)
        {
            bool                ret                             = false;
            
            if (db != null)
            {
                // Example: a database whose only entries are two triggers passes through the last
                // test and returns true, so it is still compared or created.
                if ( 
                     ((db.dAttributes != null) && (db.dAttributes.Count() > 0))
                   || ((db.FKeys != null) && (db.FKeys.Count() > 0))
                   || ((db.Procedures != null) && (db.Procedures.Count() > 0))
                   || ((db.Table != null) && (db.Table.Count() > 0))
                   || ((db.Trigger != null) && (db.Trigger.Count() > 0))
                   )
                    ret             = true;
            }

            return ret;
        }
        /////***************************************************************************************************
        //**********                M e t h o d s   w i t h    P u b l i c   A c c e s s                ***********
        /////***************************************************************************************************
        //**********                P r o p e r t i e s   w i t h  A c c e s s o r s                   ***********
        public string           MessageText                     { 
                                                                    // The setter only notifies on a change; BaseCompare
                                                                    // mostly replaces the text with each new line, so
                                                                    // listeners receive single lines rather than an
                                                                    // accumulated log.
                                                                    get { return _MessageText; } set
                                                                    {
                                                                     if (_MessageText != value)
                                                                     { 
                                                                        _MessageText            = value;
                                                                        OnPropertyChanged("MessageText");
                                                                     }
                                                                } 
                                                            }
        /// <summary>
        /// Besides its own notification, a change here also raises MessageText, so a listener
        /// watching only MessageText re-reads after each line update.
        /// </summary>
        public string           LineAsText                      {
                                                                    get { return _LineAsText; }
                                                                    set
                                                                    {
                                                                     if (_LineAsText != value)
                                                                     {
                                                                        _LineAsText         = value;
                                                                        OnPropertyChanged("LineAsText");
                                                                        OnPropertyChanged("MessageText");
                                                                     }
                                                                }
                                                            }
        /// <summary>
        /// Set to "1" when a run completes; it is never reset here, so a second completed run on
        /// the same instance raises no further Finish notification.
        /// </summary>
        public string           Finish                          { 
                                                                    get { return _Finish; }
                                                                    set
                                                                    {
                                                                     if (_Finish != value)
                                                                     {
                                                                        _Finish             = value;
                                                                        OnPropertyChanged("Finish");
                                                                     }
                                                                }
                                                            }
        //*********************************************************
        //*****       Metoden mit Zugriff von Auáen        ********
        //*********************************************************
        public void             BaseGetting()
        { 
            // Creates the shared list only when absent, so entries already loaded by other code
            // are kept.
            if (CommonData.SourceDataBases == null)
                CommonData.SourceDataBases          = new System.Collections.ObjectModel.ObservableCollection<DataBaseNamesStruct>();
            
            // Ensures the structure reader exists before BaseCompare subscribes to it.
            if (_DataStructure == null)
                _DataStructure                      = new DataFromStructure();
        }
        //*********************************************************************************************************
        //*********************************************************************************************************
        //***************************************         BaseCompare        **************************************
        //*********************************************************************************************************
        //*********************************************************************************************************
        //*********************************************************************************************************
        public void             BaseCompare()
        {
            // Replaced by the structure reader's list at 192 once a structure is present; without
            // one it stays empty.
            CommonData.DataBaseList             = new List<DBases>();
            // Cleared on both normal exits: when no structure is loaded and after the timing line
            // at the end.
            CommonData.IsRunning                = true;
            // The null-coalescing steps keep existing helpers and only fill in missing ones;
            // _DataBaseData is null again after every completed run.
            _RuntimeMonitor                     = _RuntimeMonitor ?? new Stopwatch();
            _DataBaseData                       = _DataBaseData ?? new DataBaseData();
            _SQLWRiter                          = _SQLWRiter ?? new SQLWriting();
            _RuntimeMonitor.Start();
            CommonData.ForeignKeyHex            = 1;

            // Subscriptions are made before any work so that the authentication text built at 182
            // and all later helper messages reach MessageText.
            _SQLWRiter.PropertyChanged          += CheckPropertyChangedEventTrigger;
            _DataBaseData.PropertyChanged       += CheckPropertyChangedEventTrigger_1;
            // Appends with += instead of replacing, so this check result follows any text already
            // present; the login check runs while the message is being built.
            MessageText                         += CommonData.UserName + " wird berprft.. " + _DataBaseData.SQLserverUserAuthenification(CommonData.UserName) + " !!" + Environment.NewLine;
            _DataStructure                      = _DataStructure ?? new DataFromStructure();
            _DataStructure.PropertyChanged      += CheckPropertyChangedEventTrigger_2;

            // Without a loaded structure the run ends at once: no Finish, no timing line, and the
            // stopwatch keeps running.
            if (CommonData.BaseStructure == null)
            {
                CommonData.IsRunning            = false;
            }
            else
            { 
                // The count of this list only gates the per-database loop; the loop itself walks
                // CommonData.BaseStructure.database.
                CommonData.DataBaseList         = _DataStructure.GetDataBaseData();
                var count                       = CommonData.DataBaseList.Count;
                // SingleOrDefault yields null when no entry has this fixed source name, but still
                // throws if more than one does.
                var SourceStruct                = CommonData.SourceDataBases
                                                    .Where(x => x.DatabaseNameFromXML.Equals("VelvitoUpdate", StringComparison.OrdinalIgnoreCase))
                                                        .Select(x => x.DatabaseNameNew)
                                                            .SingleOrDefault();

                if (count > 0)
                {
                    // Each database entry from the structure is processed on its own; per-database
                    // state such as the column snapshot and SQL text is re-created each pass.
                    foreach (DataBase db in CommonData.BaseStructure.database)
                    {
                        string              _InsertColumnAsText     = string.Empty;
                        DataTable           _dTable                 = new DataTable();
                        
                        // A database marked invalid is reported and skipped before any connection
                        // change; a database missing from SourceDataBases throws here instead.
                        if ( CheckIfBaseIsValid(db) == false )
                        {
                            MessageText     = "+++ Datentbank/Schema / Object: " + db.DataBaseName + " wurde nicht validiert !!" + Environment.NewLine;
                            continue;
                        }

                        // The current source and target names are published in CommonData, where
                        // later steps read them, for example GetScriptUse at 315 and the Use
                        // batches.
                        CommonData.CurrentSourceBaseInWork  = db.DataBaseName;
                        
                        // The target is the DatabaseNameNew mapped to this source name, so a
                        // source can be updated into a differently named target database.
                        CommonData.CurrentTargetBaseInWork  = CommonData.SourceDataBases
                                                                .Where(x => x.DatabaseNameFromXML.Equals(db.DataBaseName, StringComparison.OrdinalIgnoreCase))
                                                                        .Select(x => x.DatabaseNameNew)
                                                                            .SingleOrDefault();

                        // The old connection is closed and a new one opened before switching
                        // databases, so each database starts on a fresh connection; ?. tolerates a
                        // connection never created.
                        CommonData.Connexion?.Close();
                        _SQLWRiter.ReConnectServer();
                        _SQLWRiter.SQLWrite("Use " + CommonData.CurrentTargetBaseInWork);

                        // Databases without tables, procedures, foreign keys, triggers or
                        // attributes are skipped after the switch, so they are neither created nor
                        // versioned.
                        if ( DetectIfTablesOrProcsOrFKeysExist(db) == false )
                        {
                            continue;
                        }

                        // Decides between the alter path and the create path using the reconnected
                        // connection.
                        bool            _BaseExists             = CheckIfBaseExists(CommonData.CurrentTargetBaseInWork);
                        
                        if (_BaseExists)
                        {
                            {
                                _dTable                         = new DataTable();
                                // Column metadata of the whole target is taken once, before
                                // renames and new tables, and rows are later read by TABLE_NAME,
                                // COLUMN_NAME, DATA_TYPE, character_maximum_length and
                                // IS_NULLABLE; every comparison below uses this pre-update
                                // snapshot.
                                _dTable                         = _DataBaseData.GetTableColumnInfo(CommonData.CurrentTargetBaseInWork);
                            }
                            // Called before any rename, script or ALTER is issued for this
                            // database.
                            _DataBaseData.BackupThread();
                            MessageText = "+++ DB: " + CommonData.CurrentTargetBaseInWork + " existiert bereits und wird etwa modifiziert !!" + Environment.NewLine;
                            
                            // Each rename batch below starts with its own Use statement, so it
                            // names the target database explicitly.
                            if (db.Renames.Count > 0)
                                CommonData.Connexion.Close();
                            
                            foreach (RenameElements renE in db.Renames)
                            {
                                foreach (RenameAttributes elem in renE.Element)
                                {
                                    // Only entries whose DatabaseName equals this database's name
                                    // exactly (case-sensitive ==) are applied, and only type 2
                                    // entries are issued, as column renames.
                                    if ((elem.DatabaseName != null) && (elem.DatabaseName == db.DataBaseName))
                                    {
                                        if (elem.ElementTypeID == 2)
                                        { 
                                            // Example: TableName Orders, ElementName Qty, NewName
                                            // Quantity yields "Exec sp_RENAME 'Orders.[Qty]',
                                            // 'Quantity', 'COLUMN'" after the Use line.
                                            _SQLWRiter.SQLWrite($@"Use " + CommonData.CurrentTargetBaseInWork + @";" + Environment.NewLine
                                            + @"Exec sp_RENAME '" + elem.TableName + @".[" + elem.ElementName + @"]', '" + elem.NewName + @"', 'COLUMN'" + Environment.NewLine);
                                        }
                                    }
                                }
                            }
                            // Pre-update scripts run after the renames and before any table work;
                            // the matching post-update scripts at 437 run only when the database
                            // has tables.
                            _DataBaseData.RunScript(db, ScriptUse.PreUpdate);
                            
                            if (db.Table.Count > 0)
                            {
                                // Re-selects the target database before the table batches, since
                                // the connection may have been closed for the renames.
                                _InsertColumnAsText     = "Use " + CommonData.CurrentTargetBaseInWork + @";" + Environment.NewLine;
                                _SQLWRiter.SQLWrite(_InsertColumnAsText);
                                _InsertColumnAsText     = string.Empty;

                                foreach (dTables table in db.Table)
                                {
                                    bool            ExistingTable   = false;
                                    
                                    // Tables with Valid equal to 0 are neither created nor
                                    // altered.
                                    if (table.Valid == 0)
                                        continue;
                                    
                                    if (_DataBaseData == null)
                                        _DataBaseData   = new DataBaseData();
                                        
                                    // The schema is ensured first so that both CREATE TABLE and
                                    // ALTER TABLE can name TableDomain.
                                    _DataBaseData.CreateSchemaUnlessExist(table.TableDomain);
                                    
                                    // A table counts as existing when any snapshot row has the
                                    // same TABLE_NAME, case ignored.
                                    foreach (DataRow dr in _dTable.Rows)
                                    {
                                        if (dr["TABLE_NAME"].ToString().Equals(table.TableName, StringComparison.OrdinalIgnoreCase))
                                        {
                                            ExistingTable       = true;
                                            break;
                                        }
                                    }

                                        if (!ExistingTable)
                                        {
                                            {
                                                // RunningCount tells the column loop when it has
                                                // reached the last column; _DoesIdExist records
                                                // whether any column is an identity.
                                                short           RunningCount = 0;
                                                bool            _DoesIdExist = false;
                                                // Example: a table dbo.T whose only column is Id,
                                                // int, not nullable, identity with range 1 and
                                                // primary key, yields "Create Table dbo.[T] ([Id]
                                                // int Not Null IDENTITY(1,1) Not For Replication
                                                // PRIMARY KEY CLUSTERED ) ON [PRIMARY];".
                                                _InsertColumnAsText = _InsertColumnAsText
                                                                           + "Create Table " + table.TableDomain + @".[" + table.TableName + @"] (";
                                                foreach (ColumnAttributes clm in table.Column)
                                                {
                                                    // The flag only ever goes from false to true, so one
                                                    // identity column anywhere makes it true for the CSV
                                                    // import.
                                                    if (clm.kAttributes.IsIdentity == true)
                                                        _DoesIdExist             = clm.kAttributes.IsIdentity;

                                                    RunningCount++;
                                                    // Char types get a length, or Max when TypeLength is
                                                    // -1; a default is written only when it contains
                                                    // "getdate"; every column but the last ends with a
                                                    // comma, and the last closes the statement.
                                                    _InsertColumnAsText = _InsertColumnAsText
                                                                           + "[" + clm.ColumnName + "] " + clm.cType.TypeName + 
                                                                            (clm.cType.TypeName.ToLower().Contains("char") ? "(" + ((clm.cType.TypeLength != -1) ? clm.cType.TypeLength.ToString() : "Max") + ") " : string.Empty)
                                                                                + ((clm.cType.IsNullable ? " Null" : " Not Null")
                                                                                + ((clm.kAttributes.IsIdentity == true) ? " IDENTITY(" + clm.kAttributes.IdentityRange + ",1) Not For Replication" : string.Empty))
                                                                                    + (((!string.IsNullOrEmpty(clm.cType.DefaultValue)) && (clm.cType.DefaultValue.Contains("getdate"))) ? " DEFAULT " + clm.cType.DefaultValue : string.Empty)
                                                                        + ((clm.kAttributes.IsPrimary) ? " PRIMARY KEY CLUSTERED" : string.Empty)
                                                    + ((RunningCount < table.Column.Count()) ? "," : @" ) ON [PRIMARY];" + Environment.NewLine);
                                                }

                                                // The complete CREATE TABLE is sent as one batch,
                                                // and the buffer is emptied so the next table starts
                                                // clean.
                                                _InsertColumnAsText         += Environment.NewLine;
                                                MessageText                 = "Table-Constraint: " + table.TableName + " --> wird neu angelegt." + Environment.NewLine;
                                                _SQLWRiter.SQLWrite(_InsertColumnAsText);
                                                _InsertColumnAsText         = string.Empty;

                                                // Import is considered only when Contents holds
                                                // something other than "[]".
                                                if (((table.Contents != null) && (!string.IsNullOrEmpty(table.Contents))) && (!table.Contents.Equals(@"[]")))
                                                {
                                                    // CSV data is loaded only when GetScriptUse returns
                                                    // false for this source database, schema and table.
                                                    if (!_DataStructure.GetScriptUse(CommonData.CurrentSourceBaseInWork, table.TableDomain, table.TableName))
                                                    {
                                                        // Any content containing "[" qualifies, which
                                                        // already includes "[*]".
                                                        if ((table.Contents.Contains("[*]")) || ((table.Contents.Contains("["))))
                                                        { 
                                                            DataFromCSV         ImportCSV = new DataFromCSV();
                                                            // Rows are imported only into tables created in this
                                                            // run; existing tables never get CSV data here.
                                                            ImportCSV.ReadCsvProTable(db.DataBaseName, table, _DoesIdExist);
                                                            ImportCSV           = null;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        { 
                                            // For an existing table each described column is
                                            // either added, compared and altered, or left alone.
                                            foreach (ColumnAttributes clm in table.Column)
                                            {
                                                bool            ExistingColum                       = false;
                                                
                                                foreach (DataRow dr in _dTable.Rows)
                                                {
                                                    // A column exists when table and column name both
                                                    // match a snapshot row, case ignored.
                                                    if (dr["TABLE_NAME"].ToString().Equals(table.TableName, StringComparison.OrdinalIgnoreCase)
                                                        && dr["COLUMN_NAME"].ToString().Equals(clm.ColumnName, StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        ExistingColum               = true;
                                                        break;
                                                    }
                                                }

                                                if (!ExistingColum)  
                                                {
                                                    // A missing primary key column is not added to an
                                                    // existing table.
                                                    if (!clm.kAttributes.IsPrimary)
                                                    { 
                                                        // Example with TableDomain dbo: nullable
                                                        // nvarchar(50) Note in Orders gives "ALTER TABLE
                                                        // dbo.Orders ADD [Note] nvarchar(50) Null;"; a
                                                        // non-nullable datetime Created gives "ADD [Created]
                                                        // datetime CONSTRAINT [DF_Orders_Created] DEFAULT
                                                        // (Sysdatetime());"; another non-nullable type gets
                                                        // Not Null plus its DefaultValue when one is set.
                                                        _InsertColumnAsText = @"ALTER TABLE " + table.TableDomain + @"." + table.TableName + @" ADD [" + clm.ColumnName + "] " + clm.cType.TypeName +
                                                                (clm.cType.TypeName.ToLower().Contains("char") ? @"(" + ((clm.cType.TypeLength == -1) ? "max" : clm.cType.TypeLength.ToString()) + @")" : string.Empty) +
                                                            (clm.cType.IsNullable ? @" Null" : (clm.cType.TypeName.ToLower().Contains("date") ? @" CONSTRAINT [DF_" + table.TableName + "_" + clm.ColumnName + @"] DEFAULT (Sysdatetime())"
                                                                : (!string.IsNullOrEmpty(clm.cType.DefaultValue) ? @" Not Null CONSTRAINT [DF_" + table.TableName + "_" + clm.ColumnName + @"] DEFAULT " + clm.cType.DefaultValue : @" Not Null"))) +
                                                        @";" + Environment.NewLine;
                                                        MessageText                 = "Constraint " + clm.ColumnName + " wird zur Tabelle: " + table.TableName + " hinzugefgt." + Environment.NewLine;
                                                        _SQLWRiter.SQLWrite(_InsertColumnAsText);
                                                        _InsertColumnAsText         = string.Empty;

                                                        // For "getdate" defaults DataBaseData builds a
                                                        // follow-up statement, which is sent only when
                                                        // non-empty.
                                                        if ((!string.IsNullOrEmpty(clm.cType.DefaultValue)) && (clm.cType.DefaultValue.Contains("getdate")))
                                                        {
                                                            string          _alter      = _DataBaseData.ChangeDefaultValue(table.TableDomain, table.TableName, clm.ColumnName);
                                                            
                                                            if (!string.IsNullOrEmpty(_alter))
                                                            {
                                                                MessageText         = "Constraint-Constraint fr: " + clm.ColumnName + " --> Tabelle: " + table.TableName + " wurde gendert." + Environment.NewLine;
                                                                _SQLWRiter.SQLWrite(_alter);
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    DataRow         _DataRow;
                                                    bool            DataFormatDifferent = false;
                                                    
                                                    foreach (DataRow dr in _dTable.Rows)
                                                    {
                                                        if (dr["TABLE_NAME"].ToString().Equals(table.TableName, StringComparison.OrdinalIgnoreCase)
                                                        && dr["COLUMN_NAME"].ToString().Equals(clm.ColumnName, StringComparison.OrdinalIgnoreCase))
                                                        {
                                                            _DataRow    = dr;
                                                            // A column differs when its type name differs (case
                                                            // ignored), when a char type's length differs with
                                                            // an empty maximum length read as "-1", or when
                                                            // nullability differs from IS_NULLABLE = "YES";
                                                            // example: model nvarchar 100 against a stored
                                                            // length of 50 differs.
                                                            if( !((clm.cType.TypeName.Equals(_DataRow["DATA_TYPE"].ToString(), StringComparison.OrdinalIgnoreCase))
                                                                && (!clm.cType.TypeName.ToLower().Contains("char") || clm.cType.TypeLength.ToString() == (string.IsNullOrEmpty(_DataRow["character_maximum_length"].ToString()) ? @"-1" : (_DataRow["character_maximum_length"].ToString())))
                                                                    && (clm.cType.IsNullable == _DataRow["IS_NULLABLE"].ToString().Equals("YES", StringComparison.OrdinalIgnoreCase))))
                                                            { 
                                                                DataFormatDifferent     = true;
                                                                break;
                                                            }
                                                        }
                                                    }

                                                    if (DataFormatDifferent)
                                                    {
                                                        // Primary key columns are never altered, even when
                                                        // their format differs.
                                                        if (!clm.kAttributes.IsPrimary)
                                                        { 
                                                            // ALTER COLUMN changes only type, length and
                                                            // nullability; a "getdate" default is handled by the
                                                            // statement built below.
                                                            _InsertColumnAsText = @"ALTER TABLE " + table.TableDomain + @"." + table.TableName + @" ALTER COLUMN [" + clm.ColumnName + "] " + clm.cType.TypeName +
                                                                (clm.cType.TypeName.ToLower().Contains("char") ? @"(" + ((clm.cType.TypeLength == -1) ? "max" : clm.cType.TypeLength.ToString()) + @")" : string.Empty) +
                                                                    (clm.cType.IsNullable ? " Null" : @" Not Null") + @";" + Environment.NewLine;
                                                            MessageText = "Column-Format von: " + clm.ColumnName + " -> Tabelle: " + table.TableName + " wird gendert." + Environment.NewLine;
                                                            _SQLWRiter.SQLWrite(_InsertColumnAsText);
                                                            _InsertColumnAsText     = string.Empty;

                                                            if ((!string.IsNullOrEmpty(clm.cType.DefaultValue)) && (clm.cType.DefaultValue.Contains("getdate")))
                                                            {
                                                                string      _alter = _DataBaseData.ChangeDefaultValue(table.TableDomain, table.TableName, clm.ColumnName);
                                                                
                                                                if (!string.IsNullOrEmpty(_alter))
                                                                {
                                                                    MessageText     = "Default-Constraint fr: " + clm.ColumnName + " --> Tabelle: " + table.TableName + " wurde gendert." + Environment.NewLine;
                                                                    _SQLWRiter.SQLWrite(_alter);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // Existing indices of the table are dropped first, so
                                            // CreateIndices works on a table without its previous
                                            // indices.
                                            if ((table.Indices != null) && (table.Indices.Count > 0))
                                            {
                                                _DataBaseData.DropTableIndices(table.TableDomain, table.TableName);

                                                foreach (IndexAttributes ia in table.Indices)
                                                {
                                                    if (ia.IndexColumn != null)
                                                    {
                                                        foreach (Idx i in ia.IndexColumn)
                                                            _DataBaseData.CreateIndices(db, table);
                                                    }
                                                }
                                            }
                                        
                                            // A non-null trigger list, even an empty one, makes
                                            // the structure reader process triggers for this
                                            // table; tables created in this run skip both indices
                                            // and triggers.
                                            if (db.Trigger != null)
                                            { 
                                                _DataStructure.GetTriggerData(db, table);
                                                MessageText        = "Tabelle wurde modifiziert." + Environment.NewLine;
                                            }
                                        }
                                }

                                // Post-update scripts run after all tables of the database have
                                // been created or altered.
                                _DataBaseData.RunScript(db, ScriptUse.PostUpdate);
                            }

                            if (db.Procedures != null)
                            {
                                // Called without arguments, so the structure reader works from the
                                // current source and target in CommonData.
                                _DataStructure.GetFunctionData();
                                MessageText     = "*** The Functions were modified !" + Environment.NewLine;
                            }

                            if ((db.FKeys != null) && (db.FKeys.Count > 0))
                            {
                                // All foreign keys of the database are dropped before they are
                                // rebuilt, so constraints are only recreated from the description
                                // when it has any.
                                _DataBaseData.DropAllForiegnKeysOfBase();
                                _DataStructure.GetForeignKeyData();
                                MessageText             = "*** The Foreign Keys were modified !" + Environment.NewLine;
                            }

                            // User scripts run for a fixed login with a constant password and for
                            // the running user, after the schema work.
                            _DataBaseData.CreateUserScript(CommonData.CurrentTargetBaseInWork, "PUVelvito", CommonData.cUnclasifiedNoPwdUpdate);
                            _DataBaseData.CreateUserScript(CommonData.CurrentTargetBaseInWork, CommonData.UserName, CommonData.UserPwd);
                            MessageText                 = "DB-Users/-Login: Update-User " + CommonData.UserName + " wurde neu angelegt !!" + Environment.NewLine;
                            
                            // Registry changes from the database description are applied only when
                            // DoRegEntries is set.
                            if (CommonData.DoRegEntries)
                            { 
                                RegistryManagement      xReg = new RegistryManagement();
                                xReg.ManageRegistry(db.Reg);
                                MessageText             = "Registry wurde angepaát !" + Environment.NewLine;
                                xReg                    = null;
                            }

                            // Both messages below raise PropertyChanged, so a listener receives
                            // the version line and then the summary line even though only the
                            // second remains.
                            _DataBaseData.SetVersionNumber(CommonData.CurrentTargetBaseInWork);
                            MessageText                 = "*** Datenbank Version " + CommonData.SourceDataBases.Where(x => x.DatabaseNameFromXML.Equals(db.DataBaseName, StringComparison.OrdinalIgnoreCase)).Select(x => x.DatabaseVersionFromXML).FirstOrDefault();
                            MessageText                 = $"*** Die Velvito-Datenbank {CommonData.CurrentTargetBaseInWork} wurde modifiziert !!" + Environment.NewLine; 
                        }
                        else
                        {
                            // A missing target goes to the creation path and still gets its
                            // version number; clearing LineAsText raises both notifications when
                            // it held text.
                            SetDataBaseCreationString(db);
                            _DataBaseData.SetVersionNumber(CommonData.CurrentTargetBaseInWork);
                            LineAsText                  = string.Empty;
                        }
                    }
                }
                
                // Reached whether or not any database was processed, as long as a structure was
                // loaded.
                MessageText                     = "+++++++++++++++++++++++++++++++++++++++++++++++++ Finish ++++++++++++++++++++++++++++++++++++++++++++++++++" + Environment.NewLine + Environment.NewLine;
                // Listeners can treat "1" as completion of the run.
                Finish                          = "1";

                // Dropped so the next BaseCompare builds a new DataBaseData.
                _DataBaseData                   = null;
                _RuntimeMonitor.Stop();
                TimeSpan                ts      = new TimeSpan();
                ts                              = _RuntimeMonitor.Elapsed;
                // Example: 1 h 2 min 3.456 s elapsed gives Hours 1, Minutes 2, Seconds 3 and 456 /
                // 10 = 45, so the text reads "1hrs 2min 3sec. 45 ms".
                string                  _RunStop = $"{ts.Hours.ToString()}hrs {ts.Minutes.ToString()}min {ts.Seconds.ToString()}sec. {(ts.Milliseconds/10).ToString()} ms";
                // Appends to the finish line, so the last notification carries both the banner and
                // the run time.
                MessageText                     = MessageText + "Verarbeitungszeit: " + _RunStop + Environment.NewLine;
                // Marks the end of the run for code that checks CommonData.IsRunning.
                CommonData.IsRunning            = false;
            }
        }
        /////***************************************************************************************************
        /////***************************************************************************************************
        //**********                             C o n s t r u c t o r                           ***********
        /////***************************************************************************************************
        /////***************************************************************************************************
        public BaseUpdating()
        {
        }
    }
}
