/*
 * Runs SQL against a connection shared through Commons.sCon and reports failures through a
 * change-notifying Message property rather than by throwing. ConnectTo is called at the start of
 * each query method to create or reopen that shared connection from the local or remote connection
 * string. SQLWrite runs writing statements and returns a new identity for inserts, while
 * GetDataTable fills a table for reads and GetARTGroups builds on it. GetServerList lists the SQL
 * Server instances registered on the local machine.
 */
using Garvedex.TIARAextension;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.Win32;

namespace Garvedex.TPHIVextension
{
    public class Database : INotifyPropertyChanged
    {
        /// <summary>
        /// Created lazily by SQLWrite and reused across calls; its text, type and connection are
        /// overwritten on every write.
        /// </summary>
        public SqlCommand _sqlcoM { get; set; }
        private SqlConnection _sqlcon { get; set; }
        public string _sqlconnectionstring { get; set; }
        private string _message { get; set; }

        private void NotifyPropertyChanged(String propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public string Message
        {
            get { return _message; }
            set
            {
                // PropertyChanged is raised only when the text actually changes, so setting the
                // same error twice notifies once.
                if (_message != value)
                {
                    _message = value;
                    NotifyPropertyChanged("Message");
                }
            }
        }

        public int SQLWrite(string strSQL = "")
        {
            int ret = 0;

            // The text must contain at least one of these keywords, matched as lowercase
            // substrings anywhere, so a statement like "SELECT * INTO T2 FROM T" passes through
            // "into".
            if ((!strSQL.ToLower().Contains("insert") && !strSQL.ToLower().Contains("update") &&
                !strSQL.ToLower().Contains("create") && !strSQL.ToLower().Contains("delete") && !strSQL.ToLower().Contains("alter") && !strSQL.ToLower().Contains("drop") && !strSQL.ToLower().Contains("into") && !strSQL.ToLower().Contains("exec"))
                && !strSQL.ToLower().Contains("backup database"))
            {
                Message = "SQLWrite:\nKein geeigneter SQL-String übergeben";

                return ret;
            }
            try
            {
                _sqlcoM = _sqlcoM ?? new SqlCommand();
                ConnectTo();

                // For inserts the new identity is read in the same batch, e.g. "INSERT INTO T (A)
                // VALUES (1)" becomes "INSERT INTO T (A) VALUES (1);SELECT SCOPE_IDENTITY();".
                _sqlcoM.CommandText = strSQL + (strSQL.ToLower().Contains("insert") ? ";SELECT SCOPE_IDENTITY();" : ";");
                _sqlcoM.CommandType = CommandType.Text;
                _sqlcoM.Connection = Commons.sCon;
                if (strSQL.ToLower().Contains("insert"))
                {
                    string r = "0";
                    int i;

                    try
                    {
                        r = _sqlcoM.ExecuteScalar().ToString();
                        // Returns the identity only if its text parses as an int; otherwise, and
                        // for every non-insert statement, the result is 0.
                        if (int.TryParse(r, out i)) ret = i;
                        else ret = 0;
                    }
                    catch (Exception e)
                    {
                        Message = e.Message;
                    }
                }
                else _sqlcoM.ExecuteScalar();
            }
            catch (SqlException sex)
            {
                Message = sex.Message;
                return 0;
            }
            catch (Exception ex)
            {
                Message = ex.Message;
                return 0;
            }

            return ret;
        }

        public DataTable GetDataTable(string strSQL = "", params SqlParameter[] parameters)
        {
            DataTable o = new DataTable();

            try
            {
                ConnectTo();
                // If the connection could not be opened, ConnectTo only sets Message, and the
                // empty table is returned.
                if (Commons.sCon.State == ConnectionState.Open)
                {
                    SqlDataAdapter use = new SqlDataAdapter(strSQL, Commons.sCon);
                    // Timeout in seconds for long-running selects.
                    use.SelectCommand.CommandTimeout = 230;
                    use.SelectCommand.Parameters.AddRange(parameters);
                    // SqlException is caught and reported via Message with an empty or partly
                    // filled table; any other exception propagates to the caller.
                    use.Fill(o);
                    return o;
                }
            }
            catch (SqlException sex)
            {
                Message = sex.Message;
            }

            return o;
        }

        public List<string> GetServerList()
        {
            List<string> servers = new List<string>();

            // On 64-bit Windows both the 64-bit and 32-bit registry views are read, so an instance
            // registered in both appears twice.
            if (Environment.Is64BitOperatingSystem)
            {
                using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    foreach (string sqlInstance in ListLocalSqlInstances(hklm))
                        servers.Add(sqlInstance);
                }
                using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                {
                    foreach (string sqlInstance in ListLocalSqlInstances(hklm))
                        servers.Add(sqlInstance);
                }
            }
            else
            {
                foreach (string sqlInstance in ListLocalSqlInstances(Registry.LocalMachine))
                    servers.Add(sqlInstance);
            }
            List<string> ret = servers.OrderBy(x => x).ToList();
            return ret;
        }

        public int GetARTGroups(string sTherapy = "", string SearchGroup = "")
        {
            DataTable dt = new DataTable();

            // Closing brackets are doubled so the group name stays inside the bracketed column
            // identifier; only rows with a positive value in that column are returned.
            string strSQL = "SELECT La.* FROM dbo.LookupARTgroups La WHERE IsNull(La.[" + SearchGroup.ToUpper().Replace("]", "]]") + "], 0) > 0";
            int retVal = 0;

            // Returns 0 without querying when either argument is empty.
            if (!string.IsNullOrEmpty(sTherapy) && !string.IsNullOrEmpty(SearchGroup))
            {
                try
                {
                    dt = GetDataTable(strSQL);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            // Sums the group column for each row whose Praeparat text occurs
                            // anywhere in sTherapy, ignoring case, e.g. therapy "TDF/FTC + DTG"
                            // matches a row with Praeparat "DTG" and adds that row's value.
                            if (sTherapy.IndexOf(row["Praeparat"].ToString(), StringComparison.OrdinalIgnoreCase) >= 0)
                                retVal = retVal + Convert.ToInt16(row[SearchGroup.ToUpper()].ToString());
                        }
                    }
                }
                catch (Exception x)
                {
                    Message = "GetARTGroups: " + x.Message;
                }
            }

            return retVal;
        }

        private SqlConnection ConnectTo()
        {
            string connectionString = CommonScripts.GetConnString((Commons.IsLocal() ? ConnType.MsSqlLocal : ConnType.MsSqlRemote));

            // An existing connection that is not open is replaced by a new one built from the
            // current connection string, so a changed local/remote setting takes effect.
            if (Commons.sCon != null && Commons.sCon.State != ConnectionState.Open)
            {
                try
                {
                    Commons.sCon = new SqlConnection(connectionString);

                    Commons.sCon.Open();
                }
                catch (Exception ex)
                {
                    Message = ex.Message;
                }
            }

            // Unlike the other open attempts, this first open is not wrapped in a try, so its
            // failure reaches the caller.
            if (Commons.sCon == null)
            {
                Commons.sCon = new SqlConnection(connectionString);

                Commons.sCon.Open();
            }

            if (Commons.sCon.State != ConnectionState.Open)
            {
                try
                {
                    Commons.sCon.Open();
                }
                catch (Exception ex)
                {
                    Message = ex.Message;
                }
            }

            return Commons.sCon;
        }

        private IEnumerable<string> ListLocalSqlInstances(RegistryKey hive)
        {
            using (RegistryKey rk = hive.OpenSubKey(@"Software\Microsoft\Microsoft SQL Server", false))
            {
                if (rk == null) return Enumerable.Empty<string>();
                // Missing key or a value that is not a string array yields no instances.
                if(!(rk.GetValue("InstalledInstances") is string[] sqlInstances)) return Enumerable.Empty<string>();
                for (var i = 0; i < sqlInstances.Length; ++i)
                {
                    // The default instance is addressed by machine name alone, a named one as
                    // machine\instance, e.g. "SQLEXPRESS" on "PC1" becomes "PC1\SQLEXPRESS".
                    if (string.Equals(sqlInstances[i], "MSSQLSERVER", StringComparison.OrdinalIgnoreCase))
                        sqlInstances[i] = Environment.MachineName;
                    else
                        sqlInstances[i] = Environment.MachineName + @"\" + sqlInstances[i];
                }
                return sqlInstances;
            }
        }

        /// <summary>
        /// The empty handler keeps the event non-null, so invoking it never needs a subscriber.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (sender, e) => { };
    }
}
