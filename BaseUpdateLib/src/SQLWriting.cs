/*
 * Runs SQL text against the shared connection in CommonData.Connexion. If that connection is
 * missing or not open, a new ServerData is used to reopen it first. One SqlCommand is created on
 * first use and reused for every later call. Its completion event and any caught error are
 * reported through MessageText, which raises PropertyChanged for bound listeners. In debug mode
 * the statement is appended to a file instead of being executed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using oHGhFsByhgvX4gt5rc5;

namespace BaseUpdateLib
{
  public sealed class SQLWriting : INotifyPropertyChanged
  {
    #region " Fields "

    private SqlCommand sqlCommand;
    private String strMessageText;

    #endregion " Fields "

    #region Events

    public event PropertyChangedEventHandler PropertyChanged;
    private void OnPropertyChanged(String propertyName)
    {
      if (this.PropertyChanged != null)
      {
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    /// <summary>
    /// Raised by the reused command after each statement it runs; it sets a fixed message so
    /// listeners see that the statement completed.
    /// </summary>
    private void Command_StatementCompleted(object sender, StatementCompletedEventArgs e)
    {
      this.MessageText = lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(2088491332 ^ 2088470392);
    }

    #endregion

    #region Properties

    //When someone write a message to the form, then inserted in here then sent to the form
    public String MessageText
    {
      get { return this.strMessageText; }
      set
      {
        // Only a changed value raises the notification, so assigning the same text twice notifies
        // once.
        if (this.strMessageText != value)
        {
          this.strMessageText = value;
          this.OnPropertyChanged(lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(513396608 ^ 513396506));
        }
      }
    }

    #endregion

    #region " Routines "

    /// <summary>
    /// CommonData.Connexion may be null here. A fresh ServerData is used only to reopen the
    /// shared connection.
    /// </summary>
    public void ReConnectServer()
    {
      // Does nothing while the shared connection is open. Otherwise TryToConnect replaces
      // CommonData.Connexion, which becomes null if opening fails.
      if ((CommonData.Connexion == null) || (CommonData.Connexion.State != ConnectionState.Open))
      {
        ServerData _SD = new ServerData();
        _SD.TryToConnect();
        _SD = null;
      }
    }

    /// <summary>
    /// Returns false for null or empty text, when no open connection is available, or when an
    /// exception is caught. Returns true once the statement has been executed or, in debug mode,
    /// written to the file.
    /// </summary>
    public Boolean SQLWrite(String sSQL)
    {
      Boolean HasError = false;

      if (String.IsNullOrEmpty(sSQL))
        return false;

      if (this.sqlCommand == null)
      {
        this.sqlCommand = new SqlCommand();
        this.sqlCommand.StatementCompleted += new StatementCompletedEventHandler(this.Command_StatementCompleted);
      }

      try
      {
        this.ReConnectServer();

        if ((CommonData.Connexion != null) && (CommonData.Connexion.State == ConnectionState.Open) && (!String.IsNullOrEmpty(sSQL)))
        {
          this.sqlCommand.Connection = CommonData.Connexion;
          this.sqlCommand.CommandText = sSQL;
          this.sqlCommand.CommandType = CommandType.Text;
          this.sqlCommand.CommandTimeout = 30;
          if (!CommonData.IsDebug)
            this.sqlCommand.ExecuteScalar();//Execute the sql writing command
          else
            DataFile.WriteToFile(sSQL + Environment.NewLine);
          HasError = true;
        }
      }
      catch (Exception ex)
      {
        DataFile.WriteToFile(lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(1387539417 ^ 1387573709) + ex.Message + Environment.NewLine);
        this.MessageText = lK0HYYBxVePXhhwsYsY.l4TMWGMEw8(986561751 ^ 1327053475 ^ 1976835168) + ex.Message;
      }

      return HasError;
    }
    #endregion
  }
}
