/*
 * Every personal field here, including DateBirth, GenderID, CountryID, HospitalID and PracticeID,
 * is a string, while the same names are DateTime or int in DataPatients, so moving values between
 * the two needs parsing and formatting. GarvedexID is a required int, and only CreatedOn,
 * CreatedBy and two of the external IDs are nullable typed values.
 */
namespace Garvedex.Data {
    using System;
    
    /// <summary>
    /// Identifying data of a patient, keyed by GarvedexID, with the IDs used by other clinical
    /// systems.
    /// </summary>
    public class DataPatientsAnonym
    {
        public int AnonymPatientId { get; set; }
        public int GarvedexID { get; set; }
        public string ClinicPID { get; set; }
        public Nullable<int> OrbisID { get; set; }
        public string HiobsGUID { get; set; }
        public Nullable<int> CoCoNutID { get; set; }
        public string ClinicAlternativePID { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public string Birthname { get; set; }
        /// <summary>
        /// DateBirth as text has no fixed format in this class, so a reader must know the format
        /// its writer used.
        /// </summary>
        public string DateBirth { get; set; }
        public string GenderID { get; set; }
        public string InsuranceID { get; set; }
        public string HospitalID { get; set; }
        public string Comment { get; set; }
        public string DINA4LabelsSend { get; set; }
        public string Street { get; set; }
        public string HouseNo { get; set; }
        public string City { get; set; }
        public string CountryID { get; set; }
        public string PostalCode { get; set; }
        public string PhoneNo { get; set; }
        public string FamilyStatusID { get; set; }
        public string ReligionID { get; set; }
        public string BirthCountryID { get; set; }
        public string NationStatusID { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public string PublicID { get; set; }
        public string HiobsID { get; set; }
        public string PracticeID { get; set; }
    }
}
