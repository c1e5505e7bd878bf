/*
 * Holds the identifiers a patient carries across clinics and studies, with PatientID as a plain
 * int. It links to a hospital through the virtual LookupUniverstityHospitals reference beside the
 * HospitalID key. The key and the reference are separate properties, so setting one does not
 * change the other.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class DataAdditionPatientIdenfications
    {
        public int PatientID { get; set; }
        public string ClinicPID { get; set; }
        public string ClinicAlternativePID { get; set; }
        public Nullable<int> HospitalID { get; set; }
        public int PatientIdenficationID { get; set; }
        public Nullable<int> CoCoNutPatientID { get; set; }
        public string StudyPID { get; set; }
        public Nullable<int> DINA4LabelsSend { get; set; }
        public string SendByOpertor { get; set; }
        public string PublicID { get; set; }
        public string IDFromHiobs { get; set; }
        public string HiobsGUID { get; set; }
        public Nullable<int> ImportedID { get; set; }
    
        public virtual LookupUniverstityHospitals LookupUniverstityHospitals { get; set; }
    }
}
