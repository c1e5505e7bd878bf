/*
 * Stores one tower with its name, storage type id and location id, and has no navigation
 * references.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class DataBioLocationTowers
    {
        public int TowerID { get; set; }
        public Nullable<int> StorageTypeID { get; set; }
        public string Name { get; set; }
        public Nullable<int> LocationID { get; set; }
    }
}
