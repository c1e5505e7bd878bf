/*
 * Runs SQL Server reads and writes against the server and database named in Commons, through one
 * connection kept in Commons.sCon. GetGlobalConnectionString builds the connection string from
 * Commons, ConnectTo replaces and opens the shared connection, and GetDataTable and SQLWrite call
 * ConnectTo before each query, so every query runs on a new connection. Most errors are caught and
 * their text is put in Message, which raises PropertyChanged for bound listeners. Callers learn of
 * a failure through an empty table, a 0 or false. The higher methods check for and create the
 * output table, toggle triggers, and keep the target table name in dbo.SystemPatho.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Security.Principal;
using System.IO;

namespace Garvedex.PathoLibrary
{
    public class Database : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for Message; it is compared before assignment, so PropertyChanged fires
        /// only on an actual change.
        /// </summary>
        private string _Message;

        /// <summary>
        /// The empty delegate means PropertyChanged is never null, so Message can raise it without
        /// a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Kept between SQLWrite calls and reused; its Connection is reset on every call because
        /// ConnectTo replaces the shared connection each time.
        /// </summary>
        public SqlCommand oCom { get; set; }   // command for SQL-Stuff (INSERT/UPDATE)
        /// <summary>
        /// GetGlobalConnectionString overwrites this before every connect, so a value set from
        /// outside does not last.
        /// </summary>
        public string SQLConnString {get; set;}
        public string Message
        {
            get { return _Message; }
            set
            {
                if (_Message != value)
                {
                    _Message = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Message"));
                }
            }
        }
        /// <summary>
        /// Rebuilds the connection string, disposes any previous shared connection and opens a new
        /// one in Commons.sCon. If Open fails, the error text goes to Message and the closed
        /// connection is still returned, so callers must check State, as GetDataTable does.
        /// </summary>
        public SqlConnection ConnectTo()
        {
            GetGlobalConnectionString();

            // Disposing closes any connection a previous call left open; with Pooling off in the
            // connection string, each call opens a new physical connection.
            if (Commons.sCon != null)
                Commons.sCon.Dispose();

            
            Commons.sCon = new SqlConnection(SQLConnString);

            // A new SqlConnection starts Closed, so this test always passes for the connection
            // just made.
            if (Commons.sCon.State != ConnectionState.Open)
            {
                try
                {
                    Commons.sCon.Open();
                }
                catch (Exception ex)
                {
                    Message = ex.Message + Environment.NewLine;
                }
            }
            return Commons.sCon;
        }
        /// <summary>
        /// Tests whether the current Commons settings allow a connection by opening and closing
        /// one. Returns true if Open succeeds or the shared connection is already open; otherwise
        /// it returns false and puts the error in Message.
        /// </summary>
        public bool CheckConnectionParameter()
        {
            bool blnReturnValue = false;

            GetGlobalConnectionString();

            // First makes sure a shared connection exists. A closed one is then replaced so the
            // open test below uses the current settings; an open one is kept and counts as
            // success.
            Commons.sCon = Commons.sCon ?? new SqlConnection(SQLConnString);
            if (Commons.sCon.State != ConnectionState.Open)
                Commons.sCon = new SqlConnection(SQLConnString);


            if (Commons.sCon.State != ConnectionState.Open)
            {
                
                try
                {
                    Commons.sCon.Open();
                    blnReturnValue = true;
                    // Closes right after the test, leaving Commons.sCon as a closed connection
                    // that later calls replace.
                    Commons.sCon.Close();
                }
                catch (Exception ex)
                {

                    Message = ex.Message;
                }
            }
            else
                blnReturnValue = true;

                    return blnReturnValue;



        }
        /// <summary>
        /// Runs a query on a newly opened shared connection and returns its rows. On a failed
        /// connection or a SqlException it returns an empty table with the error in Message; any
        /// other exception from Fill propagates to the caller.
        /// </summary>
        public DataTable GetDataTable(string strSQL = "")
        {

            DataTable dtResult = new DataTable();

            try
            {
                ConnectTo();
                if (Commons.sCon.State != ConnectionState.Open)
                    return dtResult;

                SqlDataAdapter odaResult = new SqlDataAdapter(strSQL, Commons.sCon);
                // CommandTimeout is in seconds and is separate from the connect timeout set in
                // GetGlobalConnectionString.
                odaResult.SelectCommand.CommandTimeout = 230;
                odaResult.Fill(dtResult);
                return dtResult;
            }
            catch (SqlException ex)
            {
                Message = ex.Message;
            }

            return dtResult;
        }
        /// <summary>
        /// Runs a statement that writes or changes the database and returns the new identity for
        /// inserts, else 0. A statement passes the gate only if its lowercase text contains one of
        /// the listed words anywhere, including inside names or literals. Otherwise nothing runs
        /// and Message gets a fixed German notice.
        /// </summary>
        public int SQLWrite(string strSQL = "")
        {
            int LastID = 0;
            if (strSQL.ToLower().Contains("insert")
                || strSQL.ToLower().Contains("update")
                || strSQL.ToLower().Contains("create")
                || strSQL.ToLower().Contains("delete")
                || strSQL.ToLower().Contains("alter")
                || strSQL.ToLower().Contains("drop")
                || strSQL.ToLower().Contains("into")
                || strSQL.ToLower().Contains("exec")
                || strSQL.ToLower().Contains("use ")
                || strSQL.ToLower().Contains("backup database"))
            {
                try
                {
                    oCom = oCom ?? new SqlCommand();

                    ConnectTo();
                    
                    // For inserts, SELECT SCOPE_IDENTITY() is appended so ExecuteScalar returns
                    // the identity created in this batch. Example: "INSERT INTO t(a) VALUES(1)"
                    // becomes "INSERT INTO t(a) VALUES(1);SELECT SCOPE_IDENTITY();", and a
                    // returned 42 gives LastID 42.
                    oCom.CommandText = strSQL + (strSQL.ToLower().Contains("insert") ? ";SELECT SCOPE_IDENTITY();" : ";");
                    oCom.CommandType = CommandType.Text;
                    oCom.Connection = Commons.sCon;

                    if(strSQL.ToLower().Contains("insert"))
                    {
                        string id = "0";
                        int i = 0;
                        try
                        {
                            // SCOPE_IDENTITY is NULL when the insert created no identity value.
                            // ExecuteScalar then returns DBNull, whose text is empty, so TryParse
                            // fails and LastID stays 0.
                            id = oCom.ExecuteScalar().ToString();
                            if (int.TryParse(id, out i))
                                LastID = i;
                            else
                                LastID = 0;
                        }
                        catch (Exception ex)
                        {
                            Message = ex.Message;
                        }
                                    
                    }   
                    else 
                        oCom.ExecuteScalar();
                    
                }
                catch (SqlException ex)
                {
                    // Failures outside the insert branch end here with 0 and the text in Message.
                    // This includes executing on the closed connection that a failed ConnectTo
                    // returns.
                    Message = ex.Message;
                    return 0;
                }
                catch (Exception ex)
                {
                    Message = ex.Message;
                    return 0;
                }
            }
            else
            {                
                Message = "SQLWrite:\nKein geeigneter SQL-String übergeben";
            }
            return LastID;
        }
        /// <summary>
        /// Appends strSQL and a line break to the file in UTF-8, creating the file if it does not
        /// exist; nothing is sent to the database.
        /// </summary>
        public void SQLWriteToFile(string strSQL, string FilePathName)
        {
                using (StreamWriter sw = new StreamWriter(FilePathName, true, Encoding.UTF8))
                {
                    sw.WriteLine(strSQL);
                    sw.Close();
                }
        }

        /// <summary>
        /// Asks SQL Server whether TableScheme.TableName exists as a user table in
        /// Commons.DatabaseName. OBJECT_ID with type 'U' returns NULL for a missing table, which
        /// isnull turns into -99 and the case into 0. A failed query gives an empty table and thus
        /// false.
        /// </summary>
        public bool TargetTableExists()
        {
            bool Result = false;
            DataTable dt = new DataTable();

            // Joined without brackets, so OBJECT_ID reads the text inside the literal as a
            // two-part schema.table name.
            string TargetTable = Commons.TableScheme + "." + Commons.TableName;
            string SQLString = "use [" + SqlIdentifier(Commons.DatabaseName) + "];\r\n" +
                                @"                            select
	                             case when isnull(OBJECT_ID('" + SqlLiteral(TargetTable) + @"', 'U'), -99) > 0
		                              then 1
		                              else 0
	                             end as IsExisting";
            dt = GetDataTable(SQLString);
            if (dt != null && dt.Rows.Count > 0)
                Result = dt.Rows[0]["IsExisting"].ToString() == "0" ? false : true;

            return Result;
        }

        /// <summary>
        /// Enables or disables, per bEnable, every trigger in Commons.DatabaseName whose name ends
        /// in "easy". The first query lists each such trigger with the owner schema and name of its
        /// parent table; each row then gets its own ENABLE or DISABLE TRIGGER statement.
        /// </summary>
        public void EnablePathoTrigger(bool bEnable)
        {
            string SQLString = string.Empty;


            SQLString = "use [" + SqlIdentifier(Commons.DatabaseName) + "];\r\n" +

                    @"                    SELECT 
                        o.name AS trna,
                        s.name AS tasc,
                        OBJECT_NAME(o.parent_obj) AS tana
                    FROM 
	                    sysobjects AS o 
		                    INNER JOIN sysobjects AS o2 
			                    ON o.parent_obj = o2.id 
				                    INNER JOIN sysusers AS s 
					                    ON o2.uid = s.uid 
                    WHERE 
	                    o.type = 'TR' and
	                    o.name like '%easy'";

            DataTable dt = GetDataTable(SQLString);

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string strTriggerName = string.Empty,
                        strTaSch = string.Empty,
                        strTaName = string.Empty;
                    // An exception for one row skips only that trigger; the loop goes on with the
                    // next row.
                    try
                    {
                        strTriggerName = dr["trna"].ToString();
                        strTaSch = dr["tasc"].ToString();
                        strTaName = dr["tana"].ToString();

                        // Example: trigger x_easy on dbo.Samples with bEnable false gives "use
                        // [Db]; DISABLE TRIGGER [dbo].[x_easy] ON [dbo].[Samples];". SQLWrite
                        // accepts it because the text contains "use ".
                        string strT = string.Format("use [{0}]; {1} TRIGGER [{2}].[{3}] ON [{4}].[{5}];", SqlIdentifier(Commons.DatabaseName), bEnable? "ENABLE" : "DISABLE", SqlIdentifier(strTaSch), SqlIdentifier(strTriggerName), SqlIdentifier(strTaSch), SqlIdentifier(strTaName));
                        SQLWrite(strT);
                    }
                    catch {

                    }
                }
            }
        }

        /// <summary>
        /// Creates the output table named by Commons.TableScheme and TableName, with an identity
        /// key and the listed columns. No existence check is made here. If the table already
        /// exists, CREATE TABLE fails and SQLWrite puts the error in Message; TargetTableExists
        /// gives the matching check.
        /// </summary>
        public void CreateOutputTable()
        {
            string strTableName = "[" + SqlIdentifier(Commons.TableScheme) + "].[" + SqlIdentifier(Commons.TableName) + "]";

                string strSQLCREATE = "use [" + SqlIdentifier(Commons.DatabaseName) + @"];
                            SET ANSI_NULLS ON;
	                        SET QUOTED_IDENTIFIER ON;
	                        CREATE TABLE " + strTableName + @"
	                        (
		                        [ID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY CLUSTERED,
		                        [GarveDexInternalPatientID] [int] NULL,
		                        [PatientenID] [nvarchar](50) NULL,
		                        [SampleID] [nvarchar](50) NULL,
		                        [AliquotID] [nvarchar](50) NULL,
		                        [Date] [datetime] NULL,
		                        [Type] [nvarchar](255) NULL,
	                            [Center]  [nvarchar](255) NULL,
		                        [Instance] [nvarchar](255) NULL,
		                        [Status] [nvarchar](50) NULL,
		                        [Study] [nvarchar](255) NULL,
		                        [Studysupervisor] [nvarchar](255) NULL,
		                        [NumberOfSlides] [int] NULL,
		                        [SizeOfBlocks] [nvarchar](255) NULL
	                        )";
                SQLWrite(strSQLCREATE);

        }
        /// <summary>
        /// True only if the permissions table in GarveDex_ODSeasy has at least one row; any query
        /// failure also gives false.
        /// </summary>
        public bool AllowedUseTargetDB()
        {
            bool Result = false;
            string SQLString = string.Empty;
            
            // The database name is fixed in the text and does not come from Commons.DatabaseName.
            SQLString = @"use [GarveDex_ODSeasy];
                    Select Top 1
                        chk.ID
                    from
                        [system].[GarveDex_ODSeasy_Permissions] chk";

            DataTable dt = GetDataTable(SQLString);
            if (dt != null && dt.Rows.Count > 0)
            {
                Result = true; 
            }
            return Result;
        }            
        /// <summary>
        /// Reads the saved target table settings: at most one row from dbo.SystemPatho, the one
        /// with the lowest ID. A failed query gives an empty table with the error in Message.
        /// </summary>
        public DataTable LoadSettings()
        {
            DataTable dt = new DataTable();

            try
            {
                string SQLstr = "use [" + SqlIdentifier(Commons.DatabaseName) + @"];
                                SELECT top 1
	                                sp.[ID],
                                    sp.[TargetTableSchema],
                                    sp.[TargetTableName],
                                    sp.[LastChanged]
                                FROM 
	                                [dbo].[SystemPatho] sp
                                ORDER BY
                                    sp.[ID] asc";

                dt = GetDataTable(SQLstr);

            }
            catch (Exception exc)
            {
                Logging.Log("GetPatientLocalAliquots", exc);
            }
            return dt;

        }
        /// <summary>
        /// Stores Commons.TableScheme and TableName in dbo.SystemPatho and does nothing if either
        /// is null or empty. When the table has rows, only the row with ID 1 is updated. When it is
        /// empty, the row is inserted with IDENTITY_INSERT on so it can take the explicit ID 1.
        /// </summary>
        public void SaveSettings()
        {
            string SQLstr = string.Empty;

            if (!string.IsNullOrEmpty(Commons.TableScheme) && !string.IsNullOrEmpty(Commons.TableName))
            {
                SQLstr = "use [" + SqlIdentifier(Commons.DatabaseName) + "];\r\n" +
                @"                    if (select count(*) from [dbo].[SystemPatho]) > 0
	                    begin
		                    update sz
		                    set sz.[TargetTableSchema] = isnull('" + SqlLiteral(NZ(Commons.TableScheme)) + @"',''),
			                    sz.[TargetTableName] = isnull('" + SqlLiteral(NZ(Commons.TableName)) + @"',''),
			                    sz.[LastChanged] = Getdate()
		                    FROM 
			                    [dbo].[SystemPatho] sz
		                    where
			                    sz.ID = 1;
	                    end else begin
	                        set Identity_Insert [dbo].[SystemPatho] ON;
	                        insert into [dbo].[SystemPatho] 
		                        ([ID],[TargetTableSchema],[TargetTableName],[LastChanged])
		                    values (1, isnull('" + SqlLiteral(NZ(Commons.TableScheme)) + @"',''),
                                    isnull('" + SqlLiteral(NZ(Commons.TableName)) + @"',''), Getdate())
	                    end";

                // The text contains "insert", so SQLWrite appends SELECT SCOPE_IDENTITY(); the
                // value it returns is discarded here.
                SQLWrite(SQLstr);

            }

        }

        /// <summary>
        /// Turns null or empty into an empty string and returns any other input unchanged.
        /// </summary>
        private string NZ(string Input)
        {
            string sReturnValue = string.Empty;
            if (!string.IsNullOrEmpty(Input))
                sReturnValue = Input;

            return sReturnValue;
        }
        /// <summary>
        /// Doubles each closing bracket so the name can sit inside [ ] delimiters, where T-SQL
        /// reads "]]" as one literal bracket. Null gives an empty string.
        /// </summary>
        private string SqlIdentifier(string Input)
        {
            return Input == null ? string.Empty : Input.Replace("]", "]]");
        }
        /// <summary>
        /// Doubles each single quote so the text can sit inside a '...' literal, where T-SQL reads
        /// "''" as one quote. Example: a'b becomes a''b. Null gives an empty string.
        /// </summary>
        private string SqlLiteral(string Input)
        {
            return Input == null ? string.Empty : Input.Replace("'", "''");
        }
        /// <summary>
        /// Builds SQLConnString from the Commons settings. Commons.UserID must be set, since its
        /// ToLower is called. ConnectionTimeOut must be empty or numeric, or int.Parse throws.
        /// </summary>
        private void GetGlobalConnectionString()
        {
            string connstr = string.Empty;

            string CurrentUser = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
            
            SqlConnectionStringBuilder b = new SqlConnectionStringBuilder()
            {
                DataSource = Commons.ServerName,
                IntegratedSecurity = Commons.UserID.ToLower() == System.Security.Principal.WindowsIdentity.GetCurrent().Name.ToLower() ? true : false,
                UserID = Commons.UserID,
                Password = string.IsNullOrEmpty(Commons.UserPwd) ? string.Empty : Commons.UserPwd,
                MultipleActiveResultSets = true,
                Pooling = false,
                ConnectTimeout = int.Parse(
                    string.IsNullOrEmpty(Commons.ConnectionTimeOut) ? "50" : Commons.ConnectionTimeOut)
            };

            SQLConnString = b.ConnectionString;
        }
    }
}
