using System;
using System.ComponentModel;
using System.Data;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Windows;

using System.Data.SqlClient;

namespace Garvedex.NortaDor
{
    /// <summary>
    /// Implementiert Nachrichtenaustausch und SQLServer Netzwerkprüfung
    /// </summary>
    public class Database : INotifyPropertyChanged
    {
        string _Message;
        SqlCommand _Com;
        /// <summary>
        /// SQL-Basis der Verbinungszeichenfolge
        /// </summary>
        public string SQLConnString { get; set; }
        /// <summary>
        /// Infotext für Anwender, der per Bind mit GUI ausgetauscht wird
        /// </summary>
        public string Message
        {
            get { return _Message; }
            set
            {
                if (_Message != value)
                {
                    _Message = value;
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("Message"));
                }
            }
        }
        /// <summary>
        /// Wird bei Änderung einer Eigenschaft ausgelöst
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (sender, e) => { };
        /// <summary>
        /// Prüft, ob die Verbindung geöffnet ist
        /// </summary>
        /// <returns></returns>
        public bool IsConnected()
        {
            bool Ret = false;
            if (Commons.sCon != null && Commons.sCon.State == ConnectionState.Open) Ret = true;
            return Ret;
        }
        /// <summary>
        /// Verbindung über die Einstellerklasse Database aufbauen. hier wird bei Bedarf der Connectionstring
        /// von der Einstellerklasse genommen und somit wären alle Methoden in der Basisklasse auch aus der abgeleiteten benutzbar
        /// </summary>
        public SqlConnection ConnectTo()
        {
            // Each call builds a new connection and replaces Commons.sCon, which is shared by
            // every Database instance.
            SQLConnString = GetConnectionString();
            if (Commons.sCon != null) Commons.sCon.Dispose();
            Commons.sCon = new SqlConnection(SQLConnString);
            if (Commons.sCon.State != ConnectionState.Open)
            {
                try
                {
                    Commons.sCon.Open();
                }
                catch (Exception xe)
                {
                    // A failed Open is not rethrown; the returned connection is then closed, and
                    // callers must check its State or IsConnected.
                    Message = xe.Message;
                    Logging.Log("ConnectTo", xe);
                }
            }
            return Commons.sCon;
        }

        public bool ConnectionPossible()
        {
            bool ret = false;
            string confStr = string.Empty;

            confStr = GetConnectionString();
            // This also replaces the shared Commons.sCon, leaving it closed after a successful
            // test.
            Commons.sCon = new SqlConnection(confStr);
            if (Commons.sCon.State != ConnectionState.Open)
            {
                try
                {
                    Commons.sCon.Open();
                    ret = true;
                    Commons.sCon.Close();
                }
                catch (Exception xe)
                {
                    Message = xe.Message;
                    Logging.Log("ConnectionPossible", xe.Message);
                }
            }
            else ret = true;
            return ret;
        }

        /// <summary>
        /// Führt einen SQL-Befehl aus und liefert den Autowert als integer zurück
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public int SQLWrite(string strSQL = "")
        {
            int retValue = 0;
            // The check is a plain substring test on the lower-cased text, so any statement
            // containing one of these words, even inside a name or literal, passes.
            if (strSQL.ToLower().Contains("insert") || strSQL.ToLower().Contains("update") || strSQL.ToLower().Contains("create") || strSQL.ToLower().Contains("delete") || strSQL.ToLower().Contains("alter") || strSQL.ToLower().Contains("drop") || strSQL.ToLower().Contains("into") || strSQL.ToLower().Contains("exec") || strSQL.ToLower().Contains("backup database"))
            {
                try
                {
                    _Com = _Com != null ? _Com : new SqlCommand();
                    // ConnectTo is called on every write, so each statement runs on a freshly
                    // opened connection.
                    ConnectTo();
                    //*** wenn INSRT dann liefert ausführung die autonummer des Inserts zurück
                    _Com.CommandText = strSQL + (strSQL.ToLower().Contains("insert") ? ";SELECT SCOPE_IDENTITY();" : ";");
                    _Com.CommandType = CommandType.Text;
                    _Com.Connection = Commons.sCon;
                    if (strSQL.ToLower().Contains("insert"))
                    {
                        string part = "0";
                        int dgm = 0;
                        try
                        {
                            part = _Com.ExecuteScalar().ToString();
                            // A null identity, such as after an insert into a table without an
                            // identity column, or a non-integer value, yields 0.
                            if (int.TryParse(part, out dgm)) retValue = dgm; else retValue = 0;
                        }
                        catch (Exception xe) { Message = xe.Message; }
                    }
                    else _Com.ExecuteScalar();
                }
                catch (SqlException xe)
                {
                    Message = xe.Message;
                    return 0;
                }
                catch (Exception xe)
                {
                    Message = xe.Message;
                    return 0;
                }
            }
            else
            {
                // Statements without any of the keywords are not run and the method returns 0.
                Message = "SQLWrite:\nKein geeigneter SQL-String übergeben";
            }

            return retValue;
        }

        /// <summary>
        /// erzeugt einen Verbindungsstring auf der Basis aller ggf vorhandenen Informationen
        /// </summary>
        /// <returns></returns>
        string GetConnectionString()
        {
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
            //Und hier wird der Übersicht halber die Steuerung der Verbindung mit Garvedex-spezifischen Werten ersetzt.
            sqlBuilder.DataSource = Commons.ServerName;
            // Integrated security is chosen only when GarvedexUser equals the current Windows
            // account name; GarvedexUser must not be null or this throws.
            sqlBuilder.IntegratedSecurity = Commons.GarvedexUser.ToLower() == WindowsIdentity.GetCurrent().Name.ToLower() ? true : false;
            sqlBuilder.UserID = Commons.GarvedexUser;
            sqlBuilder.Password = Commons.GarvedexPwd;
            sqlBuilder.MultipleActiveResultSets = true;
            //Pooling bei Anmeldung per Windowsidendity erfordert Anmeldung als Garvedex-Benutzer da sonst ein Pool WinIdent im Pool an einen Henrybenutzer zurückgeliefert wird, der dort gebremst wird!!
            sqlBuilder.Pooling = false;
            // An empty timeout setting falls back to 50 seconds; a non-numeric one makes int.Parse
            // throw.
            sqlBuilder.ConnectTimeout = int.Parse(string.IsNullOrEmpty(Commons.ConnectionTimeOut) ? "50" : Commons.ConnectionTimeOut);
            return sqlBuilder.ConnectionString;
        }
    }
}
