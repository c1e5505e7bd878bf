/*
 * Practice record with name, address, postal code, city, contact person, creator and
 * write-protection values. The country is stored both as free text and as a nullable CountryID,
 * and nothing here keeps the two in step.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class LookupPractices
    {
        public int PracticeID { get; set; }
        public string Name { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Address { get; set; }
        public string Country { get; set; }
        public string ContactPerson { get; set; }
        public Nullable<int> CreatorID { get; set; }
        public Nullable<int> IsWriteProtected { get; set; }
        public Nullable<int> CountryID { get; set; }
    }
}
