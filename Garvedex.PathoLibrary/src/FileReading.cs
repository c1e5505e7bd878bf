/*
 * Passes each path in a list to FileTransfer.TransferRun in turn and reports progress through
 * Message, which raises PropertyChanged. LoadFiles stores the list and runs GetFiles in
 * single-line mode; GetFiles copies FiList, so the list must be set first. A positive TransferRun
 * result marks the file as done with errors, and each outcome is also logged.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;

namespace Garvedex.PathoLibrary
{
    public class FileReading : INotifyPropertyChanged
    {
        private string _Message;

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        private ObservableCollection<string> FiList { get; set; }
        private FileTransfer ftr { get; set; }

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

        public void LoadFiles(ObservableCollection<string> Lst)
        {
            FiList = FiList ?? new ObservableCollection<string>();
            FiList = Lst;
                        
            GetFiles(false);
        }

        /// <summary>
        /// With AsList true, each file appends lines to Message as a running report; with false,
        /// Message is replaced by the current file and then by its outcome. It iterates over a copy
        /// of FiList.
        /// </summary>
        public void GetFiles(bool AsList)
        {            
            ftr = ftr ?? new FileTransfer();
            ObservableCollection<string> ListToHandle = new ObservableCollection<string>(FiList);
            foreach (string FileName in ListToHandle)
            {
                int result = 0;
                if (AsList)
                {

                    Message = Message + FileName + Environment.NewLine;

                    result = ftr.TransferRun(FileName);
                    string MessageLine = "\"" + ShortenFileName(FileName) + "\": ... done! " + (result > 0 ? "with ERRORS" : string.Empty);
                    Message = Message + MessageLine + Environment.NewLine;
                    Logging.Log("GetFiles AsList", MessageLine);
                }
                else
                {
                    Message = FileName;

                    result = ftr.TransferRun(FileName);
                    Message = "\"" + ShortenFileName(FileName) + "\": ... done! " + (result > 0 ? "with ERRORS" : string.Empty);
                    Logging.Log("GetFiles AsLine", Message);
                }
            // Pauses half a second after each file, blocking the calling thread.
            System.Threading.Thread.Sleep(500);
            }            
        }       

        /// <summary>
        /// A path under 20 characters, or null, comes back unchanged. Otherwise it returns the
        /// first 3 characters, " ... " and the last 20, so a 40-character path becomes 28
        /// characters.
        /// </summary>
        private string ShortenFileName(string FileName)
        {
            if (FileName == null || FileName.Length < 20)
                return FileName;
            return FileName.Substring(0, 3) + " ... " + FileName.Substring(FileName.Length - 20);
        }
    }
}
