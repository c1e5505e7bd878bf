/*
 * Describes one entry of a named drawing scheme. It has the same visit, aliquot, amount, volume
 * and warning columns as DataBioDrawingSchemeSamples. It adds where the resulting aliquots go:
 * rack, tower and box as both names and ids, plus the box grid size and type.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class DataBioDrawingSchemes
    {
        public int DrawingSchemeID { get; set; }
        public string DrawingSchemeName { get; set; }
        public string Visit { get; set; }
        public Nullable<int> VisitUnit { get; set; }
        public Nullable<int> AmountAliquots { get; set; }
        public Nullable<int> TypeID { get; set; }
        public string Amount { get; set; }
        public Nullable<int> UnitID { get; set; }
        public Nullable<int> ContainerID { get; set; }
        public Nullable<int> StudyDeclarationID { get; set; }
        public string VisitExpression { get; set; }
        /// <summary>
        /// Rack, Box and TowerName are text beside RackId, BoxID and TowerId. The two forms are
        /// independent properties, so renaming a rack leaves its id unchanged and the reverse holds
        /// too.
        /// </summary>
        public string Rack { get; set; }
        public string Box { get; set; }
        /// <summary>
        /// Under lifted arithmetic, the product of AmountBoxRows and AmountboxColumns, for example
        /// 10 × 10 = 100, is null if either value is null.
        /// </summary>
        public Nullable<int> AmountBoxRows { get; set; }
        public Nullable<int> AmountboxColumns { get; set; }
        public Nullable<int> BoxType { get; set; }
        public Nullable<int> BoxID { get; set; }
        public Nullable<int> LocationID { get; set; }
        public Nullable<System.DateTime> ImportDate { get; set; }
        public Nullable<System.DateTime> NewerStudyImportDate { get; set; }
        public string VolumnAmount { get; set; }
        public Nullable<int> VolumnUnitID { get; set; }
        public Nullable<int> RackId { get; set; }
        public Nullable<int> TowerId { get; set; }
        public string TowerName { get; set; }
        public string Warning { get; set; }
        public Nullable<System.DateTime> WarningAddedDate { get; set; }
        public Nullable<int> WarningAddedUserID { get; set; }
    }
}
