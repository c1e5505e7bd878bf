/*
 * Flat row that describes one sample material. It holds the patient clinic ID, quantities,
 * freezing count and sampling period. It also gives the storage location, the container and sample
 * type in English and German, and the people involved as IDs and names. Only SampleMaterialID is
 * non-nullable.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class SampleData_old
    {
        public string ClinicPID { get; set; }
        public int SampleMaterialID { get; set; }
        public Nullable<int> SampleID { get; set; }
        public Nullable<int> ContainerID { get; set; }
        /// <summary>
        /// Residue pairs with ResidueUnitID and its two unit texts, while UnitID, Unit_DE and
        /// Unit_EN are separate fields further down.
        /// </summary>
        public Nullable<decimal> Residue { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public Nullable<int> TimesOfFreezing { get; set; }
        public Nullable<int> TissueID { get; set; }
        public Nullable<int> LocationID { get; set; }
        public string Comment { get; set; }
        public Nullable<int> HasBeenPrinted { get; set; }
        public Nullable<int> ApplyRulebook { get; set; }
        /// <summary>
        /// IsDeleted and IsAvailable are nullable bools, while HasBeenPrinted, ApplyRulebook and
        /// IsFromOwnLab are nullable ints.
        /// </summary>
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<bool> IsAvailable { get; set; }
        public Nullable<int> IsFromOwnLab { get; set; }
        public string LabID { get; set; }
        public string Time { get; set; }
        public string Notes { get; set; }
        public Nullable<int> ResponsibleID { get; set; }
        public Nullable<int> RecordID { get; set; }
        /// <summary>
        /// DecresseDateComplete, SamplingDateTimeBegin and SamplingDateTimeEnd are nullable
        /// DateTime values, so a row may lack any part of the sampling period.
        /// </summary>
        public Nullable<System.DateTime> DecresseDateComplete { get; set; }
        public Nullable<System.DateTime> SamplingDateTimeBegin { get; set; }
        public Nullable<System.DateTime> SamplingDateTimeEnd { get; set; }
        public string ResidueUnit_DE { get; set; }
        public string ResidueUnit_EN { get; set; }
        public Nullable<int> ResidueUnitID { get; set; }
        /// <summary>
        /// Monitor, creator and operator each appear as a nullable ID and as a display string, and
        /// nothing here keeps the two in step.
        /// </summary>
        public Nullable<int> MonitorID { get; set; }
        public string Monitor { get; set; }
        public Nullable<int> CreatorID { get; set; }
        public string Creator { get; set; }
        public Nullable<int> OperatorID { get; set; }
        public string Operator { get; set; }
        public string StorageSender { get; set; }
        public Nullable<int> UnitID { get; set; }
        public string Unit_DE { get; set; }
        public string Unit_EN { get; set; }
        public Nullable<int> SampleStorageID { get; set; }
        public string SampleContainerDescription { get; set; }
        public string SampleContainerDescription_DE { get; set; }
        public string Storage { get; set; }
        public string Building { get; set; }
        public string Floor { get; set; }
        public string Room { get; set; }
        public Nullable<int> SampleTypeID { get; set; }
        public string SampleTypeDescription { get; set; }
        public string SampleTypeDescription_DE { get; set; }
        public string Folderpath { get; set; }
    }
}
