/*
 * Stores one rack with its name and the ids of its tower and location, and has no navigation
 * references.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class DataBioRacks
    {
        public int RackID { get; set; }
        public Nullable<int> TowerID { get; set; }
        public string Name { get; set; }
        public Nullable<int> LocationID { get; set; }
    }
}
