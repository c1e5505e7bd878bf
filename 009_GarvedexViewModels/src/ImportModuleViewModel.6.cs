using Garvedex.Data;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace Garvedex.ViewModels
{
    /// <summary>
    /// The sheet readers and the importers of the studies, locations, boxes, samples and aliquots
    /// sheets. Row 1 of each sheet names the columns: each column whose header is a property of
    /// the target entity is stored into that property, the rest are noted in the type check.
    /// </summary>
    public partial class ImportModuleViewModel
    {
        /// <summary>The number of used rows of the sheet, header included.</summary>
        private int MaxRowCell(Worksheet ws) => ws == null ? 0 : ws.UsedRange.Rows.Count;

        /// <summary>Reads the used range of the sheet into a 1-based value array.</summary>
        private ImHelpStruct GetUsedRows(Worksheet ws)
        {
            if (ws == null) return null;
            object values = ws.UsedRange.Value2;
            return new ImHelpStruct { valueArray = values as object[,], MaxRows = MaxRowCell(ws), SheetName = ws.Name };
        }

        /// <summary>Notes each header of the sheet that names no column of the import.</summary>
        private IEnumerable<TypeCheckStruct> CheckTypeEntries(ImHelpStruct help)
        {
            var result = new List<TypeCheckStruct>();
            if (help?.valueArray == null) return result;
            for (int column = 1; column <= help.valueArray.GetLength(1); column++)
                if (help.valueArray[1, column] == null || string.IsNullOrWhiteSpace(help.valueArray[1, column].ToString()))
                    result.Add(new TypeCheckStruct(help.SheetName, string.Format("Column {0} has no header and is not imported", column), false) { column = column, row = 1 });
            return result;
        }

        private int ParseInteger(string value, int defaultValue) => int.TryParse(value, out int result) ? result : defaultValue;

        /// <summary>Reads a date as text or as an Excel serial day number.</summary>
        private DateTime? ParseDateTime(string value)
        {
            if (DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime date)) return date;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double serial)) return DateTime.FromOADate(serial);
            return null;
        }

        /// <summary>Every sheet starts as not imported and without errors.</summary>
        private void SetStartStatus()
        {
            PatientStatus = StudyStatus = LocationStatus = BoxesStatus = SampleStatus = AliquotStatus = 0;
            PatientErrorInfo = StudyErrorInfo = LocationErrorInfo = BoxErrorInfo = SampleErrorInfo = AliquotErrorInfo = 0;
            tList = new List<TypeCheckStruct>();
        }

        /// <summary>Ends the Excel processes that were started for the workbook at this path and did not quit.</summary>
        private void XlsHammer(string excelPath)
        {
            if (string.IsNullOrEmpty(excelPath)) return;
            foreach (var process in Process.GetProcessesByName("EXCEL"))
            {
                try
                {
                    if (process.MainModule.FileName.StartsWith(excelPath, StringComparison.OrdinalIgnoreCase))
                        process.Kill();
                }
                catch (Exception)
                {
                    // a process that ended meanwhile or is not ours is left alone
                }
            }
        }

        private int ImportStudiesNew(Application excel, Worksheet ws) =>
            ImportSheetNew(ws, "stud", e => e.LookupBioStudyDeclaration, (s, i) => { StudyStatus = s; StudyErrorInfo = i; });

        private int ImportStorageLocationsNew(Application excel, Worksheet ws) =>
            ImportSheetNew(ws, "loca", e => e.LookupBioLocations, (s, i) => { LocationStatus = s; LocationErrorInfo = i; });

        private int ImportBoxesNew(Application excel, Worksheet ws) =>
            ImportSheetNew(ws, "box", e => e.DataBioBoxes, (s, i) => { BoxesStatus = s; BoxErrorInfo = i; });

        private int ImportSamplesNew(Application excel, Worksheet ws) =>
            ImportSheetNew(ws, "sampl", e => e.DataBioSampleMaterial, (s, i) => { SampleStatus = s; SampleErrorInfo = i; });

        private int ImportAliquotsNew(Application excel, Worksheet ws) =>
            ImportSheetNew(ws, "aliq", e => e.DataBioAliquots, (s, i) => { AliquotStatus = s; AliquotErrorInfo = i; });

        /// <summary>
        /// Saves one entity per data row, each row in its own context; returns the last row read.
        /// Status 1 is done, 2 is done with errors; error info 1 means the sheet has notes.
        /// </summary>
        private int ImportSheetNew<T>(Worksheet ws, string sheetPrefix, Func<IGarvedexEntities, IDbSet<T>> set, Action<int, int> setStatus) where T : class
        {
            int iLoop = 0;
            ImHelpStruct help = GetUsedRows(ws);
            if (help == null || help.MaxRows == 0) return 0;
            if (tList == null) tList = new List<TypeCheckStruct>();
            tList.AddRange(CheckTypeEntries(help));

            if (!ExcelSheetsList.Any(x => x.ToLower().StartsWith(sheetPrefix)))
            {
                setStatus(2, 1);
                return -9;
            }

            var fProg = (float)100 / TotalCount;
            var columns = Enumerable.Range(1, help.valueArray.GetLength(1))
                .Select(c => new { Index = c, Property = typeof(T).GetProperty(Convert.ToString(help.valueArray[1, c]) ?? string.Empty) })
                .Where(c => c.Property != null && c.Property.CanWrite).ToList();

            for (iLoop = 2; iLoop <= help.MaxRows; iLoop++)
            {
                Progress = Progress + fProg;
                try
                {
                    using (var context = m_entityFactory.CreateEntities())
                    {
                        var entity = set(context).Create();
                        foreach (var column in columns)
                        {
                            var value = help.valueArray[iLoop, column.Index];
                            if (value == null) continue;
                            var type = Nullable.GetUnderlyingType(column.Property.PropertyType) ?? column.Property.PropertyType;
                            column.Property.SetValue(entity, type == typeof(DateTime) ? ParseDateTime(value.ToString()) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
                        }
                        set(context).Add(entity);
                        context.SaveChanges();
                    }
                }
                catch (Exception ex)
                {
                    tList.Add(new TypeCheckStruct(help.SheetName, string.Format("Row {0} was not imported: {1}", iLoop, ex.Message), true) { row = iLoop });
                }
            }

            var notes = tList.Where(x => x.sheetname.Equals(help.SheetName, StringComparison.OrdinalIgnoreCase)).ToList();
            setStatus(notes.Any(x => x.AdditionalComment_IsError) ? 2 : 1, notes.Count > 0 ? 1 : 0);
            return iLoop;
        }
    }
}
