/*
 * Manages the connection to a SQL Server instance and stores it in CommonData.Connexion, where
 * SQLWriting reuses it. TryToConnect closes any open shared connection and replaces it with the
 * result of OpenConnection. OpenConnection builds a connection string from the CommonData
 * credentials and server name, and attaches InfoMessage and StateChange handlers before opening.
 * Those handlers, GetServerList and GetDatabaseList all report through MessageText and
 * ServerConnected, which raise PropertyChanged for a bound view.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.ObjectModel;
using oHGhFsByhgvX4gt5rc5;

namespace BaseUpdateLib
{
  public sealed class ServerData : INotifyPropertyChanged
  {
    #region " Fields "

    private String strMessageText;
    private Boolean serverConnected;
    private String unusedText;
    private SqlConnection sqlConnection;

    #endregion " Fields "

    #region Events

    /// <summary>
    /// The empty delegate initialiser means the event starts with a handler, so the null check
    /// below does not skip raising it.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged = delegate { };
    private void OnPropertyChanged(String propertyName)
    {
      if (this.PropertyChanged != null)
      {
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    #endregion

    #region Properties

    //When someone write a message to the form, then inserted in here then sent to the form
    public String MessageText
    {
      get { return this.strMessageText; }
      set
      {
        if (this.strMessageText != value)
        {
          this.strMessageText = value;
          this.OnPropertyChanged(lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(-687800354 ^ -687800508));
        }
      }
    }

    public String SelectedServer
    {
      // Backed by CommonData.ServerName, so the value is shared by every ServerData and is read by
      // OpenConnection.
      get { return CommonData.ServerName; }
      set
      {
        if (CommonData.ServerName != value)
        {
          CommonData.ServerName = value;
          this.OnPropertyChanged(lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(unchecked(1996564598 + 1276730796) ^ -1021701218));
        }
      }
    }

    public Boolean ServerConnected
    {
      get { return this.serverConnected; }
      set
      {
        if (this.serverConnected != value)
        {
          this.serverConnected = value;
          this.OnPropertyChanged(lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(-583884277 ^ -583911535));
        }
      }
    }

    #endregion Properties

    #region " Routines "

    private SqlConnection OpenConnection()
    {
      // Cleared first; only Connection_StateChange sets it back to true.
      this.ServerConnected = false;
      // An empty password selects Windows integrated security. An empty user name falls back to
      // the current domain and user name joined by fixed text.
      SqlConnectionStringBuilder sqlBld = new SqlConnectionStringBuilder()
      {
        ConnectTimeout = 15,
        IntegratedSecurity = String.IsNullOrEmpty(CommonData.UserPwd),
        UserID = String.IsNullOrEmpty(CommonData.UserName) ? Environment.UserDomainName + lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(-258417704 ^ -258420066) + Environment.UserName : CommonData.UserName,
        Password = String.IsNullOrEmpty(CommonData.UserPwd) ? String.Empty : CommonData.UserPwd,
        DataSource = CommonData.ServerName,
        MultipleActiveResultSets = true
      };

      try
      {
        // A new connection object is built only when none exists or the old one is closed; any
        // other existing object is reused.
        if ((this.sqlConnection == null) || (this.sqlConnection.State == System.Data.ConnectionState.Closed))
          this.sqlConnection = new SqlConnection(sqlBld.ConnectionString);

        this.sqlConnection.InfoMessage += new SqlInfoMessageEventHandler(this.Connection_InfoMessage);
        this.sqlConnection.StateChange += new StateChangeEventHandler(this.Connection_StateChange);
        this.sqlConnection.Open();

        return this.sqlConnection;
      }
      catch (Exception)
      {
        // Any failure while building or opening sets a message and returns null, which
        // TryToConnect then stores in CommonData.Connexion.
        this.MessageText = lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(-265070422 >> 6 ^ -4172480);

        this.ServerConnected = false;
        return null;
      }
    }

    private void Connection_InfoMessage(object sender, SqlInfoMessageEventArgs e)
    {
      String newMessage = e.Message;
      // Info messages containing one particular text are dropped; every other message replaces
      // MessageText, with a newline appended.
      if (!e.Message.Contains(lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(-2036648013 ^ -2036617239)))
      {
        this.MessageText = newMessage + Environment.NewLine;
      }
    }
    private void Connection_StateChange(object sender, StateChangeEventArgs e)
    {
      System.Data.ConnectionState sqlState = e.OriginalState;
      // Compares the lower-cased name of the new state with a fixed text. On a match it sets a
      // message and ServerConnected becomes true.
      if (e.CurrentState.ToString().ToLower() == lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(1685222098 ^ 1685252780))
      {
        this.MessageText = lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(-629731886 ^ -629697192);
        this.ServerConnected = true;
      }
    }

    public ObservableCollection<String> GetServerList()
    {
      this.MessageText = lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(-943648772 >> 6 ^ -14705429);
      ObservableCollection<String> servers = new ObservableCollection<String>();
      // Enumerates the SQL Server instances visible on the network. This call sits outside the
      // try, so its exceptions reach the caller.
      DataTable dt = SqlDataSourceEnumerator.Instance.GetDataSources();
      try
      {
        foreach (DataRow sRow in dt.Rows)
        {
          // Each entry is the first column's value, then separator text only when the second
          // column is non-empty, then the third column's value.
          servers.Add(String.Concat(sRow[lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(unchecked(1996564598 + 1276730796) ^ -1021673018)],
          (!String.IsNullOrEmpty(sRow[lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(-1677782329 ^ -1677751327)].ToString()) ? lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(-2125326883 ^ -2125325157) : String.Empty),
          sRow[lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(1695451313 ^ 2084355655 ^ 422752208)]));
        }
        dt = null;
      }
      catch { }

      if (servers.Count == 0)
        this.MessageText = lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(unchecked(824884976 + -1495883221) ^ -670959527);
      else
      {
        this.MessageText = lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(1555602543 ^ 1555563803);
      }

      // Returned as a new collection sorted with the default string comparer.
      servers = new ObservableCollection<String>(servers.OrderBy(a => a));

      return servers;
    }

    public ObservableCollection<String> GetDatabaseList()
    {
      ObservableCollection<String> collection = new ObservableCollection<String>();

      if (CommonData.Connexion == null || CommonData.Connexion.State != System.Data.ConnectionState.Open)
        return collection;

      string connectionString = CommonData.Connexion.ConnectionString;

      try
      {
        // An empty schema result yields a single placeholder entry. Otherwise a fixed first entry
        // is added and then the names, and the collection is kept sorted. Any exception leaves
        // whatever was collected so far.
        DataTable databases = CommonData.Connexion.GetSchema(lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(-1085799816 ^ -1085760552));

        if (databases.Rows.Count == 0)
          collection.Add(lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(-1055289786 >> 2 ^ -263783897));
        else
        {
          collection.Add(lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(513396608 ^ 513365558));
          foreach (DataRow database in databases.Rows)
          {
            string databaseName = database[lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(248990960 ^ 249025834)].ToString();
            collection.Add(databaseName);
            collection = new ObservableCollection<String>(collection.OrderBy(a => a));
          }
        }
      }
      catch { }

      return collection;
    }

    public void TryToConnect()
    {
      // An open shared connection is closed before it is replaced, so any other holder of the old
      // reference sees it closed.
      if (CommonData.Connexion != null)
      {
        if (CommonData.Connexion.State == ConnectionState.Open)
          CommonData.Connexion.Close();
        CommonData.Connexion = this.OpenConnection();
      }
      else
        CommonData.Connexion = this.OpenConnection();
    }
    #endregion
  }
}
