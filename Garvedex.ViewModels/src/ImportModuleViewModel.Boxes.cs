/*
 * Imports storage boxes from an Excel worksheet into the DataBioBoxes table, one row at a time
 * below the header row. Each row's cells in columns A to K become box fields, the box is linked to
 * a location and rack through imported IDs, and it is saved in its own entities context. The
 * shared Progress value grows with each row read, and the worksheet is deleted once reading stops.
 */
using System;
using System.Security.Cryptography;
using System.Linq;
using System.Data;
using System.ComponentModel;
using System.Windows;

using Garvedex.Environment;
using Garvedex.Data;
using Garvedex.Global;
using MoreLinq;

namespace Garvedex.ViewModels
{
    public partial class ImportModuleViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        #region "Boxes"

        /// <summary>
        /// The Obsolete attribute is set with error true, so any call to this method fails to
        /// compile.
        /// </summary>
        [Obsolete("do not use aanymore", true)]
        private int ImportBoxes(Microsoft.Office.Interop.Excel.Application excel, Microsoft.Office.Interop.Excel.Worksheet ws)
        {
            int a;
            // Each row adds an equal share, so TotalCount rows add up to 100. For example, a
            // TotalCount of 50 gives 2 per row.
            double progressStep = 100f / TotalCount;
            a = 2; //top row contains the column names 
            // A is the 1-based sheet row being read. UsedRange bounds the loop even if no blank
            // row is found.
            while (a <= ws.UsedRange.Rows.Count)
            {
                // Progress is raised before the blank-row check and before any skip, so the ending
                // row and skipped rows count too.
                Progress += progressStep;
                var boxName = ws.Range["A" + a, "A" + a];
                var boxtypeName = ws.Range["B" + a, "B" + a];
                var amountX = ws.Range["C" + a, "C" + a];
                var amountY = ws.Range["D" + a, "D" + a];
                var editableName = ws.Range["E" + a, "E" + a];
                var activeName = ws.Range["F" + a, "F" + a];
                var fullName = ws.Range["G" + a, "G" + a];
                var importedID = ws.Range["H" + a, "H" + a];
                var locationName = ws.Range["I" + a, "I" + a];
                var columnJ = ws.Range["J" + a, "J" + a];
                var columnK = ws.Range["K" + a, "K" + a];

                // Reading stops at the first row whose A to D and H to K cells are all empty.
                // Columns E, F and G are not checked, so a row with values only there also ends
                // the import.
                if (boxName.Value2 == null && boxtypeName.Value2 == null && amountX.Value2 == null && amountY.Value2 == null
                    && importedID.Value2 == null && locationName.Value2 == null && columnJ.Value2 == null && columnK.Value2 == null)
                {
                    break;
                }

                // A new context is made per row, so each row is committed on its own by the
                // SaveChanges below.
                using (var entities = m_entityFactory.CreateEntities())
                {
                    DataBioBoxes newBox = entities.DataBioBoxes.Create();

                    //boxname
                    if (boxName.Value2 != null) newBox.BoxName = boxName.Value2.ToString();

                    //boxtype
                    if (boxtypeName.Value2 != null) newBox.BoxType = Convert.ToInt32(boxtypeName.Value2);

                    //amountX
                    if (amountX.Value2 != null) newBox.AmountBoxRows = Convert.ToInt32(amountX.Value2);

                    //amountY
                    if (amountY.Value2 != null) newBox.AmountBoxColumns = Convert.ToInt32(amountY.Value2);

                    //image
                    if (newBox.BoxType == 1) newBox.Image = "/Resources/A1box_small.png";
                    // Only box types 1 to 4 get an image. Any other type leaves Image unset.
                    if (newBox.BoxType == 2) newBox.Image = "/Resources/NumericBox_small.png";
                    if (newBox.BoxType == 3) newBox.Image = "/Resources/NumberBox_small.png";
                    if (newBox.BoxType == 4) newBox.Image = "/Resources/A1_box.png";

                    //active
                    if (activeName.Value2 != null) newBox.IsActive = Convert.ToInt32(activeName.Value2);

                    //editable
                    if (editableName.Value2 != null) newBox.IsEditable = Convert.ToInt32(editableName.Value2);

                    //full    
                    if (fullName.Value2 != null) newBox.IsFull = Convert.ToInt32(fullName.Value2);

                    //imported ID
                    if (importedID.Value2 != null) newBox.ImportedID = Convert.ToInt32(importedID.Value2);

                    //needed for the boxID
                    var lastRecord = entities.DataBioBoxes.ToList().LastOrDefault();
                    // The new ID is one more than the BoxID of the last listed record. For
                    // example, a last BoxID of 7 gives 8, and an empty table gives 1.
                    if (lastRecord != null)
                    {
                        newBox.BoxID = lastRecord.BoxID + 1;
                    }
                    else
                    {
                        newBox.BoxID = 1;
                    }

                    //location (needed for rack)
                    if (locationName.Value2 != null)
                    {
                        int impLocID = Convert.ToInt32(locationName.Value2);
                        var resultlocation = entities.LookupBioLocations.ToList().Where(l => l.ImportedID == impLocID).FirstOrDefault();

                        //unknown location: the row is skipped
                        if (resultlocation == null)
                        {
                            // The counter must be advanced here because continue skips the
                            // increment at the loop's end. The box is never added or saved.
                            a = a + 1;
                            continue;
                        }

                        var locID = resultlocation.LocationID;
                        newBox.LocationID = locID;

                        // For locations with towers, the rack is looked up through the location's
                        // first tower instead of by location.
                        if (resultlocation.HasTowers == 1)
                        {
                            var towers = entities.DataBioLocationTowers.ToList().Where(t => t.LocationID == locID).FirstOrDefault();
                            var resultRack = entities.DataBioRacks.ToList().Where(r => r.TowerID == towers.TowerID).FirstOrDefault();

                            if (resultRack != null) newBox.RackID = resultRack.RackID;
                        }
                        else
                        {

                            // Without towers, the first rack tied directly to the location is
                            // used. If none exists, RackID stays unset.
                            var resultRack = entities.DataBioRacks.ToList().Where(r => r.LocationID == locID).FirstOrDefault();

                            if (resultRack != null)
                            {
                                newBox.RackID = resultRack.RackID;
                            }
                        }
                    }

                    entities.DataBioBoxes.Add(newBox);
                    entities.SaveChanges();
                }
                a = a + 1;
            }
            try
            {
                // Failures from deleting the sheet are swallowed so that the import result is
                // still returned.
                ws.Delete();
            }
            catch
            {
                //do nothing excel won't shut up properly. :)
            }
            // Returns the row after the last one read. For example, with data in rows 2 to 11 and
            // row 12 blank, it returns 12.
            return a;
        }
        #endregion
    }
}
