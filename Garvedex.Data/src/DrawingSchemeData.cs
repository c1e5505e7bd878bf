/*
 * Flattens a drawing scheme into one row: its name and warning, the number of aliquots, container
 * and sample type with English and German descriptions, amount and volume with unit IDs and unit
 * texts, storage from location down to box, and the study declaration and visit. IDs sit next to
 * their display texts, and nothing in the class keeps an ID and its text in agreement.
 */
namespace Garvedex.Data {
    using System;
    
    public class DrawingSchemeData
    {
        public int DrawingSchemeID { get; set; }
        public string DrawingSchemeName { get; set; }
        public string Warning { get; set; }
        public Nullable<System.DateTime> WarningAddedDate { get; set; }
        public Nullable<int> WarningAddedUserID { get; set; }
        public Nullable<int> AmountAliquots { get; set; }
        public Nullable<int> ContainerID { get; set; }
        public string ContainerDescription_EN { get; set; }
        public string ContainerDescription_DE { get; set; }
        public Nullable<int> SampleTypeID { get; set; }
        public string TypeDescription_EN { get; set; }
        public string TypeDescription_DE { get; set; }
        /// <summary>
        /// Amount and VolumnAmount are strings, not numbers, so any arithmetic on them needs
        /// parsing first.
        /// </summary>
        public string Amount { get; set; }
        public Nullable<int> AmountUnitID { get; set; }
        public string AmountUnit { get; set; }
        public string AmountUnit_EN { get; set; }
        public string VolumnAmount { get; set; }
        public Nullable<int> VolumeUnitID { get; set; }
        public string VolumeUnit { get; set; }
        public string VolumeUnit_EN { get; set; }
        public Nullable<int> LocationID { get; set; }
        public string LocationDescription { get; set; }
        public Nullable<int> TowerID { get; set; }
        public string TowerName { get; set; }
        public Nullable<int> RackID { get; set; }
        public string RackName { get; set; }
        /// <summary>
        /// BoxAmountColumns and BoxAmountRows give the box dimensions; BoxType is a bare nullable
        /// int whose values this class does not define.
        /// </summary>
        public Nullable<int> BoxAmountColumns { get; set; }
        public Nullable<int> BoxAmountRows { get; set; }
        public Nullable<int> BoxID { get; set; }
        public string BoxName { get; set; }
        public Nullable<int> BoxType { get; set; }
        public Nullable<int> StudyDeclarationID { get; set; }
        public string Visit { get; set; }
        public Nullable<int> VisitUnitID { get; set; }
        public string VisitExpression { get; set; }
        public string VisitExpression_EN { get; set; }
        public string VisitExpression_DE { get; set; }
        public Nullable<System.DateTime> ImportDate { get; set; }
    }
}
