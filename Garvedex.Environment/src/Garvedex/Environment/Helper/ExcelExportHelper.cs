/*
 * Exports a DataTable to an Excel file through ExcelWriter and maps the writer's result code to a
 * translated success or error message box, while GetExportPath returns the folder that
 * UserControlHelper.FolderPath yields.
 */
using Garvedex.Environment.GarvedexObjects;
using System;
using System.Data;
using System.Windows;

namespace Garvedex.Environment.Helper
{
    public static class ExcelExportHelper
    {
        /// <summary>
        /// Get Export Path
        /// </summary>
        /// <param name="sender">Dependency Object</param>
        /// <returns>Export Path</returns>
        public static string GetExportPath(DependencyObject sender)
        {
            return UserControlHelper.FolderPath("Export to", sender);
        }

        /// <summary>
        /// Export To Execel
        /// </summary>
        /// <param name="dt">Data Table</param>
        /// <param name="preRows">Pre Rows</param>
        /// <param name="fileName">File Name</param>
        public static void ExportToExcel(DataTable dt, string[] preRows, string fileName)
        {
            // errCode starts at 1, so a null table skips the writer and shows the message for code
            // 1.
            int errCode = 1;

            if (dt != null)
            {
                dt.TableName = fileName;
                var excelWriter = new ExcelWriter(dt);
                excelWriter.Write(preRows, out errCode);
            }

            // Codes 0 to 3 each select one message key; any other code shows no message at all.
            switch (errCode)
            {
                case 0:
                    UserControlHelper.ShowMessageBoxSuccess("ExcelExportSuccess");
                    break;
                case 1:
                    UserControlHelper.ShowMessageBoxErrorTranslated("EmailError", "Error");
                    break;
                case 2:
                    UserControlHelper.ShowMessageBoxErrorTranslated("ExcelFilePathError", "Error");
                    break;
                case 3:
                    UserControlHelper.ShowMessageBoxErrorTranslated("NullOrEmptyTableError", "Error");
                    break;
            }
        }
    }
}
