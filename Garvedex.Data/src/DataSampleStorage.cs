/*
 * Describes a storage place by location and device IDs, room number as text, floor and a Degree
 * value, all optional apart from the key.
 */
namespace Garvedex.Data {
    using System;
    
    public class DataSampleStorage
    {
        public int StorageID { get; set; }
        public Nullable<int> StorageLocationId { get; set; }
        public Nullable<int> Degree { get; set; }
        public string RoomNumber { get; set; }
        public Nullable<int> Floor { get; set; }
        public Nullable<int> StorageDeviceId { get; set; }
    }
}
