/*
 * Converts between the position labels used on storage boxes and zero-based row and column
 * indices, validates box and location settings, and writes box changes to the database. Four box
 * layouts are identified by the integer BoxType codes 1 to 4: a letter row plus a number (A1), a
 * running number, a "column;row" pair, and a running letter. Parsing goes through
 * TranslatePositionTypeA1, TranslateRow and TranslatePositiontypeNumeric, and GetBoxPlaceName
 * builds labels back from indices, which SetBoxPlacing uses to fill aliquots into consecutive
 * places row by row. The update methods copy box names, sizes and location fields into the storage
 * and drawing scheme records that repeat them, and RenameBox and ChangeBoxLocation reload the
 * shared GarvedexRepository lists afterwards. The database-writing and placement methods log
 * exceptions and report failure by a return code or false instead of throwing.
 */
using Garvedex.Data;
using Garvedex.Environment.GarvedexObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Garvedex.Environment.Helper
{
    public static class BoxHelper
    {
        /// <summary>
        /// Layouts used for placement; the declaration order does not follow the integer BoxType
        /// codes stored on boxes, which MassEditPlaceName maps explicitly.
        /// </summary>
        public enum BoxType
        {
            BoxA1,
            BoxAbc,
            Box123,
            Box11,
            Undefined
        }

        /// <summary>
        /// Label table shared by every layout: an A1 row letter or a letter box's running position
        /// is its index here. It holds 34 entries, a to z then aa to ah, though CheckRowsColumns
        /// limits letter use to 26.
        /// </summary>
        private static string[] abc = new string[]
        {
            "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z", "aa", "ab", "ac", "ad", "ae", "af", "ag", "ah"
        };

        /// <summary>
        /// Returns the upper-case label at index i, so 0 gives "A" and 26 gives "AA"; any index
        /// outside the 34 entries yields defaultValue instead of throwing.
        /// </summary>
        public static string GetColumnHeader(int i, string defaultValue)
        {
            if (i < 0 || i > abc.Count() - 1)
                return defaultValue;
            return abc[i].ToUpper();
        }

        /// <summary>
        /// Parses a place label of the given box into zero-based row and column, dispatching on the
        /// box's integer type code. Returns 0 on success, 2 when an A1 or "column;row" label lacks
        /// a part, and 1 for an unknown type code or any exception, such as non-numeric text or a
        /// letter missing from the table; the out values stay -1 whenever no branch assigns them.
        /// </summary>
        public static int TranslatePlaceName(string placename, DataBioBoxes box, out int rowInt, out int columnInt)
        {
            rowInt = -1;
            columnInt = -1;

            int i = 0;
            try
            {
                switch (box.BoxType)
                {
                    case 1:
                        {
                            string a1Row = string.Empty;
                            string a1Column = string.Empty;
                            // For example "B3" gives row "1" and column "2"; a label with no
                            // letters, no digits or letters not in the table leaves the matching
                            // string empty and returns 2.
                            TranslatePositionTypeA1(placename, ref a1Row, ref a1Column);

                            if (string.IsNullOrEmpty(a1Row) || string.IsNullOrEmpty(a1Column))
                                return 2;

                            // The row string is a table index and the column string is already
                            // zero-based, so both convert directly.
                            rowInt = Convert.ToInt32(a1Row);
                            columnInt = Convert.ToInt32(a1Column);
                            break;
                        }
                    case 2:
                        {
                            // Non-numeric text throws here and ends in return code 1.
                            i = Convert.ToInt32(placename);
                            TranslatePositiontypeNumeric(box, i, ref rowInt, ref columnInt);
                            break;
                        }
                    case 3:
                        {
                            //For e.g. 1;1
                            string[] nums = placename.Split(';');
                            // Labels with more or fewer than one semicolon return 2.
                            if (nums.Count() != 2)
                                return 2;

                            // The first number is the column and the second the row, both
                            // one-based, so "2;3" gives row 2, column 1.
                            rowInt = Convert.ToInt32(nums[1]) - 1;
                            columnInt = Convert.ToInt32(nums[0]) - 1;
                            break;
                        }
                    case 4:
                        {
                            // The letter's table index plus one becomes a one-based running
                            // position, so "c" is position 3; an unknown letter gives an empty
                            // string, which Convert.ToInt32 rejects with an exception, so the
                            // result is 1.
                            int pos = Convert.ToInt32(TranslateRow(placename.ToLower())) + 1;
                            TranslatePositiontypeNumeric(box, pos, ref rowInt, ref columnInt);
                            break;
                        }
                    default:
                        return 1;
                }

                return 0;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return 1;
            }
        }

        /// <summary>
        /// Returns the zero-based table index of a label as a string, matching case-insensitively
        /// through lower-casing, or an empty string when the label is not in the table and
        /// FindIndex gives -1. Multi-letter labels only match whole entries, so "ab" gives "27" but
        /// "zz" gives empty.
        /// </summary>
        public static string TranslateRow(string row)
        {
            string number = Array.FindIndex(abc, r => r == row.ToLower()).ToString();

            return number == "-1" ? string.Empty : number;
        }

        /// <summary>
        /// Builds an A1 label from zero-based indices, the inverse of TranslatePositionTypeA1: row
        /// 1, column 2 gives "B3". Rows outside the table give an empty string; the column is not
        /// range-checked.
        /// </summary>
        public static string TranslateIntoPlacename(int row, int column)
        {
            if (row < 0 || row > (abc.Count() - 1))
                return string.Empty;

            column++;
            return abc[row].ToUpper() +
                column.ToString();
        }

        /// <summary>
        /// Converts a one-based running position into zero-based row and column for a box filled
        /// row by row with AmountBoxColumns places per row. With 8 columns, position 5 takes the
        /// first branch and gives row 0, column 4; position 0 would give column -1. When
        /// AmountBoxColumns is null, both lifted comparisons are false and the ref values are left
        /// unchanged.
        /// </summary>
        public static void TranslatePositiontypeNumeric(DataBioBoxes box, int startPosInt, ref int rowInt, ref int columnInt)
        {
            int currentNumber = startPosInt;
            if (currentNumber < 1 + box.AmountBoxColumns)
            {
                rowInt = 0;
                columnInt = startPosInt - 1;
                return;
            }

            int oldRow = 0;
            if (startPosInt > box.AmountBoxColumns)
            {
                int newRow = box.AmountBoxColumns.Value;
                rowInt = 0;

                // oldRow tracks the first position of the current row and newRow its last. Tracing
                // 8 columns and position 20: the loop sets (rowInt, oldRow, newRow) to (1, 9, 16)
                // then (2, 17, 24), stops because 20 is not above 24, and the column is 20 - 17 =
                // 3.
                while (startPosInt > newRow && startPosInt > oldRow)
                {
                    rowInt++;
                    oldRow = newRow + 1;
                    newRow = newRow + box.AmountBoxColumns.Value;
                }

                columnInt = startPosInt - oldRow;
            }
        }

        /// <summary>
        /// Splits an A1 label into row and column strings by gathering all letters and all digits
        /// separately, wherever they appear, so "b12" and "1b2" both give row "1" and column "11".
        /// Either ref value is left untouched when its part is missing, which is why callers
        /// pre-set them to empty and test for that.
        /// </summary>
        public static void TranslatePositionTypeA1(string startPos, ref string row, ref string column)
        {
            string firstStr = startPos.ToLower();
            string rowStr = Regex.Replace(firstStr, "[^a-z]", "");

            if (rowStr != string.Empty)
            {
                // TranslateRow returns an empty string for letters outside the table, so an
                // unknown row also reads as missing to the callers.
                row = TranslateRow(rowStr);
            }

            string startPosStr = startPos.ToLower();
            string numberStr = Regex.Replace(startPosStr, "[^0-9 _]", "");
            if (numberStr != string.Empty && numberStr != null)
            {
                // A digit string beyond the int range throws OverflowException, which both callers
                // catch.
                int number = Convert.ToInt32(numberStr) - 1;

                column = number.ToString();
            }
        }

        /// <summary>
        /// Looks up boxes in the in-memory repository list rather than the database, so the result
        /// reflects the last load of that list. Several aliquots in one box do not duplicate that
        /// box, because the filter runs over the boxes, not over the IDs.
        /// </summary>
        public static List<DataBioBoxes> GetBoxesFromAliquots(List<Aliquot> aliquots)
        {
            List<int> boxIds = aliquots.Select(b => b.BoxId).ToList();

            return GarvedexRepository.Instance.Boxes
                .Where(b => boxIds.Contains(b.BoxID)).ToList();
        }

        /// <summary>
        /// Maps the integer type code to the image path stored on the box; AddNewBox and UpdateBox
        /// recompute it from the type, and null or any unknown code yields the not-defined image.
        /// </summary>
        public static string GetImageResourceString(int? boxType)
        {
            switch (boxType)
            {
                case 1:
                    return "/Resources/A1box_small.png";

                case 2:
                    return "/Resources/NumericBox_small.png";

                case 3:
                    return "/Resources/NumberBox_small.png";

                case 4:
                    return "/Resources/ABCBox_small.png";

                default:
                    return "/Resources/Not_defined_Box.jpg";
            }
        }

        /// <summary>
        /// Queries the database, not the repository, for another box with the same name; excluding
        /// the box's own ID lets an existing box be saved again under its current name.
        /// </summary>
        public static bool IsBoxNameTaken(DataBioBoxes box)
        {
            using (IGarvedexEntities garvedexEntities = new EntityFactory().CreateEntities())
            {
                return garvedexEntities.DataBioBoxes.Where(b => b.BoxName == box.BoxName && b.BoxID != box.BoxID)
                    .FirstOrDefault() != null;
            }
        }

        /// <summary>
        /// Combines the two checks with distinct ranges so a caller can tell them apart: 4 for a
        /// null box, 1 or 2 from CheckLocation, and 11, 12 or 13 from CheckRowsColumns after the
        /// offset of 10; 0 means both passed. Location is checked first, so a box failing both
        /// reports only the location code.
        /// </summary>
        public static int CheckBox(DataBioBoxes box)
        {
            if (box == null)
                return 4;

            int result = CheckLocation(box);
            if (result != 0)
                return result;

            result = CheckRowsColumns(box);
            if (result != 0)
                return result + 10;

            return 0;
        }

        /// <summary>
        /// Returns 1 for fewer than one row or column, 2 when a letter box (type 4) has more than
        /// 26 places and 3 when an A1 box (type 1) has more than 26 rows. Null counts are not
        /// rejected here, because comparisons with a null nullable are false.
        /// </summary>
        public static int CheckRowsColumns(DataBioBoxes box)
        {
            if (box == null)
                return 4;

            if ((box.AmountBoxColumns < 1) || (box.AmountBoxRows < 1))
                return 1;

            if (box.BoxType == 4 && (box.AmountBoxColumns * box.AmountBoxRows) > 26)
                return 2;

            if (box.BoxType == 1 && box.AmountBoxRows > 26)
                return 3;

            return 0;
        }

        /// <summary>
        /// Returns 1 when no location is set and 2 when no rack is set, checked in that order; a
        /// tower is not required here.
        /// </summary>
        public static int CheckLocation(DataBioBoxes box)
        {
            if (box == null)
                return 4;
            if (box.LocationID == null)
                return 1;
            if (box.RackID == null)
                return 2;

            return 0;
        }

        /// <summary>
        /// Checks that a chosen location, tower and rack fit together; codes 1 and 2 concern the
        /// location itself, 11 to 15 the tower branch and 21 to 23 the rack branch, and 0 means
        /// valid. Location ID 18 is rejected the same way as a missing location.
        /// </summary>
        public static int ValidateLocationForBox(LookupBioLocations location, DataBioLocationTowers tower, DataBioRacks rack)
        {
            if (location == null || location.LocationID == 18)
                return 1;
            // A location must not have equal values in its two flags; equal HasRacks and HasTowers
            // fail with 2.
            if (location.HasRacks == location.HasTowers)
                return 2;

            if (location.HasTowers == 1)
            {
                if (tower == null || tower.LocationID == null)
                    return 11;
                if (tower.LocationID != location.LocationID)
                    return 12;
                if (location.AmountTowers == null || location.AmountTowers < 0)
                    return 13;
                if (location.AmountRacksPerTower == null || location.AmountRacksPerTower < 0)
                    return 14;
                // A null rack passes this check but is rejected just below with 21, so a rack is
                // required for both kinds of location.
                if (rack != null && rack.TowerID != tower.TowerID)
                    return 15;
            }

            if (rack == null)
                return 21;

            // Rack ownership by location is only checked for rack locations; for tower locations
            // the rack's tower was matched above.
            if (location.HasRacks == 1)
            {
                if (rack.LocationID != location.LocationID)
                    return 22;
                if (location.AmountRacks == null || location.AmountRacks < 0)
                    return 23;
            }

            return 0;
        }

        /// <summary>
        /// Copies only the size, name, type, location and rack into a new entity, derives Image
        /// from the type, and returns the BoxID the entity carries after saving; 0 signals failure,
        /// so callers should treat 0 as no box created.
        /// </summary>
        public static int AddNewBox(DataBioBoxes box)
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = new EntityFactory().CreateEntities())
                {
                    var newBox = garvedexEntities.DataBioBoxes.Create();
                    newBox.AmountBoxColumns = box.AmountBoxColumns;
                    newBox.AmountBoxRows = box.AmountBoxRows;
                    newBox.BoxName = box.BoxName;
                    newBox.BoxType = box.BoxType;
                    newBox.Image = GetImageResourceString(box.BoxType);
                    newBox.LocationID = box.LocationID;
                    newBox.RackID = box.RackID;

                    garvedexEntities.DataBioBoxes.Add(newBox);
                    garvedexEntities.SaveChanges();

                    return newBox.BoxID;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return 0;
            }
        }

        /// <summary>
        /// Writes the box's fields to the stored row, then repeats its name, size and location into
        /// every storage record and drawing scheme that references the box. Each SaveChanges
        /// commits separately, so an exception in a later step leaves the earlier changes saved and
        /// still returns false. A box ID that is not found gives a null entity, whose first
        /// assignment throws and ends in false. The repository lists are not reloaded here, unlike
        /// in RenameBox and ChangeBoxLocation.
        /// </summary>
        public static bool UpdateBox(DataBioBoxes box)
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = new EntityFactory().CreateEntities())
                {
                    var b = garvedexEntities.DataBioBoxes.Where(b1 => b1.BoxID == box.BoxID).FirstOrDefault();
                    b.AmountBoxColumns = box.AmountBoxColumns;
                    b.AmountBoxRows = box.AmountBoxRows;
                    b.BoxName = box.BoxName;
                    b.BoxType = box.BoxType;
                    b.LocationID = box.LocationID;
                    b.RackID = box.RackID;
                    b.Image = GetImageResourceString(box.BoxType);
                    garvedexEntities.SaveChanges();

                    // Rack and tower names come from the repository's in-memory lists; without a
                    // rack, towerID is null and the rack fields copied below become null.
                    DataBioRacks rack = GarvedexRepository.Instance.Racks.Where(t => t.RackID == box.RackID).FirstOrDefault();
                    int? towerID = rack?.TowerID;
                    DataBioLocationTowers tower = GarvedexRepository.Instance.Towers.Where(t => t.TowerID == towerID).FirstOrDefault();

                    garvedexEntities.DataBioStorages.Where(s => s.BoxID == box.BoxID).ToList()
                        .ForEach(s =>
                    {
                        s.BoxName = box.BoxName;
                        s.LocationID = box.LocationID;
                        s.RackId = box.RackID;
                        s.RackName = rack?.Name;
                        s.TowerId = tower?.TowerID;
                        s.TowerName = tower?.Name;
                        s.AmountBoxColumns = box.AmountBoxColumns;
                        s.AmountBoxRows = box.AmountBoxRows;
                    });
                    garvedexEntities.SaveChanges();

                    // Drawing schemes also get the box type, which the storage records do not
                    // receive here.
                    garvedexEntities.DataBioDrawingSchemes.Where(d => d.BoxID == box.BoxID).ToList()
                        .ForEach(d =>
                    {
                        d.Box = box.BoxName;
                        d.BoxType = box.BoxType;
                        d.LocationID = box.LocationID;
                        d.RackId = box.RackID;
                        d.Rack = rack?.Name;
                        d.TowerId = tower?.TowerID;
                        d.TowerName = tower?.Name;
                        d.AmountboxColumns = box.AmountBoxColumns;
                        d.AmountBoxRows = box.AmountBoxRows;
                    });

                    garvedexEntities.SaveChanges();

                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Moves several boxes to one location and rack and updates the repeated location fields in
        /// their storage records and drawing schemes. location and rack must not be null:
        /// dereferencing either throws inside the try and returns false, while a null tower just
        /// clears the tower fields. Boxes are matched by ID in a fresh context, and the passed
        /// objects are not changed by this method.
        /// </summary>
        public static bool ChangeBoxLocation(List<DataBioBoxes> boxes, LookupBioLocations location, DataBioLocationTowers tower, DataBioRacks rack)
        {
            try
            {
                List<int> boxIds = boxes.Select(b => b.BoxID).ToList();

                using (IGarvedexEntities garvedexEntities = new EntityFactory().CreateEntities())
                {
                    garvedexEntities.DataBioBoxes.Where(b => boxIds.Contains(b.BoxID))
                        .ToList()
                        .ForEach(b =>
                    {
                        b.RackID = rack.RackID;
                        b.LocationID = location.LocationID;
                    });

                    garvedexEntities.SaveChanges();


                    garvedexEntities.DataBioStorages.Where(s => s.BoxID != null && boxIds.Contains((int)s.BoxID))
                        .ToList()
                        .ForEach(s =>
                    {
                        s.LocationID = location.LocationID;
                        s.RackId = rack.RackID;
                        s.RackName = rack.Name;
                        s.TowerId = tower?.TowerID;
                        s.TowerName = tower?.Name;
                    });

                    garvedexEntities.SaveChanges();


                    garvedexEntities.DataBioDrawingSchemes.Where(s => s.BoxID != null && boxIds.Contains((int)s.BoxID))
                        .ToList()
                        .ForEach(d =>
                    {
                        d.LocationID = location.LocationID;
                        d.RackId = rack.RackID;
                        d.Rack = rack?.Name;
                        d.TowerId = tower?.TowerID;
                        d.TowerName = tower?.Name;
                    });

                    garvedexEntities.SaveChanges();

                    // The shared repository lists are reloaded so later reads of boxes and drawing
                    // schemes see the new location.
                    GarvedexRepository.Instance.LoadBoxes();
                    GarvedexRepository.Instance.LoadDrawingSchemes();
                }

                return true;

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }

        }

        /// <summary>
        /// Renames a box and every storage record and drawing scheme that repeats its name, then
        /// reloads the repository lists; an unknown boxID throws on the null entity and returns
        /// false.
        /// </summary>
        public static bool RenameBox(int boxID, string boxName)
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = new EntityFactory().CreateEntities())
                {
                    var box = garvedexEntities.DataBioBoxes.Where(b => b.BoxID == boxID).FirstOrDefault();
                    box.BoxName = boxName;

                    garvedexEntities.SaveChanges();

                    garvedexEntities.DataBioStorages.Where(s => s.BoxID == boxID)
                        .ToList()
                        .ForEach(d =>
                        {
                            d.BoxName = boxName;
                        });

                    garvedexEntities.SaveChanges();

                    garvedexEntities.DataBioDrawingSchemes.Where(s => s.BoxID == boxID)
                        .ToList()
                        .ForEach(d =>
                    {
                        d.Box = boxName;
                    });

                    garvedexEntities.SaveChanges();
                }

                GarvedexRepository.Instance.LoadBoxes();
                GarvedexRepository.Instance.LoadDrawingSchemes();

                return true;

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Stores the given full flag as is, with no check of its value; an unknown boxID makes the
        /// assignment throw and the method return false.
        /// </summary>
        public static bool SetFullBox(int boxID, int IsFull)
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = new EntityFactory().CreateEntities())
                {
                    var box = garvedexEntities.DataBioBoxes.Where(b => b.BoxID == boxID).FirstOrDefault();
                    box.IsFull = IsFull;
                    garvedexEntities.SaveChanges();
                }

                return true;

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Any value other than 1 counts as inactive and detaches all drawing schemes from the box;
        /// setting 1 only updates the box itself.
        /// </summary>
        public static bool SetActiveBox(int boxID, int IsActive)
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = new EntityFactory().CreateEntities())
                {
                    var box = garvedexEntities.DataBioBoxes.Where(b => b.BoxID == boxID).FirstOrDefault();
                    box.IsActive = IsActive;

                    garvedexEntities.SaveChanges();

                    // The if has no braces: it governs only the ForEach statement, and the final
                    // SaveChanges runs either way.
                    if (IsActive != 1)
                    garvedexEntities.DataBioDrawingSchemes.Where(d => d.BoxID == boxID).ToList()
                        .ForEach(d =>
                    {
                        // Setting the box inactive detaches every layout record from this box.
                        d.Box = null;
                        d.BoxID = null;
                        d.AmountBoxRows = null;
                        d.AmountboxColumns = null;
                        d.BoxType = null;
                    });

                    garvedexEntities.SaveChanges();
                }

                return true;

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Clears only the position of the given aliquots' storage records, so they stay assigned
        /// to their box; RemoveBox also clears the box assignment.
        /// </summary>
        public static bool RemoveBoxPlacement(List<int> aliquotIDs)
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = new EntityFactory().CreateEntities())
                {
                    garvedexEntities.DataBioStorages.Where(s => aliquotIDs.Contains((int)s.AliquotID)).ToList()
                        .ForEach(s =>
                    {
                        s.Row = null;
                        s.Column = null;
                        s.PlaceName = null;
                    });

                    garvedexEntities.SaveChanges();
                }

                return true;

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }

        }

        /// <summary>
        /// Unlike RemoveBoxPlacement this also removes the box ID, name and size from the storage
        /// records; location, rack and tower fields are left as they were.
        /// </summary>
        public static bool RemoveBox(List<int> aIds)
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = new EntityFactory().CreateEntities())
                {
                    garvedexEntities.DataBioStorages.Where(s => aIds.Contains((int)s.AliquotID))
                        .ToList()
                        .ForEach(s =>
                        {
                            s.Row = null;
                            s.Column = null;
                            s.PlaceName = null;
                            s.AmountBoxRows = null;
                            s.AmountBoxColumns = null;
                            s.BoxID = null;
                            s.BoxName = null;
                        });

                    garvedexEntities.SaveChanges();
                }

                return true;

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Translates the stored type code into the enum and places the aliquots from startPos
        /// onwards. The enum's declaration order differs from the codes (code 2 is Box123, code 4
        /// is BoxAbc), so the code must not be cast directly. Unknown codes and exceptions, such as
        /// a null box, return 3; the other codes come from SetBoxPlacing.
        /// </summary>
        public static int MassEditPlaceName(List<Aliquot> aliquots, string startPos, DataBioBoxes box, out string _placeName, out List<Aliquot> restAliquots)
        {
            _placeName = string.Empty;
            restAliquots = new List<Aliquot>();

            try
            {
                switch (box.BoxType)
                {
                    case 1:
                        //box type A1
                        return SetBoxPlacing(aliquots, startPos, box, out _placeName, out restAliquots, BoxType.BoxA1);

                    case 2:
                        //box type 123
                        return SetBoxPlacing(aliquots, startPos, box, out _placeName, out restAliquots, BoxType.Box123);

                    case 3:
                        //box type 11
                        return SetBoxPlacing(aliquots, startPos, box, out _placeName, out restAliquots, BoxType.Box11);

                    case 4:
                        return SetBoxPlacing(aliquots, startPos, box, out _placeName, out restAliquots, BoxType.BoxAbc);

                    default:
                        return 3;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return 3;
            }
        }

        /// <summary>
        /// Places the aliquots one after another in reading order from the start position, writing
        /// box, location and position into each aliquot's storage record. Returns 0 when all were
        /// placed, 1 for an unreadable start, 2 when a place falls outside the box, 4 when a place
        /// is not free and 3 on an exception. restAliquots begins as a copy of the whole list and
        /// loses each aliquot once handled, so after an early return it holds the unplaced ones,
        /// and _placeName holds the label that failed.
        /// </summary>
        private static int SetBoxPlacing(List<Aliquot> aliquots, string startPos, DataBioBoxes box, out string _placeName, out List<Aliquot> restAliquots, BoxType boxType)
        {
            _placeName = string.Empty;
            restAliquots = aliquots.ToList(); //ByPass aliquots

            BoxInfoHelper boxInfo = new BoxInfoHelper(box);

            int currentRow = 0;
            int currentColumn = 0;
            int code;

            try
            {
                //get row and column of the start position
                code = TryGetBoxRowColumn(startPos, box, ref currentRow, ref currentColumn, boxType);
                if (code != 0)
                    return code;

                using (IGarvedexEntities garvedexEntities = new EntityFactory().CreateEntities())
                {
                    List<int> aIds = aliquots.Select(a => a.AliquotID).ToList();
                    // All storage records are loaded in one query before the loop, and the box
                    // values copied below come from GetBoxData for the box's ID rather than from
                    // the passed box.
                    List<DataBioStorages> dataStorages = garvedexEntities.DataBioStorages
                        .Where(s => aIds.Contains((int)s.AliquotID)).ToList();
                    var box_ = garvedexEntities.GetBoxData(box.BoxID).FirstOrDefault();

                    foreach (var aliquot in aliquots)
                    {
                        // The label is built before the range check; for a letter box an index
                        // past the 34-entry table throws here and ends in 3 rather than 2.
                        _placeName = GetBoxPlaceName(currentRow, currentColumn, boxInfo, boxType);
                        if (!boxInfo.IsWithinBox(currentRow, currentColumn))
                            return 2;
                        else if (!boxInfo.IsPlaceNameFree(_placeName, aliquot.AliquotID))
                            return 4;

                        DataBioStorages storage = dataStorages.Where(a => a.AliquotID == aliquot.AliquotID).FirstOrDefault();
                        if (storage != null)
                        {
                            storage.BoxID = box_.BoxID;
                            storage.BoxName = box_.BoxName;
                            storage.AmountBoxColumns = box_.AmountBoxColumns;
                            storage.AmountBoxRows = box_.AmountBoxRows;
                            storage.LocationID = box_.LocationID;
                            storage.TowerId = box_.TowerID;
                            storage.TowerName = box_.TowerName;
                            storage.RackId = box_.RackID;
                            storage.RackName = box_.RackName;
                            storage.PlaceName = _placeName;
                            storage.Row = currentRow;
                            storage.Column = currentColumn;

                            // Saving after each aliquot means places already written stay saved
                            // when a later aliquot fails.
                            garvedexEntities.SaveChanges();
                        }

                        // An aliquot without a storage record is still counted as placed: it
                        // leaves restAliquots and its place is skipped.
                        restAliquots.Remove(aliquot);

                        // Advances in reading order and wraps to the next row at AmountBoxColumns.
                        // With 8 columns, starting at "A7" in an A1 box, three aliquots receive
                        // "A7", "A8" and "B1".
                        currentColumn++;
                        if (currentColumn >= box.AmountBoxColumns)
                        {
                            currentRow++;
                            currentColumn = 0;
                        }

                    }

                    return code;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return 3;
            }
        }

        /// <summary>
        /// Turns zero-based indices into the label for each layout. With 8 columns, row 2 and
        /// column 3 become "C4" for A1, "T" for letters (index 19), "20" for the running number and
        /// "4;3" for the column;row form. Without a box the column count is taken as 0, so only the
        /// column index counts.
        /// </summary>
        private static string GetBoxPlaceName(int rowInt, int columnInt, BoxInfoHelper boxInfo, BoxType boxType)
        {
            switch (boxType)
            {
                case BoxType.BoxA1:
                    return TranslateIntoPlacename(rowInt, columnInt);

                case BoxType.BoxAbc:
                    int pAbc = rowInt * (boxInfo?.Box?.AmountBoxColumns ?? 0) + columnInt;
                    return abc[pAbc].ToUpper();

                case BoxType.Box123:
                    int p123 = rowInt * (boxInfo?.Box?.AmountBoxColumns ?? 0) + columnInt + 1;
                    return p123.ToString();

                case BoxType.Box11:
                    return (columnInt + 1).ToString() + ";" + (rowInt + 1).ToString();

                default:
                    return string.Empty;
            }

        }

        /// <summary>
        /// Parses the start label into zero-based indices for the given layout, returning 0 on
        /// success, 1 for a malformed label and 3 on an exception. These codes differ from
        /// TranslatePlaceName, where a malformed label gives 2 and an exception 1.
        /// </summary>
        private static int TryGetBoxRowColumn(string startPos, DataBioBoxes box, ref int rowInt, ref int columnInt, BoxType boxType)
        {
            try
            {
                switch (boxType)
                {
                    case BoxType.BoxA1:
                            string firstPos = string.Empty;
                            string secondPos = string.Empty;
                            TranslatePositionTypeA1(startPos, ref firstPos, ref secondPos);

                            if (firstPos == string.Empty || secondPos == string.Empty)
                                return 1;

                        rowInt = Convert.ToInt32(firstPos);
                        columnInt = Convert.ToInt32(secondPos);
                        break;

                    case BoxType.BoxAbc:
                            // A letter becomes its one-based running position and is then parsed
                            // as a running-number label, so "c" is handled as "3"; an unknown
                            // letter makes Convert.ToInt32 throw on the empty string and returns
                            // 3.
                            int pos = Convert.ToInt32(TranslateRow(startPos)) + 1;

                        //box type 123
                        return TryGetBoxRowColumn(pos.ToString(), box, ref rowInt, ref columnInt, BoxType.Box123);

                    case BoxType.Box123:
                        int i = 0;
                        // Unlike TranslatePlaceName, non-numeric text returns 1 here instead of
                        // throwing.
                        if (!int.TryParse(startPos, out i))
                            return 1;

                        // With a null column count TranslatePositiontypeNumeric leaves the
                        // caller's values, which SetBoxPlacing starts at 0.
                        TranslatePositiontypeNumeric(box, i, ref rowInt, ref columnInt);
                        break;

                    case BoxType.Box11:
                        if (!startPos.Contains(";"))
                            return 1;

                        //For e.g. 1;1
                        string[] nums = startPos.Split(';');
                        if (nums.Count() != 2)
                            return 1;

                        // As in TranslatePlaceName, the first number is the column and the second
                        // the row; non-numeric parts throw and return 3.
                        rowInt = Convert.ToInt32(nums[1]) - 1;
                        columnInt = Convert.ToInt32(nums[0]) - 1;
                        break;

                    // Undefined has no labels and is rejected as malformed.
                    case BoxType.Undefined:
                        return 1;
                }

                return 0;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return 3;
            }
        }
    }
}
