/*
 * Describes a storage location by place, building, floor, room and temperature, with a layout of
 * towers and racks given as counts and naming strings. The constructor fills both navigation
 * collections with empty HashSets, so code that adds sample storages or storages to a new location
 * never meets a null collection.
 */
namespace Garvedex.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class LookupBioLocations
    {
        public LookupBioLocations()
        {
            this.DataBioSampleStorages = new HashSet<DataBioSampleStorages>();
            this.DataBioStorages = new HashSet<DataBioStorages>();
        }
    
        public int LocationID { get; set; }
        public string LocationPlace { get; set; }
        public string LocationNotes { get; set; }
        public string Temperatur { get; set; }
        public string Building { get; set; }
        public string Floor { get; set; }
        public string Room { get; set; }
        public Nullable<int> IsWriteProtected { get; set; }
        public Nullable<System.DateTime> LastChangeDate { get; set; }
        public Nullable<int> UserId { get; set; }
        public Nullable<int> StorageTypeID { get; set; }
        /// <summary>
        /// HasTowers and HasRacks are nullable ints, not bools; the amount and naming fields beside
        /// them are also optional, and nothing in this class ties them to each other.
        /// </summary>
        public Nullable<int> HasTowers { get; set; }
        public Nullable<int> HasRacks { get; set; }
        public Nullable<int> AmountTowers { get; set; }
        public string TowerNaming { get; set; }
        public Nullable<int> AmountRacksPerTower { get; set; }
        public string NamingRacksPerTower { get; set; }
        public Nullable<int> AmountRacks { get; set; }
        public string NamingRacks { get; set; }
        public Nullable<int> ImportedID { get; set; }
    
        public virtual ICollection<DataBioSampleStorages> DataBioSampleStorages { get; set; }
        public virtual ICollection<DataBioStorages> DataBioStorages { get; set; }
    }
}
