/*
 * Describes one storage box flattened together with its rack, tower, location, storage type and
 * temperature, plus counts of space and aliquots. AmountSpace and AmountAliquot are plain ints
 * that read 0 when unassigned, while the other counts are nullable.
 */
using System;

namespace Garvedex.Data
{
    public class BoxData
    {
        public int BoxID { get; set; }
        public string BoxName { get; set; }
        public Nullable<int> BoxType { get; set; }
        /// <summary>
        /// Under lifted arithmetic, AmountBoxRows * AmountBoxColumns is null when either value is
        /// null; with 9 and 9 it gives 81.
        /// </summary>
        public Nullable<int> AmountBoxRows { get; set; }
        public Nullable<int> AmountBoxColumns { get; set; }
        public int AmountSpace { get; set; }
        public string Image { get; set; }
        public Nullable<int> IsActive { get; set; }
        public Nullable<int> IsFull { get; set; }
        public Nullable<int> RackID { get; set; }
        public string RackName { get; set; }
        public Nullable<int> TowerID { get; set; }
        public string TowerName { get; set; }
        public Nullable<int> StorageTypeID { get; set; }
        public string Description_EN { get; set; }
        public string Description_DE { get; set; }
        public Nullable<int> LocationID { get; set; }
        public string LocationName { get; set; }
        public string LocationBuilding { get; set; }
        public string LocationFloor { get; set; }
        public string LocationRoom { get; set; }
        public string LocationNotes { get; set; }
        public string Temperatur { get; set; }
        public Nullable<int> IsEditable { get; set; }
        public int AmountAliquot { get; set; }
        /// <summary>
        /// AvailableSpace is nullable while AmountSpace and AmountAliquot are not, so AmountSpace -
        /// AmountAliquot always yields a number, and 0 for an untouched instance.
        /// </summary>
        public Nullable<int> AvailableSpace { get; set; }
    }
}
