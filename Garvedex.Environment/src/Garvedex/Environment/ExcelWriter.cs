/*
 * Exports a DataTable into a new Excel workbook through COM automation, writing the column names
 * in one row and each data row below it, cell by cell. The constructor runs ExcelTest.TestNew
 * first and throws unless Excel could be started at that moment. Write uses FilePath as already
 * set and saves, or shows the workbook when no path is set; the two overloads taking preRows first
 * ask for a path through a save dialog, put the preRows lines above the table and report an
 * outcome code. Failures inside the writing steps are caught and logged through Logger rather than
 * thrown.
 */
using System;
using Microsoft.Office.Interop.Excel;
using System.Data;
using System.Windows.Forms;
using Garvedex.Environment.Helper;

namespace Garvedex.Environment
{
    public class ExcelWriter : IFileWriter
    {
        public String FilePath { get; set; }
        public System.Data.DataTable DataTbl { get; set; }

        public ExcelWriter(System.Data.DataTable dt)
        {
            ExcelTest test = new ExcelTest();
            int excel = test.TestNew();
            // 0 stores the table, 2 throws "Excel not installed.", and 1 or any other value throws
            // "Couldn't start Excel".
            switch (excel) {
                case 0: { 
                    DataTbl = dt; 
                    break; }
                case 2: { throw new Exception("Excel not installed."); }
                default: { throw new Exception("Couldn't start Excel");}                
            }                 
        }

        // Write to Instance of Excel in background     

        public void Write()
        {
            try
            {
                // Checked inside the try, so a null or column-less table is logged rather than
                // thrown to the caller.
                if (DataTbl == null || DataTbl.Columns.Count == 0)
                    throw new Exception("ExportToExcel: Null or empty input table!\n");

                // A new Excel process gets a fresh workbook, and its active sheet receives the
                // data.
                Microsoft.Office.Interop.Excel.Application excel = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                excel.Workbooks.Add(Type.Missing);

                _Worksheet workSheet = (_Worksheet)excel.ActiveSheet;

                // column headings               
                for (int i = 0; i < DataTbl.Columns.Count; i++)
                {
                    // Excel cells are 1-based: table column i goes to sheet column i+1 and
                    // headings fill row 1.
                    workSheet.Cells[1, i + 1] = DataTbl.Columns[i].ColumnName;
                }

                // filling columns according to type of value int, text ecc...
                for (int i = 0; i < DataTbl.Rows.Count; i++)
                {
                    for (int j = 0; j < DataTbl.Columns.Count; j++)
                    {
                        // Data row i lands on sheet row i+2, below the headings; each value is
                        // assigned as it is, so Excel decides how to store it.
                        workSheet.Cells[i + 2, j + 1] = DataTbl.Rows[i][j];
                    }
                }

                // With a path the sheet is saved and Excel quits; a save failure is logged and
                // skips the Quit call. Without a path the filled workbook is made visible and left
                // open for the user.
                if (FilePath != null && FilePath != "")
                {
                    try
                    {
                        workSheet.SaveAs(FilePath);
                        excel.Quit();
                        Console.WriteLine("Excel file saved!");
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("ExportToExcel: Excel file could not be saved! Check filepath.\n" + ex.Message);
                    }
                }
                else
                {   // no filepath is given
                    excel.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ExportToExcel: \n" + ex.Message);
            }
        }

        /// <summary>
        /// Shows a modal save dialog in the user's documents folder, proposing the table name with
        /// special characters removed; on OK it stores the chosen name in FilePath and returns
        /// true, otherwise it returns false and leaves FilePath unchanged.
        /// </summary>
        private bool GetFilePath()
        {
            SaveFileDialog fdlg = new SaveFileDialog();
            fdlg.Filter = "Excel files (*.xlsx)|*.xlsx";     
            fdlg.DefaultExt = "xlsx";
            if (DataTbl != null)
                fdlg.FileName = StringHelper.RemoveSpecialCharacters(DataTbl.TableName);
            fdlg.FilterIndex = 0;
            fdlg.CheckFileExists = false;
            fdlg.RestoreDirectory = true;
            fdlg.Title = "Export Excel File To";
            fdlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            if (fdlg.ShowDialog() == DialogResult.OK)
            {                
                FilePath = fdlg.FileName;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// feedback: 4 = dialog cancelled, 3 = null or column-less table, 2 = saving failed, 1 =
        /// other failure (logged), 0 = saved.
        /// </summary>
        public void Write(String[] preRows, out int feedback)
        {
            //do this in class to make interface working
            if (!GetFilePath())
            {
                // Cancelling ends here, before any Excel instance is created.
                feedback = 4;
            }
            else
            {
                // Starts at 1 so that an exception caught by the outer handler, which does not set
                // feedback, is reported as a general failure.
                feedback = 1;
                try
                {
                    if (DataTbl == null || DataTbl.Columns.Count == 0)
                    {
                        feedback = 3;
                        return;
                    }                       

                    Microsoft.Office.Interop.Excel.Application excel = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                    excel.Workbooks.Add(Type.Missing);

                    _Worksheet workSheet = (_Worksheet)excel.ActiveSheet;
                    
                    // Setting the text format before writing makes Excel store the assigned values
                    // as text instead of converting them.
                    workSheet.Columns.NumberFormat = "@";                   

                    int preRowsCount = 0;
                    // With two preRows, rows 1 and 2 get the lines, row 3 is left blank and
                    // preRowsCount becomes 3, so headings go to row 4 and data starts at row 5;
                    // with no preRows headings stay in row 1.
                    if (preRows.Length != 0)
                    {
                        for (int i = 0; i < preRows.Length; i++)
                        {
                            workSheet.Cells[1 + i, 1] = preRows[i];
                        }
                        workSheet.Cells[1 + preRows.Length, 1] = "";
                        preRowsCount = preRows.Length + 1;
                    }

                    // column headings               
                    for (int i = 0; i < DataTbl.Columns.Count; i++)
                    {
                        workSheet.Cells[1+preRowsCount, i + 1] = DataTbl.Columns[i].ColumnName;
                    }

                    // filling columns according to type of value int, text ecc...
                    for (int i = 0; i < DataTbl.Rows.Count; i++)
                    {
                        for (int j = 0; j < DataTbl.Columns.Count; j++)
                        {   
                            workSheet.Cells[i + 2+preRowsCount, j + 1] = DataTbl.Rows[i][j];
                        }
                    }

                    // Applies the text format again to the whole filled range after writing.
                    workSheet.UsedRange.NumberFormat = "@";

                    if (FilePath != null && FilePath != "")
                    {
                        try
                        {
                            // SaveCopyAs writes the file; marking the workbook as saved afterwards
                            // lets Quit close Excel without a save prompt.
                            excel.ActiveWorkbook.SaveCopyAs(FilePath);
                            excel.ActiveWorkbook.Saved = true;
                            excel.Quit();
                            feedback = 0;
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(ex);
                            feedback = 2;
                        }
                    }
                    else
                    {   // filePath is not given                        
                        excel.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    // feedback keeps its starting value 1 on this path.
                    Logger.Log("ExportToExcel: \n" + ex.Message);
                }
            }                        
        }



        /// <summary>
        /// Same layout as Write(preRows, out feedback), but without the text number format, so
        /// Excel may convert values, and a failed save gives 4. It saves through the worksheet's
        /// SaveAs instead of a copy.
        /// </summary>
        public void fWrite(String[] preRows, out int feedback)
        {
            //do this in class to make interface working
            if (!GetFilePath())
            {
                feedback = 4;
            }
            else
            {
                feedback = 1;
                try
                {
                    if (DataTbl == null || DataTbl.Columns.Count == 0)
                    {
                        feedback = 3;
                        return;
                    }

                    Microsoft.Office.Interop.Excel.Application excel = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                    excel.Workbooks.Add(Type.Missing);

                    _Worksheet workSheet = (_Worksheet)excel.ActiveSheet;

                    int preRowsCount = 0;
                    // Same layout as the other overload: preRows lines, one blank row, then
                    // headings and data shifted down by preRowsCount.
                    if (preRows.Length != 0)
                    {
                        for (int i = 0; i < preRows.Length; i++)
                        {
                            workSheet.Cells[1 + i, 1] = preRows[i];
                        }
                        workSheet.Cells[1 + preRows.Length, 1] = "";
                        preRowsCount = preRows.Length + 1;
                    }

                    // column headings               
                    for (int i = 0; i < DataTbl.Columns.Count; i++)
                    {
                        workSheet.Cells[1 + preRowsCount, i + 1] = DataTbl.Columns[i].ColumnName;
                    }

                    // filling columns according to type of value int, text ecc...
                    for (int i = 0; i < DataTbl.Rows.Count; i++)
                    {
                        for (int j = 0; j < DataTbl.Columns.Count; j++)
                        {
                            workSheet.Cells[i + 2 + preRowsCount, j + 1] = DataTbl.Rows[i][j];
                        }
                    }

                    if (FilePath != null && FilePath != "")
                    {
                        try
                        {
                            workSheet.SaveAs(FilePath);                            
                            excel.Quit();
                            feedback = 0;
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(ex);
                            // A save failure here reports 4, which is also the code for a
                            // cancelled dialog.
                            feedback = 4;
                        }
                    }
                    else
                    {   // filePath is not given                        
                        excel.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    // Failures before saving leave feedback at 1.
                    Logger.Log("ExportToExcel: \n" + ex.Message);
                }
            }
        }
    }
}
