/*
 * Reads an Excel worksheet row by row and turns each row that has a value in column A into
 * database rows: it finds or creates a bio record keyed by that value, then adds one sampling and
 * one sample-material row linked to it. Each row gets its own entity context from m_entityFactory
 * and is saved twice, first so the new sampling has an ID, then for the material and the
 * sampling's remaining fields. Progress moves forward by one share per scanned row, and the
 * worksheet is deleted once every row has been read.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;

using System.Windows.Controls;
using MoreLinq;

using Garvedex.Data;
using Microsoft.Office.Interop.Excel;
using System.IO;

namespace Garvedex.ViewModels
{
    public partial class ImportModuleViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Because the attribute's second argument is true, any call to this method is a compile
        /// error, so it only runs if that flag is changed. It returns the row index one past the
        /// last row it scanned: a used range of 10 rows gives 11.
        /// </summary>
        [Obsolete("do not use aanymore",true)]
        int ImportSamples(Microsoft.Office.Interop.Excel.Application excel, Worksheet ws)
        {
            // Scanning starts at row 2, so row 1 is never read as data.
            int row = 2;

            // Each scanned row adds an equal share of 100, so with TotalCount = 50 each row adds
            // 2.
            double progressAdd = 100.0f / TotalCount; // Works also when TotalCount is 0 resulting in inf.

            // UsedRange is read again on every pass, so the loop bound follows the sheet's current
            // extent.
            while (row <= ws.UsedRange.Rows.Count)
            {

                // Progress is raised before the row is checked, so rows with an empty column A
                // still count.
                Progress += progressAdd;

                Microsoft.Office.Interop.Excel.Range cellSampleClinicPID = (Microsoft.Office.Interop.Excel.Range)ws.Range["A" + row.ToString(), "A" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellLaborantClinicPID = (Microsoft.Office.Interop.Excel.Range)ws.Range["B" + row.ToString(), "B" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellSampleTypeId = (Microsoft.Office.Interop.Excel.Range)ws.Range["C" + row.ToString(), "C" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellMaterialTypeId = (Microsoft.Office.Interop.Excel.Range)ws.Range["D" + row.ToString(), "D" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellContainerTypeIds = (Microsoft.Office.Interop.Excel.Range)ws.Range["E" + row.ToString(), "E" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellInstitutionClinicId = (Microsoft.Office.Interop.Excel.Range)ws.Range["F" + row.ToString(), "F" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellSampleAmmount = (Microsoft.Office.Interop.Excel.Range)ws.Range["G" + row.ToString(), "G" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellUnitId = (Microsoft.Office.Interop.Excel.Range)ws.Range["H" + row.ToString(), "H" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellRemarks = (Microsoft.Office.Interop.Excel.Range)ws.Range["I" + row.ToString(), "I" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellDeleted = (Microsoft.Office.Interop.Excel.Range)ws.Range["J" + row.ToString(), "J" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellAvailable = (Microsoft.Office.Interop.Excel.Range)ws.Range["K" + row.ToString(), "K" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellSampleClinicLab = (Microsoft.Office.Interop.Excel.Range)ws.Range["L" + row.ToString(), "L" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellRemarkDatas = (Microsoft.Office.Interop.Excel.Range)ws.Range["M" + row.ToString(), "M" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellFolderPath = (Microsoft.Office.Interop.Excel.Range)ws.Range["N" + row.ToString(), "N" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellPreimportedID = (Microsoft.Office.Interop.Excel.Range)ws.Range["O" + row.ToString(), "O" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellClinicLabID = (Microsoft.Office.Interop.Excel.Range)ws.Range["P" + row.ToString(), "P" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellContainerTypeIDs = (Microsoft.Office.Interop.Excel.Range)ws.Range["Q" + row.ToString(), "Q" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellResultCode = (Microsoft.Office.Interop.Excel.Range)ws.Range["R" + row.ToString(), "R" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellResultValueExplanation = (Microsoft.Office.Interop.Excel.Range)ws.Range["S" + row.ToString(), "S" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellResultText = (Microsoft.Office.Interop.Excel.Range)ws.Range["T" + row.ToString(), "T" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellResultUnit = (Microsoft.Office.Interop.Excel.Range)ws.Range["U" + row.ToString(), "U" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellResultValue = (Microsoft.Office.Interop.Excel.Range)ws.Range["V" + row.ToString(), "V" + row.ToString()];
                Microsoft.Office.Interop.Excel.Range cellResultSignedBy = (Microsoft.Office.Interop.Excel.Range)ws.Range["V" + row.ToString(), "V" + row.ToString()];

                // Only rows with a value in column A are imported; other rows just advance the
                // counter.
                if (cellSampleClinicPID.Value2 != null)
                {

                    string pid = cellSampleClinicPID.Value2.ToString();
                    int importedID = -1;
                    if (cellClinicLabID.Value2 != null)
                    {
                        // Column P is numeric in Excel, so Value2 is usually a double.
                        // Convert.ToInt32 rounds it, and any conversion failure throws out of the
                        // whole loop. When column P is empty the value stays -1.
                        importedID = Convert.ToInt32(cellClinicLabID.Value2);
                    }

                    // A fresh context per row means each row's entities are saved and released
                    // before the next row starts.
                    using (IGarvedexEntities ctx = m_entityFactory.CreateEntities())
                    {


                        DataBioRecords record = null;
                        if (cellSampleClinicPID.Value2 != null)
                        {


                            // The whole table is loaded into memory and then filtered, and the
                            // first record whose ClinicPID equals column A is used.
                            record = ctx.DataBioRecords.ToList().Where(x => x.ClinicPID == pid).FirstOrDefault();

                            if (record == null)
                            {
                                // With no match, a new record is created with that PID and added
                                // so the first SaveChanges inserts it.
                                record = ctx.DataBioRecords.Create();
                                record.ClinicPID = pid;
                                ctx.DataBioRecords.Add(record);
                            }
                            else
                            {
                                record.ClinicPID = pid;
                            }
                        }
                        else
                        {
                            break; // there is nothing in this row that would imply a continuation
                        }
                        // creime a new sample in advance. No sample strack assigned
                        DataBioSampling sample = ctx.DataBioSampling.Create();
                        sample.CreatorID = -1;
                        sample.RecordID = record.RecordID;
                        sample.OperatorID = -1;

                        // hier kommt der Ordner rein
                        if (cellContainerTypeIDs.Value2 != null)
                        {
                            sample.Folderpath = cellContainerTypeIDs.Value2.ToString();
                        }
                        // The sampling is saved on its own first so that the database assigns its
                        // BioSamplingID.
                        ctx.DataBioSampling.Add(sample);
                        ctx.SaveChanges();

                        // The largest BioSamplingID in the table is taken as the ID of the
                        // sampling just saved.
                        int newSampleId = ctx.DataBioSampling.Max(s => s.BioSamplingID);
                        DataBioSampleMaterial sampleStack = ctx.DataBioSampleMaterial.Create();
                        sampleStack.OperatorId = -1;

                        // This looks for a sampling whose ImportedID equals column P. When P is
                        // empty it searches for ImportedID -1.
                        DataBioSampling sampleD = ctx.DataBioSampling.ToList().Where(s => s.ImportedID == importedID).FirstOrDefault();

                        if (sampleD != null)
                            sampleStack.BioSamplingID = sampleD.BioSamplingID;

                        if (cellLaborantClinicPID.Value2 != null)
                        {
                            // Column B is both recorded in the comment and stored as the
                            // material's ImportedID. For example, B = 42 gives the comment "Sample
                            // ID preimport= 42; ".
                            sampleStack.Comment = "Sample ID preimport= " + cellLaborantClinicPID.Value2.ToString() + "; ";
                            sampleStack.ImportedID = Convert.ToInt32(cellLaborantClinicPID.Value2);
                        }

                        if (cellSampleTypeId.Value2 != null)
                        {
                            sampleStack.SampleTypeID = Convert.ToInt32(cellSampleTypeId.Value2);
                        }

                        if (cellSampleAmmount.Value2 != null)
                        {
                            // The guard tests column G, but the value converted comes from column
                            // D.
                            sampleStack.ContainerID = Convert.ToInt32(cellMaterialTypeId.Value2.ToString());
                        }

                        //import Probensammelorte
                        if (cellAvailable.Value2 != null)
                        {
                            // Column K holds an imported location ID. It is mapped to a local
                            // LocationID through LookupBioLocations.ImportedID, and if nothing
                            // matches, LocationID is left unset.
                            int locIDImported = Convert.ToInt32(cellAvailable.Value2);


                            LookupBioLocations loc = ctx.LookupBioLocations.ToList().
                                Where(l => l.ImportedID == locIDImported).FirstOrDefault();


                            if (loc != null)
                                sampleStack.LocationID = loc.LocationID;

                        }

                        if (cellSampleAmmount.Value2 != null)
                        {
                            // Column G becomes the material amount as a decimal.
                            sampleStack.Amount = Convert.ToDecimal(cellSampleAmmount.Value2);
                        }

                        if (cellUnitId.Value2 != null)
                        {
                            sampleStack.UnitID = Convert.ToInt32(cellUnitId.Value2);
                        }

                        if (cellRemarks.Value2 != null)
                        {
                            sampleStack.Comment += (string.IsNullOrEmpty(sampleStack.Comment) ? "" : " ") + cellRemarks.Value2.ToString();
                        }

                        if (cellSampleClinicLab.Value2 != null)
                        {
                            // Column L controls IsDeleted, and only the values 0 and 1 change it.
                            // Any other number leaves the flag as created.
                            int deleted = Convert.ToInt32(cellSampleClinicLab.Value2);
                            if (deleted == 0) sample.IsDeleted = false;
                            if (deleted == 1) sample.IsDeleted = true;
                        }

                        if (cellRemarkDatas.Value2 != null)
                        {
                            // Column M sets IsAvailable in the same way: 1 makes it true, 0 makes
                            // it false, and other values leave it unchanged.
                            int value = Convert.ToInt32(cellRemarkDatas.Value2);
                            if (value == 1) sample.IsAvailable = true;
                            if (value == 0) sample.IsAvailable = false;
                        }

                        if (cellPreimportedID.Value2 != null)
                        {
                            // Column O is stored as the sampling's LabID text.
                            sample.LabID = cellPreimportedID.Value2.ToString();
                        }

                        //hier ID der RapidView Datenbank, um die Probe zu assignen. Siehe oben
                        if (cellClinicLabID.Value2 != null)
                        {
                            // This sets the sampling's ImportedID from column P after the first
                            // save, so it is written only by the second SaveChanges.
                            sample.ImportedID = Convert.ToInt32(cellClinicLabID.Value2);
                        }

                        // This is the BioSamplingID that gets saved. It replaces any value matched
                        // through column P above.
                        sampleStack.BioSamplingID = newSampleId; // von oben mit der neusten gefundenen Probe foirgehen

                        ctx.DataBioSampleMaterial.Add(sampleStack);


                        // One call writes the new material row together with the sampling fields
                        // changed since the first save.
                        ctx.SaveChanges();




                    }

                }

                row++;

            }


            try
            {
                // Any exception from deleting the sheet is swallowed, so the row count is still
                // returned.
                ws.Delete();
            }
            catch { }




            return row;



        }
    }
}
