/*
 * Runs SQL Server commands and queries over one shared connection kept in Commons.sCon. ConnectTo
 * chooses a local or remote connection string through Commons.IsLocal and opens or replaces that
 * shared connection. SQLWrite and GetDataTable call ConnectTo before each statement, and
 * GetARTGroups builds on GetDataTable to add up one lookup column. Caught failures are stored in
 * Message, which raises PropertyChanged, and the method then returns 0 or an empty table.
 * GetServerList reads the registry to list the SQL Server instance names installed on this
 * machine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Win32;
using Garvedex.TPHIVextension;

namespace Garvedex.TIARAextension
{
    public class Database : INotifyPropertyChanged
        {
            /// <summary>
            /// Starting with an empty handler means raising the event works even when nothing has
            /// subscribed.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged = delegate { };
            /// <summary>
            /// The same command object is created on first use and reused by later SQLWrite calls.
            /// </summary>
            public SqlCommand _sqlcoM { get; set; }
            SqlConnection _sqlcon { get; set; }
            public String _sqlconnectionstring { get; set; }
            string _message { get; set; }
            private void NotifyPropertyChanged(String propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            public string Message
            {
                get
                {
                    return _message;
                }
                set
                {
                    // The event is raised only when the text changes, so the same error twice in a
                    // row gives a single notification.
                    if (_message != value)
                    {
                        _message = value;
                        NotifyPropertyChanged("Message");
                    }
                }
            }

            /// <summary>
            /// For an insert, this returns the new identity read through SCOPE_IDENTITY. Any other
            /// accepted statement returns 0 even when it succeeds, so callers can't use the result
            /// to detect success for those statements.
            /// </summary>
            public int SQLWrite( string strSQL = "")
            {
                int iWrite = 0;  // returns zero if nothing was written or if there was an error, else > 0

                // This is a case-insensitive substring test on the whole text, not a parse of the
                // statement. Text with none of these words is never executed.
                if ((strSQL.ToLower().Contains("insert") ||
                    strSQL.ToLower().Contains("update") ||
                    strSQL.ToLower().Contains("create") ||
                    strSQL.ToLower().Contains("delete") ||
                    strSQL.ToLower().Contains("alter") ||
                    strSQL.ToLower().Contains("drop") ||
                    strSQL.ToLower().Contains("into") ||
                    strSQL.ToLower().Contains("exec")) ||         // "INSERT INTO" can be used to insert values into a table
                    strSQL.ToLower().Contains("backup database"))
                {
                    try
                    {
                        _sqlcoM = _sqlcoM == null ? new SqlCommand() : _sqlcoM;
                        ConnectTo();
                        // Appending SCOPE_IDENTITY makes ExecuteScalar return the identity created
                        // by the insert. For example, "INSERT INTO T(a) VALUES(1)" is sent as
                        // "INSERT INTO T(a) VALUES(1);SELECT SCOPE_IDENTITY();" and may yield
                        // "42", which is parsed to 42.
                        _sqlcoM.CommandText = strSQL + ((strSQL.ToLower().Contains("insert"))?";SELECT SCOPE_IDENTITY();":";");     // to get the "last inserted id", use "SELECT SCOPE_IDENTITY()"
                        _sqlcoM.CommandType = CommandType.Text;
                        _sqlcoM.Connection = Commons.sCon;
                        if (strSQL.ToLower().Contains("insert"))
                        {
                            string s = "0";
                            int i = 0;
                            try
                            {
                                // If no identity was produced, the result is DBNull, its text is
                                // empty, TryParse fails and 0 is returned. A null scalar makes
                                // ToString throw, which the inner catch records in Message while
                                // iWrite stays 0.
                                s = _sqlcoM.ExecuteScalar().ToString();
                                if (int.TryParse(s, out i))
                                    iWrite = i;
                                else
                                    iWrite = 0;
                            }
                            catch (Exception ex)
                            {
                                Message = ex.Message;
                            }
                        }
                        else
                            _sqlcoM.ExecuteScalar();
                    }
                    catch (SqlException ex)
                    {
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
                    // Rejected text only sets Message, and the method returns 0.
                    Message = "SQLWrite:\nKein geeigneter SQL-String übergeben";
                }
                return iWrite;
            }

            /// <summary>
            /// The parameters are attached to the select command. If ConnectTo leaves the
            /// connection closed, or a SqlException occurs, the result is an empty table with no
            /// columns. Other exception types are not caught here and reach the caller.
            /// </summary>
            public DataTable GetDataTable(string strSQL = "", params SqlParameter[] parameters)
            {
                DataTable res = new DataTable();
                try
                {
                    ConnectTo();
                    if (Commons.sCon.State == ConnectionState.Open)
                    {
                        var da = new SqlDataAdapter(strSQL, Commons.sCon);
                        //Default CommandTimeout = 30 Sec
                        //230 ist ziemlich verträglich auch bei langsamer Datenleitung 
                        da.SelectCommand.CommandTimeout = 230;
                        da.SelectCommand.Parameters.AddRange(parameters);
                        da.Fill(res);
                        return res;
                    }
                }
                catch (SqlException ex)
                {
                    Message = ex.Message;
                }
                return res;
            }

        #region GetServerAvail_DBLocator
        /// <summary>
        /// On a 64-bit OS both the 64-bit and the 32-bit registry views are read. The lists are
        /// only sorted, not de-duplicated, so an instance registered in both views appears twice.
        /// </summary>
        public List<string> GetServerList()
        {
            // Need to add a reference to Microsoft.Win32 for the RegistryHive and 
            // RegistryView enums, and run as Administrator to enumerate 64-bit 
            // instances from a 32-bit process.
            var serverList = new List<string>();

            if (Environment.Is64BitOperatingSystem)
            {
                // If 64 bit OS, get all registry keys from 64-bit view 
                // and 32-bit view.
                using (RegistryKey hklm64 = RegistryKey.OpenBaseKey(
                    RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    foreach (var instance in ListLocalSqlInstances(hklm64))
                        serverList.Add(instance);
                }

                using (RegistryKey hklm32 = RegistryKey.OpenBaseKey(
                    RegistryHive.LocalMachine, RegistryView.Registry32))
                {
                    foreach (var instance in ListLocalSqlInstances(hklm32))
                        serverList.Add(instance);
                }
            }
            else
            {
                // If 32 bit OS, get all registry keys from Registry.LocalMachine.
                foreach (var instance in ListLocalSqlInstances(Registry.LocalMachine))
                    serverList.Add(instance);
            }

            return serverList.OrderBy(x => x).ToList();
        }
        #endregion

        /// <summary>
        /// SearchGroup names a column of LookupARTgroups. It is upper-cased and any "]" is doubled
        /// for bracket quoting, and only rows where that column is above 0 are read. For each row
        /// whose Praeparat text occurs in sTherapy (ignoring case), the column value is added. For
        /// example, with sTherapy "ABC+XYZ" and rows ABC=2 and XYZ=4, the result is 6. If either
        /// argument is empty, the query is built but never run and 0 is returned.
        /// </summary>
        public int GetARTGroups(string sTherapy = "", string SearchGroup = "")
        {
            DataTable dtLine = new System.Data.DataTable();
            string SelectStmtTherapyLine = "SELECT La.* FROM dbo.LookupARTgroups La " +
                "WHERE IsNull(La.[" + SearchGroup.ToUpper().Replace("]", "]]") + "], 0) > 0";
            int iCodeLine = 0;

            if (!string.IsNullOrEmpty(sTherapy) && !string.IsNullOrEmpty(SearchGroup))
            {
                try
                {
                    dtLine = GetDataTable(SelectStmtTherapyLine);
                    if (dtLine != null && dtLine.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtLine.Rows)
                        {
                            // A substring match, so a preparation name that is contained in a
                            // longer name in sTherapy also counts.
                            if (sTherapy.IndexOf(dr["Praeparat"].ToString(), StringComparison.OrdinalIgnoreCase) >= 0)
                                iCodeLine += Convert.ToInt16(dr[SearchGroup.ToUpper()].ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A value that Convert.ToInt16 can't convert lands here, and the sum collected
                    // up to that row is still returned. An unknown column fails inside
                    // GetDataTable instead, which yields an empty table and 0.
                    Message = "GetARTGroups: " + ex.Message;
                }
            }

            return iCodeLine;
        }

            // Connection
            private SqlConnection ConnectTo()
            {
                // The cast turns the IsLocal result into ConnType value 1 or 0 before the
                // connection string is looked up.
                string conString =
                    // local vs. remote
                    CommonScripts.GetConnString((ConnType)(Commons.IsLocal() ? 1 : 0));

                // An existing connection that is not open is replaced by a new one built from the
                // current string. A failed Open is only recorded, and the check at the end retries
                // once.
                if (Commons.sCon != null && Commons.sCon.State != ConnectionState.Open)
                {
                    try
                    {
                        Commons.sCon = new SqlConnection(conString);
                        Commons.sCon.Open();
                    }
                    catch (Exception ex) { Message = ex.Message; }

                }
                if (Commons.sCon == null)
                {
                    // This first-time open is not wrapped in a try, so its exception reaches the
                    // caller. GetDataTable catches only SqlException from it, and SQLWrite catches
                    // everything.
                    Commons.sCon = new SqlConnection(conString);
                    Commons.sCon.Open();
                }
                if (Commons.sCon.State != ConnectionState.Open)
                {
                    try { Commons.sCon.Open(); }
                    catch (Exception ex) { Message = ex.Message; }
                }
                // Callers use Commons.sCon directly rather than this return value.
                return Commons.sCon;
            }

        public Database() { }

        /// <summary>
        /// Reads the InstalledInstances multi-string value under the SQL Server key of the given
        /// hive. The default instance MSSQLSERVER becomes the bare machine name, and every other
        /// entry becomes machine\instance. For example, on PC1 the values
        /// {"MSSQLSERVER","SQLEXPRESS"} become {"PC1","PC1\SQLEXPRESS"}.
        /// </summary>
        private IEnumerable<string> ListLocalSqlInstances(RegistryKey hive)
        {

            using (var key = hive.OpenSubKey(@"Software\Microsoft\Microsoft SQL Server"))
            {
                // A missing key or value means nothing is registered in this view, so an empty
                // sequence is returned.
                if (key == null)
                    return Enumerable.Empty<string>();

                var value = key.GetValue("InstalledInstances") as string[];
                if (value == null)
                    return Enumerable.Empty<string>();

                for (int i = 0; i < value.Length; ++i)
                {
                    if (String.Equals(value[i], "MSSQLSERVER", StringComparison.OrdinalIgnoreCase))
                        value[i] = Environment.MachineName;
                    else
                        value[i] = Environment.MachineName + "\\" + value[i];
                }
                return value;
            }
        }
    }

}
