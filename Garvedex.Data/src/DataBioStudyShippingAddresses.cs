/*
 * Links a study declaration to a shipping address by required integer IDs and records an optional
 * import date.
 */
namespace Garvedex.Data {
    using System;
    
    public class DataBioStudyShippingAddresses
    {
        public int StudyShippingAddressesID { get; set; }
        public int StudyDeclarationID { get; set; }
        public int ShippingAddressID { get; set; }
        public Nullable<System.DateTime> ImportDate { get; set; }
    }
}
