/*
 * Backs a SQL connection setup screen. It lists servers and databases through SystemHelper, builds
 * a connection string from the selected server, database and credentials, and checks that the
 * string opens. On success it stores the string in the shared Definintions instance and in the
 * current user's registry. Bound views learn of changes through PropertyChanged, which the
 * Servers, Databases, CurrentConnection and Message setters raise. ChangeSqlConnection must run
 * before the string is completed or stored, since it is what sets CurrentConnection. The test
 * methods catch exceptions, log them and report results through Message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows;
using System.Security;
using Microsoft.Win32;
using Garvedex.Environment;
using Garvedex.Environment.Helper;
using Garvedex.Data;
using Garvedex.Global;

namespace Garvedex.ViewModels
{
    public class SqlConnectionViewModel : INotifyPropertyChanged
    {
        #region Events
        /// <summary>
        /// Starts with an empty delegate, so the setters can raise the event without checking for
        /// subscribers.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        #endregion

        #region Members
        private EFHelper m_helper;
        private List<String> m_servers = new List<string>();
        private List<String> m_databases = new List<string>();
        private String m_sqlConnection = string.Empty;
        private String m_message = string.Empty;
        #endregion

        #region Constructor
        public SqlConnectionViewModel()
        {
            m_helper = new EFHelper();

            // Loads the connection string already held by Definintions, so the view shows it
            // before any server or database is selected.
            GetConnection();
        }
        #endregion

        #region Properties
        public List<String> Servers
        {
            get { return m_servers; }
            set
            {
                // Compares list references, so refilling the same list instance raises no
                // notification; a new list must be assigned for the view to refresh.
                if (m_servers != value)
                {
                    m_servers = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Servers"));
                }
            }
        }

        public List<String> Databases
        {
            get { return m_databases; }
            set
            {
                if (m_databases != value)
                {
                    m_databases = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Databases"));
                }
            }
        }

        public String CurrentConnection
        {
            get { return m_sqlConnection; }
            set
            {
                // Strings compare by value, so setting the same text again raises nothing.
                if (m_sqlConnection != value)
                {
                    m_sqlConnection = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentConnection"));
                }
            }
        }

        public String Message
        {
            get { return m_message; }
            set
            {
                if (m_message != value)
                {
                    m_message = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Message"));
                }
            }
        }

        /// <summary>
        /// These two are plain auto-properties that raise no PropertyChanged; ChangeSqlConnection
        /// and the tests read them at the moment they are called.
        /// </summary>
        public String SelectedServer { get; set; }

        public String SelectedDatabase { get; set; }

        #endregion

        #region Functions

        /// <summary>
        /// Creates the standard user with the standard credentials and full rights.
        /// </summary>
        public bool CreateDefaultUser()
        {
            try
            {
                // Builds a user record with UserID -1 and every right flag set to 1, then hands it
                // to UserManagementHelper.SaveUser; any exception is logged and turned into false.
                DataUsers defaultUser = new DataUsers();
                defaultUser.UserID = -1;
                defaultUser.Username = "GarveDex";
                defaultUser.Password = "GarveDex";
                defaultUser.AdminRight = 1;
                defaultUser.AddRight = 1;
                defaultUser.EditRight = 1;
                defaultUser.RemoveRight = 1;
                defaultUser.SelectRight = 1;
                defaultUser.UpdateRight = 1;

                UserManagementHelper helper = new UserManagementHelper();

                helper.SaveUser(defaultUser);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Gets the possible servers
        /// </summary>
        public void GetServers()
        {
            // Assigns the returned list object, so the Servers setter notifies the view.
            this.Servers = SystemHelper.GetServerslist();
        }

        /// <summary>
        /// Gets the possible databases of the selected server
        /// </summary>
        public void GetDatabases()
        {
            // SelectedServer must be set first; the result replaces Databases and notifies the
            // view.
            Databases = SystemHelper.GetDatabaselist(SelectedServer);
        }

        /// <summary>
        /// Changes the sql connection
        /// </summary>
        /// <param name="usr"></param>
        /// <param name="pwd"></param>
        /// <param name="trusted"></param>
        public void SaveSqlConnection(String usr, String pwd, Boolean trusted)
        {
            // Builds and opens the new sql connection
            String sqlconnection = ChangeSqlConnection(usr, pwd,trusted);

            // Checks if everything is right
            if (sqlconnection == string.Empty)
            {
                // An empty return from ChangeSqlConnection means the connection opened.
                // CurrentConnection was set by that call, so the string stored next holds the new
                // server and database.
                Message = LanguageHelper.Translate("SqlConnectionChanged");

                //Defines the current sql connection
                Definintions.Instance.CurrentSqlConnection = CompleteCurrentConnectionString(CurrentConnection,trusted,pwd);
                Definintions.Instance.CurrentDatabase = SelectedDatabase;
                Definintions.Instance.CurrentServer = SelectedServer;

                // Writes the connection without password, the server and the database into the registry
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\GalvaRix\\GarveDex\\SqlConnection", "SqlConnection", GetSecureCurrentConnectionString(CurrentConnection));
                // Server is always written, but Database only when one is selected, so an earlier
                // Database value stays in the registry otherwise.
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\GalvaRix\\GarveDex\\SqlConnection", "Server", SelectedServer);
                if (!string.IsNullOrEmpty(SelectedDatabase))
                    Registry.SetValue("HKEY_CURRENT_USER\\Software\\GalvaRix\\GarveDex\\SqlConnection", "Database", SelectedDatabase);
            }
            else
            {
                // On failure only Message changes; Definintions and the registry keep the previous
                // connection, although CurrentConnection already shows the failed string.
                Message = LanguageHelper.Translate("Error") + "\n" + sqlconnection;
            }
        }

        public string GetSecureCurrentConnectionString(string currentstring)
        {
            String connection = string.Empty;
            // Finds the password key by its prefix and cuts it through the next semicolon. For
            // example, 'Data Source=s;Password=p;Multiple Active Result Sets=True' becomes 'Data
            // Source=s;Multiple Active Result Sets=True'. The search and removal read
            // CurrentConnection, and the argument is returned only when no password is found.
            int pwpos = this.CurrentConnection.IndexOf("Passwor");
            if (pwpos >= 0)
            {
                int endpwpos = this.CurrentConnection.IndexOf(";", pwpos) + 1;
                connection = this.CurrentConnection.Remove(pwpos, endpwpos - pwpos);
            }
            else
                connection = currentstring;

            return connection;
        }

        public string CompleteCurrentConnectionString(string currentstring, bool trusted, string pwd)
        {
            String connection = string.Empty;
            // Parses the string into its keys and, for SQL logins, sets the password key, so the
            // result can be opened as is; when trusted is true the string comes back as the
            // builder rewrites it.
            SqlConnectionStringBuilder sqlconn = new SqlConnectionStringBuilder(currentstring);
            if(!trusted)
                sqlconn.Password = pwd;

            connection = sqlconn.ConnectionString;

            return connection;
        }

        /// <summary>
        /// Gets the actual sql connection string
        /// </summary>
        public void GetConnection()
        {
            CurrentConnection = Definintions.Instance.CurrentSqlConnection;
        }

        public String ChangeSqlConnection(String username, String pwd, Boolean trusted)
        {
            String message = string.Empty;
            string sqlconnection = string.Empty;

            // Without a server nothing is built, and CurrentConnection stays unchanged.
            if (!string.IsNullOrEmpty(this.SelectedServer))
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                builder.DataSource = this.SelectedServer;
                // A null database, user name or password becomes an empty string before it goes
                // into the builder.
                builder.InitialCatalog = this.SelectedDatabase ?? string.Empty;
                builder.IntegratedSecurity = trusted;
                if (!trusted)
                {
                    builder.UserID = username ?? string.Empty;
                    builder.Password = pwd ?? string.Empty;
                }
                // Every built string has multiple active result sets enabled and the application
                // name set to 'EntityFramework'.
                builder.MultipleActiveResultSets = true;
                builder.ApplicationName = "EntityFramework";
                sqlconnection = builder.ConnectionString;

                // CurrentConnection is updated before the open test, so it holds the new string
                // even when opening fails.
                CurrentConnection = sqlconnection;
                try
                {
                    // Opening and closing once shows that the server, database and credentials are
                    // accepted; any failure is logged, and the caller gets a fixed message instead
                    // of the exception text.
                    SqlConnection l_conn = new SqlConnection(sqlconnection);
                    l_conn.Open();
                    l_conn.Close();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                    message = @"Could not open sql connection";
                }

                // An empty string means success, and SaveSqlConnection tests for exactly that.
                return message;
            }
            else
            {
                message = @"No database and no server selected";
                Logger.Log(message);
                return message;
            }
        }

        public Boolean FullConnectionTest(String user, SecureString pwd)
        {
            // The second test runs only when TestConnection() fails, for example when no database
            // is selected and CurrentConnection is empty.
            Boolean success = TestConnection() || TestConnection(user, pwd);

            // Overwrites any message the tests set, so only the translated success or error text
            // remains.
            if (success)
                Message = LanguageHelper.Translate("SqlConnectionSuccess");
            else
                Message = LanguageHelper.Translate("Error");

            return success;
        }
        /// <summary>
        /// Tests the connection of the standard user to the ms sql server
        /// </summary>
        /// <returns></returns>
        public bool TestConnection()
        {
            EFHelper helper = new EFHelper();

            // Tests with the selected database and server when both are set. If either is missing
            // it tests the whole CurrentConnection string instead, and with neither available it
            // returns false without changing Message.
            if (!String.IsNullOrEmpty(this.SelectedDatabase) && !String.IsNullOrEmpty(this.SelectedServer))
            {
                try
                {
                    String connection = helper.TestConnection(this.SelectedDatabase, this.SelectedServer);
                    // EFHelper signals success with an empty string; any other text is shown in
                    // Message.
                    if (connection == string.Empty)
                    {
                        return true;
                    }
                    else
                    {
                        Message = connection;
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                    Message = ex.Message;
                    return false;
                }
            }
            else if (!String.IsNullOrEmpty(this.CurrentConnection))
            {
                try
                {
                    String connection = helper.TestConnection(this.CurrentConnection);
                    if (connection == string.Empty)
                    {
                        return true;
                    }
                    else
                    {
                        Message = connection;
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                    Message = ex.Message;
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Tests the connection of the administrator to the ms sql server
        /// </summary>
        /// <returns></returns>
        public bool TestConnection(String username, SecureString pwd)
        {
            EFHelper l_helper = new EFHelper();

            try
            {
                // Locks the SecureString against further changes before it is passed on; a null
                // pwd throws here and is caught below, giving false.
                pwd.MakeReadOnly();
                // Unlike TestConnection(), this overload passes the server and database without
                // checking for null or empty values.
                String connection = l_helper.TestConnection(this.SelectedDatabase, this.SelectedServer, username, pwd);
                if (connection == string.Empty)
                    return true;
                else
                {
                    Message = connection;
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                Message = ex.Message;
                return false;
            }
           
        }
        

        #endregion
    }

}
