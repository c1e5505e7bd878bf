/*
 * Creates and maintains a SQL Server database by building T-SQL text and sending it to the server.
 * Reads go through DataTableDispatcher, which uses the shared CommonData.Connexion. Writes go
 * through one SQLWriting instance that the first method needing it creates and later methods
 * reuse. DataBaseCreationString drives the main path: it creates the database named by
 * CommonData.CurrentTargetBaseInWork, then each valid table with its schema, indices and optional
 * CSV data, then triggers, functions, foreign keys, post-install scripts, users, registry entries
 * and a version property. Progress and caught errors go to MessageText and LineAsText, whose
 * change notifications let a bound view follow the work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace BaseUpdateLib
{
    /// <summary>
    /// Many methods catch exceptions and put the message in MessageText instead of throwing. The
    /// creation path does not: a failed write in DataBaseCreationString, CreateNewTable,
    /// CreateIndices or DropTableIndices reaches the caller.
    /// </summary>
    public sealed class DataBaseData : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Created lazily by whichever method first needs to write, then shared by all later
        /// writes.
        /// </summary>
        private SQLWriting _SQLW;
        private string _messageText;
        private string _lineAsTest;
        /// <summary>
        /// CSV reader, created on demand by CreateNewTable or RunScript. Its PropertyChanged is
        /// relayed through Obj_PropertyChanged.
        /// </summary>
        private DataFromCSV _Csvd;
        private List<Thread> _threads;
        private string _targetTable;

        /// <summary>
        /// Starts with an empty handler, so raising the event works with no subscribers.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// The name passed must match the property name exactly, or a binding on that property is
        /// not refreshed.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #region property bindings
        /// <summary>
        /// Setter raises PropertyChanged only when the text differs. Setting the same message twice
        /// in a row notifies once.
        /// </summary>
        public string MessageText
        {
            get { return _messageText; }
            set
            {
                if (_messageText != value)
                {
                    _messageText = value;
                    NotifyPropertyChanged("MessageText");
                }
            }
        }

        /// <summary>
        /// Backed by _lineAsTest. It mirrors the CSV reader's current line via Obj_PropertyChanged.
        /// </summary>
        public string LineAsText
        {
            get { return _lineAsTest; }
            set
            {
                if (_lineAsTest != value)
                {
                    _lineAsTest = value;
                    NotifyPropertyChanged("LineAsText");
                }
            }
        }
        #endregion

        #region database operations

        /// <summary>
        /// Never returns null. When the shared connection is not open, or the query raises a
        /// SqlException, the result is an empty table, and for an exception the message goes to
        /// MessageText. Other exception types propagate. The method does not open the connection,
        /// so callers depend on it already being open.
        /// </summary>
        private DataTable DataTableDispatcher(string sql, params SqlParameter[] parameters)
        {
            DataTable dt = new DataTable();
            try
            {
                if (CommonData.Connexion.State != ConnectionState.Open)
                    return dt;

                // The connection is already open, so Fill leaves it open after reading.
                SqlDataAdapter sda = new SqlDataAdapter(sql, CommonData.Connexion);
                // Parameters bind by name to the @ placeholders in sql. Calls with no parameters
                // pass an empty array.
                sda.SelectCommand.Parameters.AddRange(parameters);
                sda.Fill(dt);
                sda.Dispose();
                return dt;
            }
            catch (SqlException Ex)
            {
                MessageText = Ex.Message;
            }
            return dt;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a T-SQL '...' literal: O'Neil becomes
        /// O''Neil. Null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Doubles closing brackets so the value can sit inside [...]: a]b becomes a]]b. Null stays
        /// null.
        /// </summary>
        private static string SqlIdentifier(string value)
        {
            return value == null ? null : value.Replace("]", "]]");
        }

        #endregion

        #region NT Part

        /// <summary>
        /// Names the backup file as the database name plus a yyyyMMdd_HHmmss timestamp, so backups
        /// taken in different seconds get different names. Only the bare file name reaches BACKUP
        /// DATABASE, which SQL Server resolves against its default backup location. The folder from
        /// MSSQLinstalledDataFolder is therefore dropped again by GetFileName.
        /// </summary>
        private void BackupDatabase(string DatabaseName)
        {
            try
            {
                string strBackupFile = Path.Combine(MSSQLinstalledDataFolder(), DatabaseName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".bak");
                MessageText = "Backup of " + Path.GetFileName(strBackupFile) + " started";
                // WITH INIT overwrites any backup sets already in that file. STATS = 10 has the
                // server report progress every ten percent.
                string strBackup = "use [" + SqlIdentifier(DatabaseName) + "] BACKUP DATABASE [" + SqlIdentifier(DatabaseName) + "] TO DISK = N'" +
                                   SqlText(Path.GetFileName(strBackupFile)) + "' WITH INIT, STATS = 10";
                if (_SQLW == null) _SQLW = new SQLWriting();
                _SQLW.SQLWrite(strBackup);
            }
            catch (Exception Ex)
            {
                MessageText = Ex.Message;
            }
        }

        /// <summary>
        /// Looks up the version for the given database in CommonData.SourceDataBases. If no entry
        /// matches, dataversion stays empty and an empty version is written.
        /// </summary>
        public void SetVersionNumber(string DataBaseName)
        {
            string dataversion = string.Empty;
            string sDBname = string.Empty;
            try
            {
                sDBname = DataBaseName;
                foreach (DataBaseNamesStruct dbns in CommonData.SourceDataBases)
                {
                    // Matching is case-insensitive on DatabaseNameNew, and the break keeps the
                    // first match.
                    if (dbns.DatabaseNameNew.Equals(DataBaseName, StringComparison.OrdinalIgnoreCase))
                    {
                        dataversion = dbns.DatabaseVersionFromXML;
                        break;
                    }
                }
                // The add call covers a database without the DbVersion extended property, and the
                // update call covers one that already has it. Only the database name is escaped
                // here.
                string sqlVer = "use [" + SqlIdentifier(sDBname) + "];exec sp_addextendedproperty @name = N'DbVersion', @value = N'" + dataversion +
                                "';exec sp_updateextendedproperty @name = N'DbVersion', @value = N'" + dataversion + "';";
                if (_SQLW == null) _SQLW = new SQLWriting();
                _SQLW.SQLWrite(sqlVer);

            }
            catch (Exception Ex)
            {
                MessageText = Ex.Message;
            }
        }

        /// <summary>
        /// Builds and runs a batch that does the following in order: creates the server login if it
        /// is missing; drops any database user with that name or that login's id; adds the login to
        /// sysadmin; grants database access with db_owner; sets the default database; enables the
        /// login; turns off the password policy; resets the password. The script text is returned
        /// whether or not execution succeeded.
        /// </summary>
        public string CreateUserScript(string DataBaseName, string UserName, string Pwd)
        {
            // ------------------------------------------------------------------------
            // create a user on SQL Server and enable it.
            string strUser = string.Empty;
            // Quoted values go through SqlText and bracketed names through SqlIdentifier, since
            // each context needs a different character doubled.
            string sUser = SqlText(UserName);
            string sPwd = SqlText(Pwd);
            string sDataBaseId = SqlIdentifier(DataBaseName);
            string sUserId = SqlIdentifier(UserName);
            strUser =
        "use [" + sDataBaseId + "]\r\n" +
        "if not exists (select loginname from master.dbo.syslogins where name = '" + sUser + "')\r\n" +
        "begin\r\n" +
        "    declare @logindb nvarchar(132), @loginlang nvarchar(132) select @logindb = N'master', @loginlang = N'us_english'\r\n" +
        "    if @logindb is null or not exists (select * from master.dbo.sysdatabases where name = @logindb)\r\n" +
        "        select @logindb = N'master'\r\n" +
        "    if @loginlang is null or (not exists (select * from master.dbo.syslanguages where name = @loginlang) and @loginlang <> N'us_english')\r\n" +
        "        select @loginlang = @@language\r\n" +
        "    exec sp_addlogin N'" + sUser + "', '" + sPwd + "', @logindb, @loginlang\r\n" +
        "end\r\n" +

        "if exists (select * from dbo.sysusers where name = N'" + sUser + "' or uid = " +
        "(select suid from master.dbo.syslogins where name = N'" + sUser + "'))\r\n" +
        "    BEGIN\r\n" +
        "       use [" + sDataBaseId + "]\r\n" +
        "        exec sp_dropuser N'" + sUser + "'\r\n" +
        "        print 'DROPPED USER'\r\n" +
        "    END\r\n" +
        "print 'ADD USER'\r\n" +
        "    BEGIN\r\n" +
        "        exec sp_addsrvrolemember '" + sUser + "', 'sysadmin'\r\n" +
        "    END\r\n" +
        "begin\r\n" +
        "    exec sp_grantdbaccess N'" + sUser + "'\r\n" +
        "    exec sp_addrolemember N'db_owner', N'" + sUser + "'\r\n" +
        "exec sp_defaultdb N'" + sUser + "', N'" + SqlText(DataBaseName) + "'\r\n" +
        "print N'USER INFO'\r\n" +
        "    alter login [" + sUserId + "] enable\r\n" +
        "    alter login [" + sUserId + "] with check_policy = off\r\n" +
        "    alter login [" + sUserId + "] with password = N'" + sPwd + "' old_password = N'" + sPwd + "'\r\n" +
        "print N'PASSWORD INFO'" +

        "end\r\n";
            // Any failure is swallowed without a message. DataBaseCreationString calls this twice
            // and ignores the returned text.
            try
            {
                if (_SQLW == null) _SQLW = new SQLWriting();
                _SQLW.SQLWrite(strUser);
            }
            catch
            {
                // dont do a fucking msg here. 
            }
            return strUser;
        }

        #endregion

        #region DB part
        /// <summary>
        /// The IF/ELSE wraps CREATE SCHEMA in exec(...) because CREATE SCHEMA must be the only
        /// statement in its batch. The server prints Exists or scheme created. Works in
        /// CommonData.CurrentTargetBaseInWork.
        /// </summary>
        public void CreateSchemaUnlessExist(string SchemeName)
        {
            string strCreateSchema = "use [" + CommonData.CurrentTargetBaseInWork + "] IF EXISTS (SELECT schema_name " +
                                     "FROM information_schema.schemata WHERE schema_name = '" + SchemeName + "') " +
                                     "PRINT 'Exists' ELSE exec('CREATE SCHEMA " + SchemeName + " AUTHORIZATION [dbo]') print 'scheme created'";
            try
            {
                if (_SQLW == null) _SQLW = new SQLWriting();
                _SQLW.SQLWrite(strCreateSchema);
            }
            catch (Exception Ex)
            {
                MessageText = Ex.Message;
            }
        }

        /// <summary>
        /// Finds the newest non-log backup of the database, by highest backup_set_id, and turns its
        /// folder into a sibling Data folder. Example: D:\Sql\MSSQL\Backup\Shop.bak gives directory
        /// D:\Sql\MSSQL\Backup. Cutting at the last "Backup" leaves D:\Sql\MSSQL\, and combining
        /// gives D:\Sql\MSSQL\Data. Returns empty when no backup row exists.
        /// </summary>
        public string GetBackupFilePath(string DataBaseName)
        {
            string strBackupFilePath = string.Empty;
            string sqlbfp = string.Empty;
            DataTable dt = new DataTable();
            sqlbfp =
            "select distinct physical_device_name,backup_set_id, database_name " +
            "from msdb.dbo.backupmediafamily t1 join msdb.dbo.backupset t2 on t2.media_set_id = t1.media_set_id " +
            "where physical_device_name not like '%_log.bak' and database_name = @DataBaseName order by backup_set_id desc";
            try
            {
                // Null becomes an empty string because a SqlParameter whose Value is null counts
                // as not supplied.
                dt = DataTableDispatcher(sqlbfp, new SqlParameter("@DataBaseName", DataBaseName ?? string.Empty));
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The first row in query order is the newest backup, because of the descending
                    // sort.
                    DataRow dr = dt.Select().First();
                    strBackupFilePath = Path.GetDirectoryName(dr["physical_device_name"].ToString());
                    // If the folder contains no "Backup", LastIndexOf gives -1 and Remove throws.
                    // The catch then leaves the bare directory, without Data, as the result.
                    strBackupFilePath = Path.Combine(strBackupFilePath.Remove(strBackupFilePath.LastIndexOf("Backup",
                        StringComparison.OrdinalIgnoreCase)), "Data");
                }
            }
            catch (Exception Ex)
            {
                MessageText = Ex.Message;
            }

            return strBackupFilePath;
        }

        /// <summary>
        /// Reads the server service's ImagePath value through xp_instance_regread and returns the
        /// directory part of it. The result is empty when no row comes back.
        /// </summary>
        private string MSSQLinstalledDataFolder()
        {

            string strMSSQLDataFolder = string.Empty;
            DataTable dt = new DataTable();
            string sqlmssqldatafolderpath = @"EXECUTE [master].dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'SYSTEM\CurrentControlSet\Services\MSSQLSERVER', N'ImagePath'";
            try
            {
                dt = DataTableDispatcher(sqlmssqldatafolderpath);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The registry read returns a Value column. If several rows arrive, the last
                    // one wins.
                    foreach (DataRow dr in dt.Rows)
                        strMSSQLDataFolder = dr["Value"].ToString();
                    strMSSQLDataFolder = Path.GetDirectoryName(strMSSQLDataFolder);
                }
            }
            catch (Exception Ex)
            {
                MessageText = Ex.Message;
            }
            return strMSSQLDataFolder;
        }

        /// <summary>
        /// Returns one row per index column of the named object in the target database. Schema and
        /// name are placed in the literals as given.
        /// </summary>
        private DataTable GetDatabaseIndexes(string sScheme, string sIndex)
        {
            string sqlgdi = string.Empty;
            DataTable dt = new DataTable();
            sqlgdi = "use [" + CommonData.CurrentTargetBaseInWork + "] SELECT * FROM sys.indexes i, sys.index_columns ic " +
                    "WHERE i.object_id = ic.object_id and i.index_id = ic.index_id and OBJECT_SCHEMA_NAME(ic.object_id) = " +
                    "'" + sScheme + "'" + " and object_name(ic.object_id) = " + "'" + sIndex + "'";
            try
            {
                dt = DataTableDispatcher(sqlgdi);
            }
            catch (Exception Ex)
            {
                MessageText = Ex.Message;
            }
            return dt;
        }

        /// <summary>
        /// Lists indexes of one table, excluding the heap entry (index_id 0), primary keys and
        /// unique constraints. Those belong to constraints and cannot be removed with DROP INDEX.
        /// The table_name column actually holds db_name(), the database name. DropTableIndices uses
        /// it as the first part of a three-part name.
        /// </summary>
        private DataTable GetTableIndexes(string SchemeName, string TableName)
{
    string sqlGetIndexes = string.Empty;
    DataTable dt = new DataTable();sqlGetIndexes = "use [" + CommonData.CurrentTargetBaseInWork + "]" +
                " select i.name as index_name, db_name() as table_name from sys.indexes i where i.index_id > 0 and i.is_primary_key = 0" +
                " and i.is_unique_constraint = 0 and OBJECT_SCHEMA_NAME(i.object_id) = '" + SchemeName +
                "' and object_name(i.object_id) = '" + TableName + "'";
    try
    {
        dt = DataTableDispatcher(sqlGetIndexes);
    }
    catch (Exception Ex)
    {
        MessageText = Ex.Message;
    }
    return dt;
}

/// <summary>
/// The query generates one statement per foreign key of the target database, and each statement is
/// executed separately. The doubled quotes inside the select become single quotes in the generated
/// text. Each statement drops its constraint only if some key still references that table.
/// </summary>
public void DeleteAllForeignKeys()
{
    DataTable dtfos = new DataTable();
    string strForeignKeyDrop = "use [" + CommonData.CurrentTargetBaseInWork +
                "] select 'if exists(SELECT * FROM sys.foreign_keys where referenced_object_id = object_id" +
                "(N''['+object_schema_name(referenced_object_id)+'].['+object_name(referenced_object_id)+']'')) alter table " +
                "['+object_schema_name(parent_object_id)+'].['+object_name(parent_object_id)+'] drop constraint ['+name+']' from" +
                " sys.foreign_keys order by referenced_object_id";
    try
    {
        dtfos = DataTableDispatcher(strForeignKeyDrop);
        if (dtfos != null && dtfos.Rows.Count > 0)
        {
            if (_SQLW == null) _SQLW = new SQLWriting();
            foreach (DataRow dr in dtfos.Rows)
            {
                // The generated statement is the only column of each row.
                string sDkey = dr[0].ToString();
                _SQLW.SQLWrite(sDkey);
            }
        }
    }
    catch (Exception Ex)
    {
        MessageText = Ex.Message;
    }
}

private void DeleteIndex(string cx /*index*/, string cs /*schema name*/)
{
    string s = string.Empty;
    s = "DROP INDEX [" + cs + "].[" + cx + "]";
}

/// <summary>
/// Sends ALTER TABLE ? NOCHECK CONSTRAINT ALL through sp_MSforeachtable for every table in the
/// target database. This disables checking of foreign key and check constraints without removing
/// them. Any failure is ignored.
/// </summary>
public void DropAllForiegnKeysOfBase()
{

    string strDropForeign = "use [" + CommonData.CurrentTargetBaseInWork + "] exec sys.sp_MSforeachtable 'ALTER TABLE ? NOCHECK CONSTRAINT ALL'";
    try
    {
        if (_SQLW == null) _SQLW = new SQLWriting();
        _SQLW.SQLWrite(strDropForeign);
    }
    catch
    {
    }
}

        /// <summary>
        /// Builds one CREATE TABLE from the column list, in column order. Example: Id int identity
        /// with IdentityRange 1, then Name varchar length 50 nullable, and no primary column. This
        /// yields [Id] int NOT NULL IDENTITY(1,1),[Name] varchar(50) NULL, PRIMARY KEY ([Id]) WITH
        /// FILLFACTOR = 80); A char-type length of -1 becomes MAX. A default is emitted only when
        /// its text contains NULL.
        /// </summary>
        private void CreateNewTable(DataBase ds, dTables dTab)
{
    string strCTS = string.Empty;
    string strTabField = string.Empty;
    bool isIdentityFull = false;
    int Ctr = 0;
    // as you create the create table script get all of them in place with identity logic.
    CreateSchemaUnlessExist(dTab.TableDomain);
    isIdentityFull = dTab.Column.Exists(x => x.kAttributes.IsIdentity);
    bool hasPrimary = dTab.Column.Exists(x => x.kAttributes.IsPrimary);
    // The primary key uses the columns marked primary, or the identity columns when none is
    // marked. If neither exists, no PRIMARY KEY clause is added.
    List<string> pkCols = dTab.Column.Where(x => hasPrimary ? x.kAttributes.IsPrimary : x.kAttributes.IsIdentity)
        .Select(x => "[" + x.ColumnName + "]").ToList();
    foreach (ColumnAttributes cs in dTab.Column)
    {
        // Ctr reaching the column count marks the last column, which gets the key clause and the
        // closing ");" instead of a comma.
        Ctr++;
        // rproduces the table description
        strTabField = strTabField + "[" + cs.ColumnName + "]" + " " + cs.cType.TypeName + (cs.cType.TypeName.ToLower().Contains("char") ?
        "(" + (cs.cType.TypeLength != -1 ? cs.cType.TypeLength.ToString() : "MAX") + ")" : string.Empty) +
        (cs.cType.IsNullable ? " NULL" : " NOT NULL") +
        (cs.kAttributes.IsIdentity ? " IDENTITY(" + cs.kAttributes.IdentityRange + ",1)" : string.Empty) +
        (!string.IsNullOrEmpty(cs.cType.DefaultValue) && cs.cType.DefaultValue.Contains("NULL") ? " DEFAULT " +
            cs.cType.DefaultValue : string.Empty) +
        (Ctr < dTab.Column.Count() ? "," : (pkCols.Count > 0 ? ", PRIMARY KEY (" + string.Join(", ", pkCols) +
            ") WITH FILLFACTOR = 80" : string.Empty) + ");");
    }

    // The existence guard skips tables that are already present. The closing parenthesis comes
    // from the last column's text.
    strCTS = "if not exists (select * from sys.objects where object_id = object_id(N'[" + dTab.TableDomain + "].[" + dTab.TableName +
             "]') and OBJECTPROPERTY(object_id, N'IsUserTable') = 1) CREATE TABLE [" + dTab.TableDomain + "].[" + dTab.TableName +
             "] (" + strTabField + "\r\n";
    if (_SQLW == null) _SQLW = new SQLWriting();
    _SQLW.SQLWrite(strCTS);

    // Indices are created only after the table statement has run.
    CreateIndices(ds, dTab);

    // Data is loaded only when Contents carries SCRIPT::VALUE or SCRIPT::VASCV. When GetScriptUse
    // reports a script for this table, nothing is loaded here. Otherwise the CSV reader loads the
    // rows, and isIdentityFull tells it whether the table has an identity column.
    if (dTab.Contents != null && !string.IsNullOrEmpty(dTab.Contents) && dTab.Contents != "undefined")
    {
        if (dTab.Contents.Contains("SCRIPT::VALUE") || dTab.Contents.Contains("SCRIPT::VASCV"))
        {
            DataFromStructure dfs = new DataFromStructure();
            if (dfs.GetScriptUse(CommonData.CurrentSourceBaseInWork, dTab.TableDomain, dTab.TableName))
            {
                //no neeed for datageneration as it is instant with bc script
            }
            else
            {
                if (_Csvd == null)
                    _Csvd = new DataFromCSV();
                // The handler is added on each call to the shared reader. Repeated relays set
                // values that are already current, and the setters' change checks suppress extra
                // notifications.
                _Csvd.PropertyChanged += Obj_PropertyChanged;
                _Csvd.ReadCsvProTable(ds.DataBaseName, dTab, isIdentityFull);
            }
            dfs = null;
        }
    }
    MessageText = "Creating table ... " + dTab.TableName + " with contents > " + (dTab.Contents != null && (dTab.Contents.Contains("SCRIPT::VALUE") || dTab.Contents.Contains("SCRIPT::VASCV"))
        ? "YES" : string.Empty) + " DONE";
}

/// <summary>
/// Copies the CSV reader's LineAsText or MessageText into this object's property of the same kind,
/// matching names case-insensitively. An empty reader message is skipped, so the last status is not
/// blanked.
/// </summary>
private void Obj_PropertyChanged(object sender, PropertyChangedEventArgs e)
{
    if (e.PropertyName.ToLower().Contains("lineastext"))
    {
        LineAsText = _Csvd.LineAsText;
    }
    else if (e.PropertyName.ToLower().Contains("messagetext"))
    {
        if (!string.IsNullOrEmpty(_Csvd.MessageText))
            MessageText = _Csvd.MessageText;
    }
}

/// <summary>
/// Adds one "#" per completed statement as a progress marker. Each append changes MessageText and
/// so raises a notification.
/// </summary>
private void OnStatementCompleted(object sender, StatementCompletedEventArgs e)
{
    MessageText += "#";
}

/// <summary>
/// Starts the backup on a thread-pool task and returns at once. MessageText is therefore set from a
/// worker thread. The continuation runs whether or not the backup succeeded, since BackupDatabase
/// catches its own errors. It reads CurrentTargetBaseInWork at completion time, not at start.
/// </summary>
public void BackupThread()
{
    Task.Factory.StartNew(() => BackupDatabase(CommonData.CurrentTargetBaseInWork))
        .ContinueWith(x => MessageText = "Backup of database " + CommonData.CurrentTargetBaseInWork + " DONE");
}

/// <summary>
/// Returns one row per column of the given database from INFORMATION_SCHEMA.COLUMNS. The filter
/// leaves out sysdiagrams, names starting with dt, names containing (Selector, and the two named
/// tables. The table is empty when the connection is not open.
/// </summary>
public DataTable GetTableColumnInfo(string databaseName)
{
    DataTable dt = new DataTable();
    string sql = "use [" + databaseName +
                 "] select table_name,column_name, ordinal_position,character_maximum_length, " +
                 "IS_NULLABLE, DATA_TYPE, column_default, table_schema  from INFORMATION_SCHEMA.COLUMNS " +
                 "where TABLE_NAME <> 'sysdiagrams' and TABLE_NAME not like 'dt%' and TABLE_NAME not like '%(Selector%' and TABLE_NAME <> 'X_ASS_XPL_XPART' and TABLE_NAME <> 'X_ASS_XPL_XPART_BG'";
    dt = DataTableDispatcher(sql);
    return dt;
}

        /// <summary>
        /// Creates and fills the target database in a fixed order: database and options, tables,
        /// triggers, functions, foreign keys, post-install scripts, users, registry entries,
        /// version. SingleOrDefault on dAttributes gives 0 when there is no entry and throws when
        /// there is more than one.
        /// </summary>
        public void DataBaseCreationString(DataBase dbs)
        {
            string alterdb = "ALTER DATABASE [";
            string setoption = "] SET ";
            string compat = dbs.Compatibility;
            int DBInitSizeinKB = dbs.dAttributes.Select(x => x.InitialFileSizeKB).SingleOrDefault();
            int DBInitLogSizeinKB = dbs.dAttributes.Select(x => x.InitialLogSizeKB).SingleOrDefault();

            // Only CREATE DATABASE is guarded by IF NOT EXISTS; the ALTER statements run every
            // time. MODIFY FILE uses the database name as the logical file name, which is the name
            // SQL Server gives the data file when CREATE DATABASE lists no files.
            string strCREATE = "IF NOT EXISTS (SELECT name FROM sys.databases WHERE name = N'" + CommonData.CurrentTargetBaseInWork +
                               "') CREATE DATABASE [" + CommonData.CurrentTargetBaseInWork +
                               "] COLLATE SQL_Latin1_General_CP1_CI_AS\r\nexec('alter database [" + CommonData.CurrentTargetBaseInWork +
                               "] set recovery simple')\r\nexec('alter database [" + CommonData.CurrentTargetBaseInWork +
                               "] set page_verify checksum')\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + "] MODIFY FILE (NAME = N'" + CommonData.CurrentTargetBaseInWork +
                               "', FILEGROWTH = 10%)\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "COMPATIBILITY_LEVEL = " + compat + "\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "ANSI_NULL_DEFAULT OFF\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "ANSI_NULLS OFF\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "ANSI_PADDING OFF\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "ANSI_WARNINGS OFF\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "ARITHABORT OFF\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "AUTO_CLOSE OFF\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "AUTO_CREATE_STATISTICS ON\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "AUTO_SHRINK OFF\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "AUTO_UPDATE_STATISTICS ON\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "CURSOR_CLOSE_ON_COMMIT OFF\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "CURSOR_DEFAULT GLOBAL\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "CONCAT_NULL_YIELDS_NULL OFF\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "NUMERIC_ROUNDABORT OFF\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "QUOTED_IDENTIFIER OFF\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "RECURSIVE_TRIGGERS OFF\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "DISABLE_BROKER\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "AUTO_UPDATE_STATISTICS_ASYNC OFF\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "DATE_CORRELATION_OPTIMIZATION OFF\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "TRUSTWORTHY OFF\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "ALLOW_SNAPSHOT_ISOLATION OFF\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "PARAMETERIZATION SIMPLE\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "READ_COMMITTED_SNAPSHOT OFF\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "READ_WRITE\r\n" +
                               alterdb + CommonData.CurrentTargetBaseInWork + setoption + "MULTI_USER\r\nPRINT N'Database " +
                               CommonData.CurrentTargetBaseInWork + " created'";

            if (_SQLW == null) _SQLW = new SQLWriting();
            _SQLW.SQLWrite(strCREATE);
            // switch to new database to work with
            _SQLW.SQLWrite("use [" + CommonData.CurrentTargetBaseInWork + "]");
            // Only tables with a non-zero Valid are created, in list order.
            foreach (dTables dts in dbs.Table.Where(x => x.Valid != 0))
                CreateNewTable(dbs, dts);
            // Foreign keys are added only after every table exists, since a key needs its
            // referenced table.
            using (DataFromStructure dfs = new DataFromStructure())
            {
                MessageText = "Creating trigger data";
                dfs.GetTriggerData();
                MessageText = "Creating function data";
                dfs.GetFunctionData();
                MessageText = "Creating constraints";
                dfs.GetForeignKeyData();
            }
            RunScript(dbs, ScriptUse.PostInstall);
            // Two logins are set up on the new database: the common one from CommonData and the
            // current user's.
            CreateUserScript(CommonData.CurrentTargetBaseInWork, CommonData.cUnclasifiedNoUserCommon, CommonData.cUnclasifiedNoPwdCommon);
            CreateUserScript(CommonData.CurrentTargetBaseInWork, CommonData.UserName, CommonData.UserPwd);
            MessageText = "Created user " + CommonData.UserName + " DONE";
            // Registry entries are written only when the definition has them and
            // CommonData.DoRegEntries is set.
            if (dbs.Reg != null)
            {
                if (CommonData.DoRegEntries)
                {
                    RegistryManagement rm = new RegistryManagement();
                    MessageText = "Registry management";
                    rm.ManageRegistry(dbs.Reg);
                    rm = null;
                }
            }
            SetVersionNumber(CommonData.CurrentTargetBaseInWork);
            // If no entry matches the source base, the version is null and the message ends after
            // "for ".
            MessageText = "Get VersionNumber for " +
                          CommonData.DataBaseList.Where(x => x.DatabaseName.Equals(CommonData.CurrentSourceBaseInWork,
                              StringComparison.OrdinalIgnoreCase)).Select(x => x.DatabaseVersion).FirstOrDefault();
            MessageText = "Creation of Base " + CommonData.CurrentTargetBaseInWork + " is DONE";
        }

        /// <summary>
        /// Returns, without executing it, a script that drops each default constraint on the column
        /// and re-adds it with the same name and definition. Example: constraint DF_T_C with
        /// definition ((0)) gives a drop constraint DF_T_C line and then an add constraint [DF_T_C]
        /// default ((0)) for C line. The result is empty when the table or the default is missing,
        /// and null on any exception.
        /// </summary>
        public string ChangeDefaultValue(string TableScheme, string TableName, string ColumnName)
        {
            DataTable dt = new DataTable();
            string strSCRforcstring = string.Empty;
            string strIF = string.Empty;
            strIF = "if exists (select * from sys.objects where object_id = object_id(N'[" + TableScheme + "].[" + TableName + "]')) " +
                    "select dc.name as cdefault, dc.definition as [DEFAULT] from sys.default_constraints dc join sys.columns c " +
                    "on c.object_id = dc.parent_object_id and c.column_id = dc.parent_column_id where dc.parent_object_id = object_id(N'[" +
                    TableScheme + "].[" + TableName + "]') and c.name = '" + ColumnName + "'";
            try
            {
                dt = DataTableDispatcher(strIF);
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        strSCRforcstring = strSCRforcstring + " alter table [" + TableScheme + "].[" + TableName + "]" +
                                           " drop constraint " + dr["cdefault"].ToString() + Environment.NewLine;
                        strSCRforcstring = strSCRforcstring + " alter table [" + TableScheme + "].[" + TableName + "]" +
                                           " add constraint [" + dr["cdefault"].ToString() + "] default " + dr["DEFAULT"].ToString() + " for " + ColumnName +
                                           Environment.NewLine;
                    }
                }
                return strSCRforcstring;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Drops each index reported by GetTableIndexes, using a database.schema.table name. A
        /// failing drop is not caught and stops the loop.
        /// </summary>
        public void DropTableIndices(string TableScheme, string TableName)
        {
            DataTable dt = new DataTable();

            dt = GetTableIndexes(TableScheme, TableName);
            // the indices must be dropped
            if (dt != null && dt.Rows.Count > 0)
            {
                if (_SQLW == null) _SQLW = new SQLWriting();
                foreach (DataRow dr in dt.Rows)
                {
                    string strIF = string.Empty;

                    strIF = "drop index [" + dr["index_name"].ToString() + "] on [" +
                            dr["table_name"].ToString() + "].[" + TableScheme + "].[" + TableName + "]";
                    _SQLW.SQLWrite(strIF);
                }
            }
        }


        /// <summary>
        /// Collects the IndexColumn entries of every IndexAttributes into one entry per index name,
        /// then sends one create statement per name built by SQLstrings.Create.sqlIndex. Does
        /// nothing when the table has no indices.
        /// </summary>
        public void CreateIndices(DataBase dbs, dTables dTab)
        {
            if (dTab.Indices.Count > 0)
            {
                List<IdxListStruct> lstIdx = new List<IdxListStruct>();
                List<string> sIdxs = new List<string>();
                foreach (IndexAttributes idx in dTab.Indices)
                {
                    foreach (Idx idxname in idx.IndexColumn)
                        sIdxs.Add(idxname.IdxName);
                }
                // Distinct keeps one entry per index name, so a name spread over several
                // IndexAttributes still yields one statement.
                sIdxs = sIdxs.Select(w => w).Distinct().ToList();
                foreach (string idx in sIdxs.ToArray())
                    lstIdx.Add(new IdxListStruct { IdxName = idx, Columns = string.Empty });
                foreach (IndexAttributes idx in dTab.Indices)
                {
                    string sTemp = string.Empty;
                    foreach (Idx idxname in idx.IndexColumn)
                    {
                        // The current column text is read first, so ", " goes in only when this
                        // index already has a column.
                        sTemp = lstIdx.Where(x => x.IdxName.Equals(idxname.IdxName, StringComparison.OrdinalIgnoreCase))
                            .SingleOrDefault().Columns;
                        IdxListStruct idxEntry = lstIdx.Where(x => x.IdxName.Equals(idxname.IdxName, StringComparison.OrdinalIgnoreCase)).SingleOrDefault();
                        idxEntry.Columns = idxEntry.Columns + (string.IsNullOrEmpty(sTemp) ? string.Empty : ", ") + idxname.IdxColumn;
                    }
                }
                if (_SQLW == null) _SQLW = new SQLWriting();

                foreach (IdxListStruct ids in lstIdx)
                    _SQLW.SQLWrite(SQLstrings.Create.sqlIndex("[" + dTab.TableDomain + "]" + "." + "[" + dTab.TableName + "]", ids) + Environment.NewLine);

            }
        }


        /// <summary>
        /// Runs the scripts of the given purpose whose bodies come from the extracted Data.csv.
        /// Each data line is split by CsvSeparator into source database, script name and script
        /// body. A line runs only when the first field is the current source base and the second is
        /// the script name. A line with too few fields throws, and the catch ends the whole run
        /// with a message.
        /// </summary>
        public void RunScript(DataBase db, ScriptUse ScrUse)
        {
            try
            {
                // The list is built from Where, so it is never null and only the count check
                // matters.
                List<ZipListStructure> xstructs = new List<ZipListStructure>(CommonData.ExtractedList.Where(x => x.FileNameZipped.Equals("Data.csv", StringComparison.OrdinalIgnoreCase)));
                if (xstructs == null || xstructs.Count == 0)
                    return; // exit early
                if (_Csvd == null)
                    _Csvd = new DataFromCSV();
                if (_SQLW == null)
                    _SQLW = new SQLWriting();

                List<DMScripts> lstScr = new List<DMScripts>();
                lstScr = db.DMS;
                foreach (List<ScriptAttributes> lstscr in lstScr.Select(x => x.Script))
                {
                    IEnumerable<ScriptAttributes> ss = lstscr.Where(x => x.ScriptPurpose == ScrUse);
                    foreach (ScriptAttributes str in ss)
                    {
                        foreach (ZipListStructure structure in xstructs)
                        {
                            foreach (string sprz in structure.DataLines)
                            {
                                string[] spr = sprz.Split(CommonData.CsvSeparator);
                                if (spr[0].Equals(CommonData.CurrentSourceBaseInWork, StringComparison.OrdinalIgnoreCase) && ((spr[1].Equals(str.ScriptName, StringComparison.OrdinalIgnoreCase)) ||
                                                                                                                                      spr[1].Equals(str.ScriptName, StringComparison.OrdinalIgnoreCase)))
                                {
                                    // The body is converted by Helpers, and every SBASE is
                                    // replaced with TBASE before execution.
                                    string tobeExec = Helpers.ConvertScriptsForExecution(spr[2]).Replace("SBASE", "TBASE");
                                    if (!string.IsNullOrEmpty(spr[0]))
                                    {
                                        // Closes the shared connection before each write. Until
                                        // something reopens it, DataTableDispatcher returns only
                                        // empty tables.
                                        CommonData.Connexion?.Close();
                                        _SQLW.SQLWrite("USE [" + CommonData.CurrentTargetBaseInWork + "] " + tobeExec);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageText = "RunScript , see logs for details." + ex.Message;
            }

        }

        /// <summary>
        /// Returns "SQL Server" when the matching login has isntname 0, and "Windows" otherwise.
        /// The result is empty when no login matches or the lookup fails.
        /// </summary>
        public string SQLserverUserAuthenification(string sUsername)
        {
            string strUserAccess = string.Empty;
            string strUser = string.Empty;
            DataTable dt = new DataTable();
            strUser = "select loginname,isntname from syslogins where loginname = @loginname";
            try
            {
                dt = DataTableDispatcher(strUser, new SqlParameter("@loginname", sUsername ?? string.Empty));
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr["loginname"].ToString().Equals(sUsername, StringComparison.OrdinalIgnoreCase))
                        {
                            if (dr["isntname"].ToString().Equals("0"))
                                strUserAccess = "SQL Server";
                            else
                                strUserAccess = "Windows";
                            break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageText = Ex.Message;
                return strUserAccess;
            }
            return strUserAccess;
        }


        /// <summary>
        /// True only when a sysadmin login with the trimmed name exists. A whitespace-only name
        /// returns false without a query. A null name throws on Trim, which the catch turns into
        /// false.
        /// </summary>
        public bool IsUserSysAdminOnServer(string sUsername)
        {
            string strUser = string.Empty;
            DataTable dt = new DataTable();
            bool isSYSAD = false;
            try
            {
                if (!string.IsNullOrEmpty(sUsername.Trim()))
                {
                    strUser = "select * from syslogins where sysadmin = 1 and loginname = @loginname";
                    dt = DataTableDispatcher(strUser, new SqlParameter("@loginname", sUsername.Trim()));
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                            isSYSAD = true;
                        else
                            isSYSAD = false;
                    }
                    else
                        isSYSAD = false;
                }
            }
            catch (Exception Ex)
            {
                MessageText = Ex.Message;
                return isSYSAD;
            }
            return isSYSAD;
        }

        // possibly future operations with msql 2014, if we happen to write heavy consumption tables.
        public void CreateColumnStoreIndex(string DataBaseName, string TableSchme, string TableName, string IndexName)
        {
            string strSqlColumnstore = string.Empty;
            strSqlColumnstore =
                "if exists (select * from sys.indexes where name = N'" + IndexName + "' and object_id = object_id(N'[" + TableSchme + "]" +
                "." + "[" + TableName + "]')) drop index [" + IndexName + "] on [" + TableSchme + "]" +
                "." + "[" + TableName + "] create clustered columnstore index [" + IndexName + "] on [" + DataBaseName + "]" +
                "." + "[" + TableSchme + "]" + "." + "[" + TableName + "]";
        }


        /// <summary>
        /// Only suppresses finalization; neither _SQLW nor _Csvd is disposed here.
        /// </summary>
        public void Dispose()
        {
            try
            {
                GC.SuppressFinalize(this);
            }
            catch
            {
            }
        }
        #endregion
    }
}
