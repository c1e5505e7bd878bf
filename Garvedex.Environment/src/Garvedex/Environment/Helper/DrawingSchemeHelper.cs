/*
 * Reads drawing-scheme rows for a study declaration from the database into DrawingScheme display
 * objects. It also saves, updates and deletes the matching entity rows in two parallel tables, one
 * for drawing schemes and one for drawing-scheme samples. Every method opens its own data context
 * from EntityFactory and does one query or one SaveChanges inside a using block, so no state is
 * shared between calls. Reads pick German or English texts from the current culture. Errors never
 * reach the caller: each method logs the exception and reports failure as an empty or partial list
 * or as false.
 */
using Garvedex.Data;
using Garvedex.Environment.GarvedexObjects;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using Xceed.Wpf.Toolkit;

namespace Garvedex.Environment.Helper
{
    /// <summary>
    /// Helpher for drawing schemes
    /// </summary>
    public static class DrawingSchemeHelper
    {
        /// <summary>
        /// Get Drawing Schemes From DB
        /// </summary>
        /// <returns>List of Drawing Schemes</returns>
        public static List<DrawingScheme> GetDrawingSchemes(int? studyDeclarationID)
        {
            // List Drawing Schemes
            var listDrawingScheme = new List<DrawingScheme>();

            // Any exception from the query or from mapping a row is logged in the catch, which
            // returns the list built so far. A failure on the third of five rows therefore yields
            // a list of two schemes rather than an error.
            try
            {
                using (var dataContext = new EntityFactory().CreateEntities())
                {
                    // ToList runs the query once and buffers every row before mapping begins;
                    // studyDeclarationID, null included, is passed through unchanged.
                    var results = dataContext.GetDrawingSchemeData(studyDeclarationID).ToList();
                    foreach (var result in results)
                    {
                        // Create new Drawing Scheme
                        var drawingScheme = new DrawingScheme()
                        {
                            Name = result.DrawingSchemeName,
                            DrawingSchemeID = result.DrawingSchemeID,
                            Warning = result.Warning
                        };

                        // Without a value the date keeps whatever default the DrawingScheme
                        // property has, whereas the user ID below becomes 0 when missing.
                        if (result.WarningAddedDate.HasValue)
                            drawingScheme.WarningAddedDate = result.WarningAddedDate.Value;
                        drawingScheme.WarningAddedUserID = result.WarningAddedUserID.GetValueOrDefault();
                        // IsImported ends up true exactly when the row carries an import date; the
                        // same test later hides the drawing control.
                        drawingScheme.IsImported = false;

                        // Import Date
                        if (result.ImportDate.HasValue)
                            drawingScheme.IsImported = true;

                        drawingScheme.AmountAliquots = result.AmountAliquots.GetValueOrDefault();

                        // The culture name is compared in lower case, so only "de-DE" selects the
                        // German container and type texts; any other culture, including other
                        // German cultures such as "de-AT", falls through to English.
                        switch (CultureInfo.CurrentCulture.ToString().ToLower())
                        {
                            case "de-de":
                                drawingScheme.Container = result.ContainerDescription_DE;
                                drawingScheme.Type = result.TypeDescription_DE;
                                break;
                            default:
                                drawingScheme.Container = result.ContainerDescription_EN;
                                drawingScheme.Type = result.TypeDescription_EN;
                                break;
                        }

                        // A missing container or sample type falls back to the fixed IDs 21 and
                        // 10, so both IDs are always set even when the row has none.
                        drawingScheme.ContainerID = result.ContainerID ?? 21;
                        drawingScheme.TypeID = result.SampleTypeID ?? 10;

                        // Amount
                        drawingScheme.UnitID = result.AmountUnitID.GetValueOrDefault();
                        // Both German and English unit texts are copied as they are; only the
                        // container and type texts depend on the culture.
                        drawingScheme.Unit_DE = result.AmountUnit;
                        drawingScheme.Unit_EN = result.AmountUnit_EN;
                        drawingScheme.Amount = result.Amount;

                        // Volumn
                        drawingScheme.VolumnUnitID = result.VolumeUnitID.GetValueOrDefault();
                        drawingScheme.VolumnUnit_DE = result.VolumeUnit;
                        drawingScheme.VolumnUnit_EN = result.VolumeUnit_EN;
                        drawingScheme.VolumnAmount = result.VolumnAmount;

                        // Storage
                        drawingScheme.LocationID = result.LocationID.GetValueOrDefault();
                        drawingScheme.LocationDescription = result.LocationDescription;
                        drawingScheme.TowerID = result.TowerID.GetValueOrDefault();
                        drawingScheme.TowerName = result.TowerName;
                        drawingScheme.RackID = result.RackID.GetValueOrDefault();
                        drawingScheme.Rack = result.RackName;
                        drawingScheme.Box = result.BoxName;
                        // The image resource is derived from the nullable box type before it is
                        // defaulted, so a missing box type reaches BoxHelper as null while BoxType
                        // itself becomes 0.
                        drawingScheme.Image = BoxHelper.GetImageResourceString(result.BoxType);
                        drawingScheme.BoxType = result.BoxType.GetValueOrDefault();
                        drawingScheme.BoxID = result.BoxID.GetValueOrDefault();
                        // Both stay null when the box has no value.
                        drawingScheme.AmountBoxRows = result.BoxAmountRows.HasValue ? result.BoxAmountRows.GetValueOrDefault().ToString() : null;
                        drawingScheme.AmountboxColumns = result.BoxAmountColumns.HasValue ? result.BoxAmountColumns.GetValueOrDefault().ToString() : null;

                        // Visit
                        drawingScheme.StudyDeclarationID = result.StudyDeclarationID.Value;
                        drawingScheme.Visit = result.Visit;
                        // The visit unit ID is kept as text, so 4 becomes "4", and it stays null
                        // when the row has none.
                        drawingScheme.VisitUnitID = result.VisitUnitID.HasValue ? result.VisitUnitID.GetValueOrDefault().ToString() : null;
                        drawingScheme.VisitExpression = result.VisitExpression;
                        drawingScheme.VisitUnit_DE = result.VisitExpression_DE;
                        drawingScheme.VisitUnit_EN = result.VisitExpression_EN;
                        // This overwrites the VisitExpression read from the row just above, so the
                        // stored expression is not kept here. Visit "3" with VisitUnit "W" gives
                        // "3 W", and a null Visit gives " W" because string concatenation treats
                        // null as empty.
                        drawingScheme.VisitExpression = result.Visit + " " + drawingScheme.VisitUnit;

                        // Imported schemes have their drawing control collapsed; all others keep
                        // the property's default visibility.
                        if (result.ImportDate.HasValue)
                            drawingScheme.DrawingVisibility = Visibility.Collapsed;

                        // Add Drawing Scheme to List
                        listDrawingScheme.Add(drawingScheme);
                    }
                    return listDrawingScheme;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                // Returns the partly filled list, not null, so callers can always iterate the
                // result.
                return listDrawingScheme;
            }
        }

        /// <summary>
        /// Get Drawing Schemes Samples From DB
        /// </summary>
        /// <returns>List of Drawing Schemes</returns>
        public static List<DrawingScheme> GetDrawingSchemesSamples(int? studyDeclarationID)
        {
            // List Drawing Schemes
            var listDrawingScheme = new List<DrawingScheme>();

            try
            {
                using (var dataContext = new EntityFactory().CreateEntities())
                {
                    // Rows from the sample query are mapped with the same rules as in
                    // GetDrawingSchemes, including the partial-list result on failure. For
                    // storage, only the location and the tower ID are copied below; volume, tower
                    // name, rack, box and image stay at their DrawingScheme defaults.
                    var results = dataContext.GetDrawingSchemeDataSamples(studyDeclarationID).ToList();
                    foreach (var result in results)
                    {
                        // Create new Drawing Scheme
                        var drawingScheme = new DrawingScheme()
                        {
                            Name = result.DrawingSchemeName,
                            DrawingSchemeID = result.DrawingSchemeID,
                            Warning = result.Warning
                        };

                        if (result.WarningAddedDate.HasValue)
                            drawingScheme.WarningAddedDate = result.WarningAddedDate.Value;
                        drawingScheme.WarningAddedUserID = result.WarningAddedUserID.GetValueOrDefault();
                        drawingScheme.IsImported = false;

                        // Import Date
                        if (result.ImportDate.HasValue)
                            drawingScheme.IsImported = true;

                        drawingScheme.AmountAliquots = result.AmountAliquots.GetValueOrDefault();

                        // This is the same culture test as in GetDrawingSchemes, so a change to
                        // the language rule has to be made in both methods.
                        switch (CultureInfo.CurrentCulture.ToString().ToLower())
                        {
                            case "de-de":
                                drawingScheme.Container = result.ContainerDescription_DE;
                                drawingScheme.Type = result.TypeDescription_DE;
                                break;
                            default:
                                drawingScheme.Container = result.ContainerDescription_EN;
                                drawingScheme.Type = result.TypeDescription_EN;
                                break;
                        }

                        drawingScheme.ContainerID = result.ContainerID ?? 21;
                        drawingScheme.TypeID = result.SampleTypeID ?? 10;

                        // Amount
                        drawingScheme.UnitID = result.AmountUnitID.GetValueOrDefault();
                        drawingScheme.Unit_DE = result.AmountUnit;
                        drawingScheme.Unit_EN = result.AmountUnit_EN;
                        drawingScheme.Amount = result.Amount;

                        // Storage
                        drawingScheme.LocationID = result.LocationID.GetValueOrDefault();
                        drawingScheme.LocationDescription = result.LocationDescription;
                        drawingScheme.TowerID = result.TowerID.GetValueOrDefault();

                        // Visit
                        drawingScheme.StudyDeclarationID = result.StudyDeclarationID.Value;
                        drawingScheme.Visit = result.Visit;
                        drawingScheme.VisitUnitID = result.VisitUnitID.HasValue ? result.VisitUnitID.GetValueOrDefault().ToString() : null;
                        drawingScheme.VisitExpression = result.VisitExpression;
                        drawingScheme.VisitUnit_DE = result.VisitExpression_DE;
                        drawingScheme.VisitUnit_EN = result.VisitExpression_EN;

                        // An empty Visit yields the unit alone, for example "W", without a leading
                        // space.
                        if (result.Visit == string.Empty)
                            drawingScheme.VisitExpression = drawingScheme.VisitUnit;
                        // A null Visit is not equal to string.Empty, so it lands here and produces
                        // " W"; Visit "2" gives "2 W".
                        if (result.Visit != string.Empty)
                            drawingScheme.VisitExpression = result.Visit + " " + drawingScheme.VisitUnit;

                        if (result.ImportDate.HasValue)
                            drawingScheme.DrawingVisibility = Visibility.Collapsed;

                        // Add Drawing Scheme to List
                        listDrawingScheme.Add(drawingScheme);
                    }
                    return listDrawingScheme;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return listDrawingScheme;
            }
        }

        /// <summary>
        /// Save New Drawing Scheme Entry
        /// </summary>
        /// <param name="scheme">Drawing Scheme Entry</param>
        /// <returns>True, if saving was successful otherwise false.</returns>
        public static bool SaveNewDrawingSchemeEntry(DataBioDrawingSchemes scheme)
        {
            try
            {
                using (var dataContext = new EntityFactory().CreateEntities())
                {
                    // Create builds a new entity instance from the set; it is not tracked until
                    // the Add below, and nothing is written before SaveChanges.
                    var entry = dataContext.DataBioDrawingSchemes.Create();

                    entry.AmountAliquots = scheme.AmountAliquots;
                    entry.ContainerID = scheme.ContainerID;
                    entry.TypeID = scheme.TypeID;
                    entry.UnitID = scheme.UnitID;
                    // Blank or whitespace amounts are stored as null, and every comma in other
                    // amounts becomes a period, so "1,5" is stored as "1.5". The same rule applies
                    // to VolumnAmount.
                    entry.Amount = string.IsNullOrWhiteSpace(scheme.Amount) ? null : scheme.Amount.Replace(',', '.');
                    entry.VolumnUnitID = scheme.VolumnUnitID;
                    entry.VolumnAmount = string.IsNullOrWhiteSpace(scheme.VolumnAmount) ? null : scheme.VolumnAmount.Replace(',', '.');
                    entry.DrawingSchemeName = scheme.DrawingSchemeName;
                    entry.StudyDeclarationID = scheme.StudyDeclarationID;
                    entry.Visit = scheme.Visit;
                    entry.VisitUnit = scheme.VisitUnit;
                    // Trim removes surrounding spaces such as the one left by a null Visit. A null
                    // VisitExpression makes Trim throw, which the catch turns into false with
                    // nothing saved.
                    entry.VisitExpression = scheme.VisitExpression.Trim();
                    entry.LocationID = scheme.LocationID;
                    entry.Rack = scheme.Rack;
                    entry.RackId = scheme.RackId;
                    entry.TowerName = scheme.TowerName;
                    entry.TowerId = scheme.TowerId;
                    entry.Box = scheme.Box;
                    // Box layout, type and ID are copied only when a box is chosen (BoxID not 0),
                    // otherwise the new row keeps the entity defaults for them. The Box name above
                    // is copied either way.
                    if (scheme.BoxID != 0)
                    {
                        entry.AmountboxColumns = scheme.AmountboxColumns;
                        entry.AmountBoxRows = scheme.AmountBoxRows;
                        entry.BoxType = scheme.BoxType;
                        entry.BoxID = scheme.BoxID;
                    }
                    entry.Warning = scheme.Warning;
                    entry.WarningAddedDate = scheme.WarningAddedDate;
                    entry.WarningAddedUserID = scheme.WarningAddedUserID;

                    dataContext.DataBioDrawingSchemes.Add(entry);
                    // Add and SaveChanges run in this order inside one context, so the insert
                    // either completes here or throws into the catch; true is returned only after
                    // the save.
                    dataContext.SaveChanges();

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Database or validation failures are logged and reported as false, and the caller
                // gets no exception.
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Save New Drawing Scheme Entry Samples
        /// </summary>
        /// <param name="scheme">Drawing Scheme Entry</param>
        /// <returns>True, if saving was successful otherwise false.</returns>
        public static bool SaveNewDrawingSchemeEntrySamples(DataBioDrawingSchemeSamples scheme)
        {
            try
            {
                using (var dataContext = new EntityFactory().CreateEntities())
                {
                    // Sample entries carry a smaller field set: no rack, tower, box or warning
                    // fields are written, so those columns keep the entity defaults on insert.
                    var entry = dataContext.DataBioDrawingSchemeSamples.Create();

                    entry.AmountAliquots = scheme.AmountAliquots;
                    entry.ContainerID = scheme.ContainerID;
                    entry.TypeID = scheme.TypeID;
                    entry.UnitID = scheme.UnitID;
                    entry.Amount = string.IsNullOrWhiteSpace(scheme.Amount) ? null : scheme.Amount.Replace(',', '.');
                    entry.VolumnUnitID = scheme.VolumnUnitID;
                    entry.VolumnAmount = string.IsNullOrWhiteSpace(scheme.VolumnAmount) ? null : scheme.VolumnAmount.Replace(',', '.');
                    entry.DrawingSchemeNameSample = scheme.DrawingSchemeNameSample;
                    entry.StudyDeclarationID = scheme.StudyDeclarationID;
                    entry.Visit = scheme.Visit;
                    entry.VisitUnit = scheme.VisitUnit;
                    entry.VisitExpression = scheme.VisitExpression.Trim();
                    entry.LocationID = scheme.LocationID;

                    dataContext.DataBioDrawingSchemeSamples.Add(entry);
                    dataContext.SaveChanges();

                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Update Drawing Scheme Entry
        /// </summary>
        /// <param name="scheme">Drawing Scheme Entry</param>
        /// <returns>True, if updating was successful otherwise false.</returns>
        public static bool UpdateDrawingSchemeEntry(DataBioDrawingSchemes scheme)
        {
            try
            {
                using (var dataContext = new EntityFactory().CreateEntities())
                {
                    // The row is found by DrawingSchemeID and loaded into this context. The
                    // assignments below therefore change a tracked entity, and SaveChanges writes
                    // them back.
                    var entry = dataContext.DataBioDrawingSchemes.Where(p => p.DrawingSchemeID == scheme.DrawingSchemeID).FirstOrDefault();

                    // An unknown ID returns false without touching the database.
                    if (entry != null)
                    {
                        entry.AmountAliquots = scheme.AmountAliquots;
                        entry.ContainerID = scheme.ContainerID;
                        entry.TypeID = scheme.TypeID;
                        entry.UnitID = scheme.UnitID;
                        entry.Amount = string.IsNullOrWhiteSpace(scheme.Amount) ? null : scheme.Amount.Replace(',', '.');
                        entry.VolumnUnitID = scheme.VolumnUnitID;
                        entry.VolumnAmount = string.IsNullOrWhiteSpace(scheme.VolumnAmount) ? null : scheme.VolumnAmount.Replace(',', '.');
                        entry.DrawingSchemeName = scheme.DrawingSchemeName;
                        entry.StudyDeclarationID = scheme.StudyDeclarationID;
                        entry.Visit = scheme.Visit;
                        entry.VisitUnit = scheme.VisitUnit;
                        entry.VisitExpression = scheme.VisitExpression.Trim();
                        entry.LocationID = scheme.LocationID;
                        entry.Rack = scheme.Rack;
                        entry.RackId = scheme.RackId;
                        entry.TowerName = scheme.TowerName;
                        entry.TowerId = scheme.TowerId;
                        entry.Box = scheme.Box;
                        // With BoxID 0 the stored box columns are left as they were, so this
                        // method cannot clear an earlier box assignment.
                        if (scheme.BoxID != 0)
                        {
                            entry.AmountboxColumns = scheme.AmountboxColumns;
                            entry.AmountBoxRows = scheme.AmountBoxRows;
                            entry.BoxType = scheme.BoxType;
                            entry.BoxID = scheme.BoxID;
                        }
                        entry.Warning = scheme.Warning;
                        entry.WarningAddedDate = scheme.WarningAddedDate;
                        entry.WarningAddedUserID = scheme.WarningAddedUserID;
                        // SaveChanges writes the property changes detected on the tracked entity;
                        // no Add or Attach is needed.
                        dataContext.SaveChanges();

                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Update Drawing Scheme Entry
        /// </summary>
        /// <param name="scheme">Drawing Scheme Entry</param>
        /// <returns>True, if updating was successful otherwise false.</returns>
        public static bool UpdateDrawingSchemeEntrySamples(DataBioDrawingSchemeSamples scheme)
        {
            try
            {
                using (var dataContext = new EntityFactory().CreateEntities())
                {
                    // Samples are matched by DrawingSchemeSampleID; unlike the insert, the update
                    // also writes the warning fields.
                    var entry = dataContext.DataBioDrawingSchemeSamples.Where(p => p.DrawingSchemeSampleID == scheme.DrawingSchemeSampleID).FirstOrDefault();

                    if (entry != null)
                    {
                        entry.AmountAliquots = scheme.AmountAliquots;
                        entry.ContainerID = scheme.ContainerID;
                        entry.TypeID = scheme.TypeID;
                        entry.UnitID = scheme.UnitID;
                        entry.Amount = string.IsNullOrWhiteSpace(scheme.Amount) ? null : scheme.Amount.Replace(',', '.');
                        entry.VolumnUnitID = scheme.VolumnUnitID;
                        entry.VolumnAmount = string.IsNullOrWhiteSpace(scheme.VolumnAmount) ? null : scheme.VolumnAmount.Replace(',', '.');
                        entry.DrawingSchemeNameSample = scheme.DrawingSchemeNameSample;
                        entry.StudyDeclarationID = scheme.StudyDeclarationID;
                        entry.Visit = scheme.Visit;
                        entry.VisitUnit = scheme.VisitUnit;
                        entry.VisitExpression = scheme.VisitExpression.Trim();
                        entry.LocationID = scheme.LocationID;
                        entry.Warning = scheme.Warning;
                        entry.WarningAddedDate = scheme.WarningAddedDate;
                        entry.WarningAddedUserID = scheme.WarningAddedUserID;
                        dataContext.SaveChanges();

                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Delete Drawing Scheme Entry
        /// </summary>
        /// <param name="drawingScheme">Drawing Scheme Entry</param>
        /// <returns>True, if deletion was successful otherwise false.</returns>
        public static bool DeleteDrawingSchemeEntry(DrawingScheme drawingScheme)
        {
            try
            {
                using (var dataContext = new EntityFactory().CreateEntities())
                {
                    // Only the DrawingSchemeID of the display object is used; a missing row yields
                    // false and no SaveChanges.
                    var entry = dataContext.DataBioDrawingSchemes.Where(p => p.DrawingSchemeID == drawingScheme.DrawingSchemeID).FirstOrDefault();

                    if (entry != null)
                    {
                        dataContext.DataBioDrawingSchemes.Remove(entry);
                        // Remove marks the tracked row as deleted; the delete reaches the database
                        // only in SaveChanges.
                        dataContext.SaveChanges();
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Delete Drawing Scheme Entry Sample
        /// </summary>
        /// <param name="drawingScheme">Drawing Scheme Entry</param>
        /// <returns>True, if deletion was successful otherwise false.</returns>
        public static bool DeleteDrawingSchemeEntrySample(DrawingScheme drawingScheme)
        {
            try
            {
                using (var dataContext = new EntityFactory().CreateEntities())
                {
                    // The display object's DrawingSchemeID is compared with the sample key
                    // DrawingSchemeSampleID, so the object passed in must hold the sample's ID in
                    // that property.
                    var entry = dataContext.DataBioDrawingSchemeSamples.Where(p => p.DrawingSchemeSampleID == drawingScheme.DrawingSchemeID).FirstOrDefault();

                    if (entry != null)
                    {
                        dataContext.DataBioDrawingSchemeSamples.Remove(entry);
                        dataContext.SaveChanges();
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                // Failures during lookup, removal or save are logged and reported as false.
                Logger.Log(ex);
                return false;
            }
        }
    }
}
