/*
 * Describes one sample row of a named drawing scheme for a study declaration. It holds the visit,
 * how many aliquots of which type, the amount, volume and container, import dates, and a warning
 * with who added it and when.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class DataBioDrawingSchemeSamples
    {
        public int DrawingSchemeSampleID { get; set; }
        public string DrawingSchemeNameSample { get; set; }
        public string Visit { get; set; }
        public Nullable<int> VisitUnit { get; set; }
        public Nullable<int> AmountAliquots { get; set; }
        public Nullable<int> TypeID { get; set; }
        /// <summary>
        /// Amount and VolumnAmount are strings, unlike the decimal amounts on aliquots, so turning
        /// them into numbers needs parsing that can fail on other text. Under a culture that uses a
        /// comma for decimals and a period for grouping, decimal.Parse reads "1.5" as 15.
        /// </summary>
        public string Amount { get; set; }
        public Nullable<int> UnitID { get; set; }
        public Nullable<int> ContainerID { get; set; }
        public Nullable<int> StudyDeclarationID { get; set; }
        public string VisitExpression { get; set; }
        public Nullable<System.DateTime> ImportDate { get; set; }
        public Nullable<System.DateTime> NewerStudyImportDate { get; set; }
        public Nullable<int> VolumnUnitID { get; set; }
        public string VolumnAmount { get; set; }
        public string Warning { get; set; }
        public Nullable<System.DateTime> WarningAddedDate { get; set; }
        public Nullable<int> WarningAddedUserID { get; set; }
        public Nullable<int> LocationID { get; set; }
    }
}
