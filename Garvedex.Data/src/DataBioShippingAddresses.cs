/*
 * Holds one shipping address as plain text fields, from contact person and institute down to
 * postal code and city, keyed by an integer ID.
 */
namespace Garvedex.Data {
    public class DataBioShippingAddresses
    {
        public int ShippingAddressID { get; set; }
        public string ContactPerson { get; set; }
        public string InstituteName { get; set; }
        public string Street { get; set; }
        public string HouseNo { get; set; }
        public string AdditionalDescription { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
    }
}
