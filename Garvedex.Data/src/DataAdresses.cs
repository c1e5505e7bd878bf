/*
 * Holds one address record with its city, its country and status lookup ids, and the patients
 * gathered in the DataPatients collection.
 */
namespace Garvedex.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class DataAdresses
    {
        public DataAdresses()
        {
            // Starting with an empty HashSet lets a new address take patients at once without a
            // null check. The setter stays public, though, so a caller can still replace the
            // collection or set it to null.
            this.DataPatients = new HashSet<DataPatients>();
        }
    
        public int AdressID { get; set; }
        /// <summary>
        /// NotInUse1 to NotInUse4 are ordinary string properties that get and set values like any
        /// other.
        /// </summary>
        public string NotInUse4 { get; set; }
        public string NotInUse3 { get; set; }
        public string City { get; set; }
        public Nullable<int> CountryID { get; set; }
        public string NotInUse2 { get; set; }
        public string NotInUse1 { get; set; }
        public Nullable<int> FamilyStatusID { get; set; }
        public Nullable<int> NationStatusID { get; set; }
        public Nullable<int> ReligionID { get; set; }
        public Nullable<int> BirthCountryID { get; set; }
        public Nullable<int> OperatorID { get; set; }
        public Nullable<System.DateTime> LastChanged { get; set; }
        public Nullable<int> ImportedID { get; set; }
    
        public virtual LookupFamilyStatus LookupFamilyStatus { get; set; }
        public virtual ICollection<DataPatients> DataPatients { get; set; }
    }
}
