/*
 * Stores one aliquot with its amounts and units, storage and dates, sample and container ids, and
 * its print, warning and deletion markers. It also links to processing steps, storages and
 * studies. The constructor starts the three collections as empty HashSets, and single virtual
 * references reach the user, container, sample type and unit lookups. Scalar ids and virtual
 * references are separate properties, so setting one does not update the other.
 */
namespace Garvedex.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class DataBioAliquots
    {
        public DataBioAliquots()
        {
            // Starting each collection empty lets callers add steps, storages or studies to a new
            // aliquot straight away. A HashSet keeps only one copy of any elements it judges
            // equal.
            this.DataBioAliquotProcessingSteps = new HashSet<DataBioAliquotProcessingSteps>();
            this.DataBioStorages = new HashSet<DataBioStorages>();
            this.DataBioStudy = new HashSet<DataBioStudy>();
        }
    
        public int AliquotID { get; set; }
        public string RandomNumber { get; set; }
        public Nullable<int> SampleMaterialID { get; set; }
        public Nullable<System.DateTime> DateFrom { get; set; }
        public Nullable<System.DateTime> DateTo { get; set; }
        public Nullable<int> StorageID { get; set; }
        public Nullable<int> ProcessingTypeID { get; set; }
        /// <summary>
        /// Amount and AmountRest are decimals, each with its own unit id. Subtracting one from the
        /// other makes sense only when UnitID and UnitRestID match, and if either side is null the
        /// lifted result is null.
        /// </summary>
        public Nullable<decimal> Amount { get; set; }
        public Nullable<int> UnitID { get; set; }
        public Nullable<bool> IsAvailable { get; set; }
        public Nullable<System.DateTime> DateTakenFromSample { get; set; }
        public Nullable<int> ContainerID { get; set; }
        public Nullable<int> SampleTypeID { get; set; }
        public string Comment { get; set; }
        public Nullable<int> ShippingAddressID { get; set; }
        /// <summary>
        /// IsDeleted is a nullable bool beside DeleteUserId and DeleteDate. Filtering with
        /// IsDeleted != true keeps rows that are either false or null.
        /// </summary>
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<int> AliquotTypeID { get; set; }
        public string Visit { get; set; }
        public Nullable<int> VisitUnitTag { get; set; }
        public Nullable<int> OperatorID { get; set; }
        public Nullable<int> HasBeenPrinted { get; set; }
        public Nullable<int> PrintedByOperator { get; set; }
        public Nullable<int> ExportedForVELNOVO { get; set; }
        public Nullable<decimal> VolumeAmount { get; set; }
        public Nullable<int> VolumeUnitID { get; set; }
        public Nullable<int> ProcessingStepHash { get; set; }
        public Nullable<int> MonitorID { get; set; }
        public Nullable<int> CreatorID { get; set; }
        public Nullable<int> ResponsibleID { get; set; }
        public Nullable<int> HasWarning { get; set; }
        public string WarningMessage { get; set; }
        public Nullable<int> WarningClassificationID { get; set; }
        public Nullable<int> IsProcessingStepsEdited { get; set; }
        public Nullable<int> DeleteUserId { get; set; }
        public Nullable<System.DateTime> DeleteDate { get; set; }
        /// <summary>
        /// TimesOfFreezing and FreezeAndThawCyclesNo are separate nullable ints. Incrementing one
        /// leaves the other unchanged, and ++ applied to null stays null.
        /// </summary>
        public Nullable<int> TimesOfFreezing { get; set; }
        public string Path { get; set; }
        public Nullable<int> ImportedID { get; set; }
        public string Mutation { get; set; }
        public Nullable<int> IsDelivery { get; set; }
        public string DeliveryComment { get; set; }
        public Nullable<int> FreezeAndThawCyclesNo { get; set; }
        public Nullable<decimal> AmountRest { get; set; }
        public Nullable<int> UnitRestID { get; set; }
        public Nullable<int> IsVisibleForSearch { get; set; }
    
        public virtual ICollection<DataBioAliquotProcessingSteps> DataBioAliquotProcessingSteps { get; set; }
        public virtual DataUsers DataUsers { get; set; }
        public virtual LookupBioSampleContainer LookupBioSampleContainer { get; set; }
        public virtual LookupBioSampleTypes LookupBioSampleTypes { get; set; }
        public virtual LookupBioUnits LookupBioUnits { get; set; }
        public virtual ICollection<DataBioStorages> DataBioStorages { get; set; }
        public virtual ICollection<DataBioStudy> DataBioStudy { get; set; }
    }
}
