/*
 * Stores one box with its grid size, type, rack, location and status markers, and the
 * DataBioStorages entries that refer to it. The constructor gives the collection an empty HashSet,
 * so storage entries can be added to a new box without a null check.
 */
namespace Garvedex.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class DataBioBoxes
    {
        public DataBioBoxes()
        {
            this.DataBioStorages = new HashSet<DataBioStorages>();
        }
    
        public int BoxID { get; set; }
        public string BoxName { get; set; }
        public Nullable<int> BoxType { get; set; }
        public Nullable<int> AmountBoxRows { get; set; }
        public Nullable<int> AmountBoxColumns { get; set; }
        public string Image { get; set; }
        public Nullable<int> RackID { get; set; }
        public Nullable<int> IsEditable { get; set; }
        public Nullable<int> LocationID { get; set; }
        public Nullable<int> IsActive { get; set; }
        public Nullable<int> IsFull { get; set; }
        public Nullable<int> ImportedID { get; set; }
    
        public virtual ICollection<DataBioStorages> DataBioStorages { get; set; }
    }
}
