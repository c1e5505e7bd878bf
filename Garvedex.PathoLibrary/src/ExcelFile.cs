/*
 * Holds Excel interop handles and a Message property for data binding. Setting Message to a new
 * value raises PropertyChanged, and a file dialog's FileOk handler records whether a file was
 * chosen.
 */
namespace Garvedex.PathoLibrary
{
    using System;
    using System.ComponentModel;
    using Microsoft.Office.Interop.Excel;
    using System.Windows.Controls;

    public class ExcelFile : INotifyPropertyChanged
    {
        Application xlApp { get; set; }
        Workbook xlWorkBook { get; set; }
        Worksheet xlWorkSheet { get; set; }
        private string _Message { get; set; }
        private Boolean IsFileSelected { get; set; }
        
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        public string Message
        {
            get { return _Message; }
            set
            {
                if (_Message != value) { _Message = value; PropertyChanged(this, new PropertyChangedEventArgs("Message")); }
            }
        }

        private void On_FileOk(object sender, CancelEventArgs e)
        {
            // A dialog result that was not cancelled counts as a selection.
            IsFileSelected = !e.Cancel;
        }
    }
}
