/*
 * Carries one patient record joined to a study declaration: clinic and alternative identifiers, a
 * study-specific patient ID, demographic and location IDs, and free-text extras. It is a plain set
 * of auto-properties with no checks, so nothing here keeps these identifiers consistent with each
 * other.
 */
using System;

namespace Garvedex.Data
{
    public class GetPatientsWithStudies
    {
        public string ClinicPID { get; set; }
        /// <summary>
        /// StudyDeclarationID is the only non-nullable value, so it reads 0 when never assigned,
        /// while PatientID below may be null.
        /// </summary>
        public int StudyDeclarationID { get; set; }
        public string PatientStudyID { get; set; }
        public string ClinicAlternativePID { get; set; }
        public Nullable<int> CoCoNutPatientID { get; set; }
        public Nullable<int> DINA4LabelsSend { get; set; }
        public string HiobsGUID { get; set; }
        public string IDFromHiobs { get; set; }
        public Nullable<int> PatientID { get; set; }
        public Nullable<int> PatientIdenficationID { get; set; }
        public string PublicID { get; set; }
        public string SendByOpertor { get; set; }
        public Nullable<int> AdressID { get; set; }
        public string AdditionalInfo3 { get; set; }
        public string Comment { get; set; }
        public Nullable<System.DateTime> DateBirth { get; set; }
        public Nullable<int> GenderID { get; set; }
        public Nullable<int> HospitalID { get; set; }
        public string AdditionalInfo2 { get; set; }
        public string AdditionalInfo1 { get; set; }
        public Nullable<int> PracticeID { get; set; }
        public Nullable<int> BirthCountryID { get; set; }
        public string City { get; set; }
        public Nullable<int> CountryID { get; set; }
        public Nullable<int> FamilyStatusID { get; set; }
        public Nullable<int> NationStatusID { get; set; }
        public Nullable<int> ReligionID { get; set; }
    }
}
