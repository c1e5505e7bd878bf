/*
 * Shows a Windows open-file dialog that allows several files to be picked, and returns the chosen
 * paths.
 */
using Microsoft.Win32;
using System.Collections.ObjectModel;
using System.Linq;

namespace Garvedex.PathoLibrary
{
    public class Dialogs
    {
        public ObservableCollection<string> ShowDialog()
        {
            OpenFileDialog ofd = new OpenFileDialog() {

                Multiselect = true,
                RestoreDirectory = true,
                Title = "Select the files you want to import {csv,txt,xls(x)}",
                Filter = "csv files (*.csv)|*.csv|csv files (*.txt)|*.txt|Excel 1997 (*.xls)|*.xls|Excel 2007 (*.xlsx)|*.xlsx|All files (*.*)|*.*",
                
            };
            // Stays null when the user cancels or closes the dialog, so callers must handle null;
            // otherwise it holds every selected full path.
            ObservableCollection<string> Result = null;
            if (ofd.ShowDialog() == true)
                Result = new ObservableCollection<string>(ofd.FileNames.ToList<string>());

            return Result;
        }
    }
}
