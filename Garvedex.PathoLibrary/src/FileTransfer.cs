/*
 * Imports one file into SQL Server by reading it with ExternFiles. Only if the read succeeded and
 * produced rows is its table passed to DataTableToSQLServer. TransferRun returns 0 on success, and
 * 1 when reading reported errors or a CSV header was not recognised. Each run uses a new
 * ExternFiles and drops it afterwards.
 */
namespace Garvedex.PathoLibrary
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.IO;

    public class FileTransfer : INotifyPropertyChanged
    {
        private ExternFiles _ext { get; set; }
        private String _TransferMessage { get; set; }
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        public String TransferMessage
        {
            get { return _TransferMessage; }
            set
            {
                if (_TransferMessage != value) { _TransferMessage = value; PropertyChanged(this, new PropertyChangedEventArgs("TransferMessage")); }
            }
        }

        public int TransferRun(String FileName)
        {
            int iRet = 0;
            _ext = _ext ?? new ExternFiles();
            DataTable dt = new DataTable();
            ResultStruct rstruct = new ResultStruct();
            String[] CurCol = new String[] { };
            if (!String.IsNullOrEmpty(FileName))
            {
                string extension = Path.GetExtension(FileName);
                // The extension match is case-sensitive: only exact .xls or .xlsx go to ReadExcel,
                // and every other extension, including upper-case variants, is read as CSV.
                switch (extension)
                {
                    case ".xls":
                    case ".xlsx":
                        rstruct = _ext.ReadExcel(FileName);
                        if (rstruct.Errors > 0)
                            iRet++;
                        CurCol = _ext.CurrentColumnHeader;
                        break;
                    default:
                        rstruct = _ext.ReadCSV(FileName);
                        // A null result from ReadCSV is treated as an unknown header, logged, and
                        // counted as one error.
                        if (rstruct == null)
                        {
                            Logging.Log(@"TransferRun", @"Unbekannten Header entdeckt");
                            iRet++;
                        }
                        else if (rstruct != null && rstruct.Errors > 0)
                            iRet++;
                        CurCol = _ext.CurrentColumnHeader;
                        break;
                }
            }
            if (iRet == 0 && dt != null && rstruct != null && rstruct.dt.Rows.Count > 0)
                _ext.DataTableToSQLServer(rstruct.dt);
            dt = null;
            _ext = null;
            return iRet;
        }
    }
}
