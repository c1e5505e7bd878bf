/*
 * Records one shipment of an aliquot: its kind, reason, date, user and comment, stored as ids and
 * text with no navigation references.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class DataBioAliquotShippment
    {
        public int ShippmentID { get; set; }
        public Nullable<int> ShippmentKindID { get; set; }
        public string Comment { get; set; }
        public Nullable<int> ReasonForShippmentID { get; set; }
        public Nullable<int> AliquotID { get; set; }
        public Nullable<System.DateTime> ShippingDate { get; set; }
        public Nullable<int> UserID { get; set; }
    }
}
