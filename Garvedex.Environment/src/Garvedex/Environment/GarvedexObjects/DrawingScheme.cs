/*
 * Plain data record describing a sample drawing scheme for a study declaration: visit, aliquot
 * count, amount and unit, container, storage place down to tower, rack and box, volume and an
 * optional warning. It keeps German and English unit texts side by side and picks one on each read
 * from the current culture. It has no change notification, so values set after a view has bound
 * are not pushed to that view.
 */
using System.Windows;
using Garvedex.Data;
using System.Xml.Serialization;
using System;

namespace Garvedex.Environment.GarvedexObjects
{
    public class DrawingScheme
    {
        public Visibility DrawingVisibility { get; set; }
        public int DrawingSchemeID { get; set; }
        public int StudyDeclarationID { get; set; }
        public int TypeID { get; set; }
        public string Type { get; set; }

        public string VisitExpression { get; set; }

        public string VisitUnit
        {
            get
            {
                // CultureInfo.ToString gives the culture name, e.g. "de-DE", lowercased here to
                // "de-de"; only that exact name picks the German text, so "de-AT" or the neutral
                // "de" fall through to the English one.
                switch (System.Globalization.CultureInfo.CurrentCulture.ToString().ToLower())
                {
                    case "de-de":
                        return VisitUnit_DE;
                    default:
                        // Returns null when VisitUnit_EN was never set, since string auto
                        // properties start as null.
                        return VisitUnit_EN;
                }
            }
        }

        public string VisitUnit_DE { get; set; }
        public string VisitUnit_EN { get; set; }

        public string VisitUnitID { get; set; }
        public string Visit { get; set; }
        public int AmountAliquots { get; set; }
        public string Amount { get; set; }

        public string Unit
        {
            get
            {
                switch (System.Globalization.CultureInfo.CurrentCulture.ToString().ToLower())
                {
                    case "de-de":
                        return Unit_DE;
                    default:
                        return Unit_EN;
                }
            }
        }

        public string Unit_DE { get; set; }
        public string Unit_EN { get; set; }

        public int UnitID { get; set; }
        public string Container { get; set; }
        public int ContainerID { get; set; }
        public string Name { get; set; }
        public string Rack { get; set; }
        public string Box { get; set; }
        public string AmountboxColumns { get; set; }
        public string AmountBoxRows { get; set; }
        public int BoxType { get; set; }
        public string Image { get; set; }
        public int BoxID { get; set; }
        public string LocationDescription { get; set; }
        public int LocationID { get; set; }
        public int TowerID { get; set; }
        public string TowerName { get; set; }
        public int RackID { get; set; }

        public string VolumnAmount { get; set; }

        public string VolumnUnit
        {
            get
            {
                switch (System.Globalization.CultureInfo.CurrentCulture.ToString().ToLower())
                {
                    case "de-de":
                        return VolumnUnit_DE;
                    default:
                        return VolumnUnit_EN;
                }
            }
        }

        public string VolumnUnit_DE { get; set; }
        public string VolumnUnit_EN { get; set; }

        public int VolumnUnitID
        {
            get;
            set;
        }

        public string Warning { get; set; }

        public int WarningAddedUserID { get; set; }
        /// <summary>
        /// WarningAddedDate is a non-nullable DateTime, so when no warning was added it holds
        /// DateTime's default value rather than null.
        /// </summary>
        public DateTime WarningAddedDate { get; set; }

        /// <summary>
        /// Returns "!" when Warning has any text and an empty string when Warning is null or empty.
        /// </summary>
        public string WarningExclamation { get => !string.IsNullOrEmpty(Warning) ? "!" : string.Empty; }


        public bool IsImported { get; set; }
    }
}
