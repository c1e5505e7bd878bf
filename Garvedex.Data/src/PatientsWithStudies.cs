/*
 * Flat row that pairs a patient with a study declaration. It carries clinic and alternative PIDs,
 * a study-specific patient ID, external identifiers, address and demographic IDs, and three
 * free-text additional info fields.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class PatientsWithStudies
    {
        public string ClinicPID { get; set; }
        /// <summary>
        /// StudyDeclarationID is the only non-nullable integer here, so every row names a study,
        /// while the patient, address and demographic IDs may all be missing.
        /// </summary>
        public int StudyDeclarationID { get; set; }
        public string PatientStudyID { get; set; }
        public string ClinicAlternativePID { get; set; }
        public Nullable<int> CoCoNutPatientID { get; set; }
        /// <summary>
        /// DINA4LabelsSend is a nullable int, not a bool, and SendByOpertor beside it is a free
        /// string.
        /// </summary>
        public Nullable<int> DINA4LabelsSend { get; set; }
        public string HiobsGUID { get; set; }
        public string IDFromHiobs { get; set; }
        public Nullable<int> PatientID { get; set; }
        public Nullable<int> PatientIdenficationID { get; set; }
        public string PublicID { get; set; }
        public string SendByOpertor { get; set; }
        public Nullable<int> AdressID { get; set; }
        public string Comment { get; set; }
        public Nullable<System.DateTime> DateBirth { get; set; }
        public Nullable<int> GenderID { get; set; }
        public Nullable<int> HospitalID { get; set; }
        public Nullable<int> PracticeID { get; set; }
        public Nullable<int> BirthCountryID { get; set; }
        public string City { get; set; }
        public Nullable<int> CountryID { get; set; }
        public Nullable<int> FamilyStatusID { get; set; }
        public Nullable<int> NationStatusID { get; set; }
        public Nullable<int> ReligionID { get; set; }
        public string AdditionalInfo3 { get; set; }
        public string AdditionalInfo2 { get; set; }
        public string AdditionalInfo1 { get; set; }
    }
}
