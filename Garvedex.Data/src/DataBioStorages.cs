/*
 * Describes where an aliquot is stored between DateFrom and DateTo: location, tower, rack, box and
 * position in the box, temperature and the person responsible. Several places appear both as a
 * numeric ID and as a name string, and nothing in the class keeps the two in agreement. Five
 * navigation properties point to the related responsible person, container, box, location and
 * aliquot objects.
 */
namespace Garvedex.Data {
    using System;
    
    public class DataBioStorages
    {
        public int StorageID { get; set; }
        public Nullable<int> AliquotID { get; set; }
        public string LocationDescription { get; set; }
        public Nullable<int> LocationID { get; set; }
        public Nullable<int> ContainerID { get; set; }
        public string RackName { get; set; }
        public Nullable<System.DateTime> DateFrom { get; set; }
        public Nullable<System.DateTime> DateTo { get; set; }
        /// <summary>
        /// Temperature is a nullable decimal; no unit is stored with it.
        /// </summary>
        public Nullable<decimal> Temperature { get; set; }
        public Nullable<int> ResponsibleID { get; set; }
        /// <summary>
        /// Row and Column are plain nullable ints with no range limit in this class, even relative
        /// to AmountBoxRows and AmountBoxColumns.
        /// </summary>
        public Nullable<int> Row { get; set; }
        public Nullable<int> Column { get; set; }
        public string BoxName { get; set; }
        public string PlaceName { get; set; }
        /// <summary>
        /// IsShippmentPlacement is a nullable int flag, so null is a separate case from any set
        /// value.
        /// </summary>
        public Nullable<int> IsShippmentPlacement { get; set; }
        public Nullable<int> AmountBoxRows { get; set; }
        public Nullable<int> AmountBoxColumns { get; set; }
        public Nullable<int> BoxID { get; set; }
        public Nullable<int> RackId { get; set; }
        public Nullable<int> TowerId { get; set; }
        public string TowerName { get; set; }
    
        public virtual LookupBioResponsibles LookupBioResponsibles { get; set; }
        public virtual LookupBioSampleContainer LookupBioSampleContainer { get; set; }
        public virtual DataBioBoxes DataBioBoxes { get; set; }
        public virtual LookupBioLocations LookupBioLocations { get; set; }
        public virtual DataBioAliquots DataBioAliquots { get; set; }
    }
}
