/*
 * Joins patient data into one flat object: identifiers from several systems, hospital and
 * physician, birth date and gender in English and German, address and personal status IDs,
 * practice name and address, and a sample count. PatientID is a string here although DataPatients
 * keys patients by int, so matching the two needs a conversion.
 */
namespace Garvedex.Data {
    using System;
    
    public class FullPatientInfo
    {
        public string PatientID { get; set; }
        public Nullable<int> GarvedexID { get; set; }
        public string StudyPatientID { get; set; }
        public string PublicID { get; set; }
        public string IDFromHiobs { get; set; }
        public Nullable<int> HospitalID { get; set; }
        public string HospitalName { get; set; }
        public string PhysicianNumber { get; set; }
        public string PhysicianResponsible { get; set; }
        /// <summary>
        /// DINA4LabelsSend is a nullable int here but a string in DataPatientsAnonym.
        /// </summary>
        public Nullable<int> DINA4LabelsSend { get; set; }
        public string SendByOpertor { get; set; }
        public string AdditionalInfo1 { get; set; }
        public string AdditionalInfo2 { get; set; }
        public string AdditionalInfo3 { get; set; }
        public Nullable<System.DateTime> Birthdate { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// CreatorID, PatientOperatorID and LastChangedDate cannot be null, whereas the similar
        /// OperatorID and LastChanged can, so code must not assume the two sets hold the same
        /// values.
        /// </summary>
        public int CreatorID { get; set; }
        public System.DateTime LastChangedDate { get; set; }
        public Nullable<int> IsAddedViaGarvedex { get; set; }
        public int PatientOperatorID { get; set; }
        public Nullable<int> IsDeleted { get; set; }
        public Nullable<int> GenderID { get; set; }
        public string GenderEnglish { get; set; }
        public string GenderGerman { get; set; }
        public Nullable<int> AdressID { get; set; }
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
        public string PracticeName { get; set; }
        public Nullable<int> PracticeID { get; set; }
        public string PracticeAddress { get; set; }
        public string PracticeCountry { get; set; }
        public string PracticeCity { get; set; }
        public string PracticeContactPerson { get; set; }
        /// <summary>
        /// SampleAmount is a nullable int count, so null is distinct from zero.
        /// </summary>
        public Nullable<int> SampleAmount { get; set; }
        public string PracticePostalCode { get; set; }
    }
}
