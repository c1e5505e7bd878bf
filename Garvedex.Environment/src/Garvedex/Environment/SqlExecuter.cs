/*
 * Runs SQL text and stored procedures against SQL Server through one shared instance, SqlExec, and
 * returns scalars, readers, DataTables or DataSets. Every call reaches the database through the
 * Conn or HiobsConn getters. These close the cached connection, rebuild its connection string from
 * the current Definintions.Instance values and reopen it, so changes to server, database or
 * credentials apply on the next call. ExecuteQuery and ExecuteSP catch errors, pass them to Logger
 * and return whatever table was filled; the other methods let exceptions reach the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Garvedex.Global;

namespace Garvedex.Environment
{
    public sealed class SqlExecuter
    {
        #region [ RegionProps 劃 #region ]
        private SqlConnection _conn;
        private SqlConnection _HiobsConn;

        /// <summary>
        /// Built once when the instance is created, with integrated security on. The getters use it
        /// only for a new or empty connection, then overwrite it with the full string.
        /// </summary>
        public string ConnStr { get; } =
           $"data source={Definintions.Instance.CurrentServer};initial catalog={Definintions.Instance.CurrentDatabase};integrated security=True;";

        private SqlConnection Conn
        {
            get
            {
                if (_conn == null)
                    _conn = new SqlConnection(ConnStr);
                // Covers a cached object whose connection string has become empty, so the close
                // and reset below act on a usable object.
                if (string.IsNullOrEmpty(_conn.ConnectionString))
                    _conn.ConnectionString = ConnStr;
                // Closing first is needed because a connection string may only be changed while
                // the connection is closed, so every access drops any open state before
                // reconnecting.
                _conn.Close();
                _conn.ConnectionString =
                    $"data source={Definintions.Instance.CurrentServer};initial catalog={Definintions.Instance.CurrentDatabase};integrated security={Definintions.Instance.IntegratedSecurity};user={Definintions.Instance.CurrentUserName};Password={Definintions.Instance.CurrentUserPassword}";
                if (_conn.State == ConnectionState.Closed)
                    _conn.Open();
                return _conn;
            }
        }

        private SqlConnection HiobsConn
        {
            get
            {
                // Rebuilt on every access from the second server and database settings and their
                // own integrated-security flag, combined with the shared user name and password.
                var hiobsConnStr =
                    $"data source={Definintions.Instance.CurrentHiobsServer};initial catalog={Definintions.Instance.CurrentHiobsDatabase};integrated security={Definintions.Instance.HiobsIntegratedSecurity};user={Definintions.Instance.CurrentUserName};Password={Definintions.Instance.CurrentUserPassword}";

                if (_HiobsConn == null)
                {
                    _HiobsConn = new SqlConnection(hiobsConnStr);
                }
                if (string.IsNullOrEmpty(_HiobsConn.ConnectionString))
                    _HiobsConn.ConnectionString = ConnStr;
                _HiobsConn.Close();
                _HiobsConn.ConnectionString = hiobsConnStr;
                if (_HiobsConn.State == ConnectionState.Closed)
                    _HiobsConn.Open();
                return _HiobsConn;
            }
        }
        #endregion [ EndRegion Props ]

        #region [ RegionInitialize 劃 #region ]

        /// <summary>
        /// With the constructor private, this property is the only way to obtain an instance,
        /// though its setter lets callers replace it.
        /// </summary>
        public static SqlExecuter SqlExec { get; set; } = new SqlExecuter();

        private SqlExecuter()
        {

        }

        #endregion [ EndRegion Initialize ]

        #region [ RegionMeths 劃 #region ]

        public object ExecuteScalar(string sp, SqlParameter[] paramz)
        {
            object obj = null;
            using (var command = new SqlCommand(sp, Conn))
            {
                command.CommandType = CommandType.StoredProcedure;
                if (paramz != null)
                    command.Parameters.AddRange(paramz);
                // Returns the first column of the first row, or null when the result has no rows.
                obj = command.ExecuteScalar();
            }
            return obj;
        }

        public object ExecuteScalar(string query)
        {
            object obj = null;
            using (var command = new SqlCommand(query, Conn))
            {
                obj = command.ExecuteScalar();
            }
            return obj;
        }

        public SqlDataReader ExecuteReader(string sp, SqlParameter[] paramz)
        {
            SqlDataReader reader = null;
            using (var command = new SqlCommand(sp, Conn))
            {
                command.CommandType = CommandType.StoredProcedure;
                if (paramz != null)
                    command.Parameters.AddRange(paramz);
                reader = command.ExecuteReader();
            }
            return reader;
        }

        public SqlDataReader ExecuteReader(string query)
        {
            SqlDataReader reader = null;
            using (var command = new SqlCommand(query, Conn))
            {
                reader = command.ExecuteReader();
            }
            return reader;
        }

        /// <summary>
        /// Runs against the main database by default, or the second one when isGarvedexDb is false,
        /// with a one-hour timeout of 3600 seconds.
        /// </summary>
        public DataTable ExecuteQuery(string query, bool isGarvedexDb = true)
        {
            // The chosen getter opens the connection here, before the try block, so a failure to
            // open is neither caught nor logged.
            var sqlConn = isGarvedexDb ? Conn : HiobsConn;
            var tbl = new DataTable();
            try
            {
                using (var command = new SqlCommand(query, sqlConn))
                {
                    command.CommandTimeout = 3600;
                    using (sqlConn)
                    {
                        var adapter = new SqlDataAdapter(command);
                        adapter.Fill(tbl);
                        return tbl;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                // On failure the error is logged and the table is returned as filled so far, which
                // may be empty.
                return tbl;
            }
        }

        /// <summary>
        /// Runs as plain text, not as a stored procedure, with the default command timeout.
        /// </summary>
        public void ExecuteNonQueryWithParamz(string query, SqlParameter[] paramz)
        {
            using (var command = new SqlCommand(query, Conn))
            {
                if (paramz != null)
                    command.Parameters.AddRange(paramz);
                command.ExecuteNonQuery();
            }
        }

        public void ExecuteNonQuery(string query)
        {
            using (var command = new SqlCommand(query, Conn))
            {
                // 7200 seconds is two hours, twice the limit used by ExecuteQuery.
                command.CommandTimeout = 7200;
                command.ExecuteNonQuery();
            }
        }

        public DataSet ExecuteQueryDataset(string query)
        {
            using (var command = new SqlCommand(query, Conn))
            {
                command.CommandTimeout = 7200;
                // Fill adds one DataTable to the set for each result set the query returns.
                var regionsTbl = new DataSet();
                var adapter = new SqlDataAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(regionsTbl);
                return regionsTbl;
            }
        }

        public void ExecuteSPNonQuery(string spName)
        {
            // Passing null means no parameters are added.
            ExecuteSPNonQuery(spName, null);
        }

        public void ExecuteSPNonQuery(string spName, SqlParameter[] paramz)
        {
            // Conn is read twice here, once for the command and once for the using statement. Both
            // reads return the same cached object, and the second read closes, resets and reopens
            // it before the command runs.
            using (var command = new SqlCommand(spName, Conn))
                using (Conn)
                {
                    command.CommandType = CommandType.StoredProcedure;
                    if (paramz != null)
                        command.Parameters.AddRange(paramz);
                    // No catch here, so any database error propagates to the caller.
                    command.ExecuteNonQuery();
                }
        }

        public DataTable ExecuteSP(string spName)
        {
            return ExecuteSP(spName, null);
        }

        public DataTable ExecuteSP(string spName, SqlParameter[] paramz)
        {
            var regionsTbl = new DataTable();
            using (var command = new SqlCommand(spName, Conn))
                using (Conn)
                {
                    command.CommandType = CommandType.StoredProcedure;
                    if (paramz != null)
                        command.Parameters.AddRange(paramz);
                    var adapter = new SqlDataAdapter(command);
                    try
                    {
                        adapter.Fill(regionsTbl);
                    }
                    catch (Exception ex)
                    {
                        // Only the fill is guarded. A failure is logged with the method name
                        // before the message, and the table is returned as filled so far.
                        Logger.Log("ExecuteSP" + ex.Message);
                    }
                    return regionsTbl;
                }
        }


        #endregion [ EndRegion Meths ]

    }
}
