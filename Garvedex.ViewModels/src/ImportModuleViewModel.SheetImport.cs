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
    /// the target entity is stored into that property, the rest are not imported, and a blank
    /// header is noted in the type check. A column that points at a row of another sheet (a
    /// box's or sample's LocationID, a sample's BioSamplingID, an aliquot's SampleMaterialID)
    /// holds that row's ImportedID and is stored as the id of the row saved for it.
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

        /// <summary>Notes each blank header of the sheet; its column is not imported.</summary>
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
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out double serial)) return DateTime.FromOADate(serial);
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
            ImportSheetNew(ws, "loca", e => e.LookupBioLocations, (s, i) => { LocationStatus = s; LocationErrorInfo = i; }, null, CreateTowersAndRacks);

        private int ImportBoxesNew(Application excel, Worksheet ws) =>
            ImportSheetNew(ws, "box", e => e.DataBioBoxes, (s, i) => { BoxesStatus = s; BoxErrorInfo = i; },
                new Dictionary<string, Func<IGarvedexEntities, int, int?>> { { "LocationID", LocationOfImportedID } });

        private int ImportSamplesNew(Application excel, Worksheet ws) =>
            ImportSheetNew(ws, "sampl", e => e.DataBioSampleMaterial, (s, i) => { SampleStatus = s; SampleErrorInfo = i; },
                new Dictionary<string, Func<IGarvedexEntities, int, int?>>
                {
                    { "LocationID", LocationOfImportedID },
                    { "BioSamplingID", (e, id) => e.DataBioSampling.Where(x => x.ImportedID == id).Select(x => (int?)x.BioSamplingID).FirstOrDefault() }
                });

        private int ImportAliquotsNew(Application excel, Worksheet ws) =>
            ImportSheetNew(ws, "aliq", e => e.DataBioAliquots, (s, i) => { AliquotStatus = s; AliquotErrorInfo = i; },
                new Dictionary<string, Func<IGarvedexEntities, int, int?>>
                {
                    { "SampleMaterialID", (e, id) => e.DataBioSampleMaterial.Where(x => x.ImportedID == id).Select(x => (int?)x.SampleMaterialID).FirstOrDefault() }
                });

        private int? LocationOfImportedID(IGarvedexEntities entities, int importedID) =>
            entities.LookupBioLocations.Where(x => x.ImportedID == importedID).Select(x => (int?)x.LocationID).FirstOrDefault();

        /// <summary>
        /// Gives a saved location its towers and racks, as the first location importer did: an
        /// amount of towers or racks marks the location as having them, and the naming schemes
        /// are passed as 1 (alphabetic), 2 (roman) or 0.
        /// </summary>
        private void CreateTowersAndRacks(IGarvedexEntities entities, LookupBioLocations location)
        {
            if (location.AmountTowers != null) location.HasTowers = 1;
            if (location.AmountRacks != null) location.HasRacks = 1;
            var rackNaming = (location.HasRacks == 1) ? location.NamingRacks : location.NamingRacksPerTower;
            int rackNamingType = (rackNaming == NamingAlphabetic) ? 1 : (rackNaming == NamingRoman) ? 2 : 0;
            int towerNamingType = (location.TowerNaming == NamingAlphabetic) ? 1 : (location.TowerNaming == NamingRoman) ? 2 : 0;
            entities.CreateLocationWithTowersRacks(location.LocationID, location.HasTowers.GetValueOrDefault(), location.AmountTowers.GetValueOrDefault(),
                towerNamingType, (location.HasTowers == 1) ? location.AmountRacksPerTower : location.AmountRacks, rackNamingType);
            entities.SaveChanges();
        }

        /// <summary>
        /// Saves one entity per data row that has a value, each row in its own context, and
        /// deletes the sheet at the end; returns the last row read. A column named in references
        /// holds the ImportedID of another sheet's row and is stored as the id that the lookup
        /// finds; a row whose reference finds nothing is noted as an error and not saved.
        /// afterSave runs in the row's context once the entity is saved. Status 1 is done, 2 is
        /// done with errors; error info 1 means the sheet has notes.
        /// </summary>
        private int ImportSheetNew<T>(Worksheet ws, string sheetPrefix, Func<IGarvedexEntities, IDbSet<T>> set, Action<int, int> setStatus,
            IDictionary<string, Func<IGarvedexEntities, int, int?>> references = null, Action<IGarvedexEntities, T> afterSave = null) where T : class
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
                if (columns.All(c => help.valueArray[iLoop, c.Index] == null || string.IsNullOrWhiteSpace(help.valueArray[iLoop, c.Index].ToString())))
                    continue;
                try
                {
                    using (var context = m_entityFactory.CreateEntities())
                    {
                        var entity = set(context).Create();
                        foreach (var column in columns)
                        {
                            object value = help.valueArray[iLoop, column.Index];
                            if (value == null) continue;
                            var type = Nullable.GetUnderlyingType(column.Property.PropertyType) ?? column.Property.PropertyType;
                            if (references != null && references.TryGetValue(column.Property.Name, out var lookup))
                            {
                                int importedID = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                                value = lookup(context, importedID);
                                if (value == null)
                                    throw new InvalidOperationException(string.Format("no row with ImportedID {0} for {1}", importedID, column.Property.Name));
                            }
                            column.Property.SetValue(entity, type == typeof(DateTime) ? ParseDateTime(value.ToString()) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
                        }
                        set(context).Add(entity);
                        context.SaveChanges();
                        afterSave?.Invoke(context, entity);
                    }
                }
                catch (Exception ex)
                {
                    tList.Add(new TypeCheckStruct(help.SheetName, string.Format("Row {0} was not imported: {1}", iLoop, ex.Message), true) { row = iLoop });
                }
            }

            var notes = tList.Where(x => x.sheetname.Equals(help.SheetName, StringComparison.OrdinalIgnoreCase)).ToList();
            setStatus(notes.Any(x => x.AdditionalComment_IsError) ? 2 : 1, notes.Count > 0 ? 1 : 0);

            try
            {
                // Removes the processed sheet from the open workbook, as the patient import does.
                ws.Delete();
            }
            catch
            { }

            return iLoop;
        }
    }
}
