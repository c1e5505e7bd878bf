/*
 * Records a patient's milk bank status: a recipient patient link, anamnesis, serology, CMV, donor
 * and consent flags as nullable ints, who releases, and the approval as free text.
 */
namespace Garvedex.Data {
    using System;
    
    public class DataMilkBankPatient
    {
        public int MilkPatientID { get; set; }
        public Nullable<int> PatientID { get; set; }
        public Nullable<int> PatientIDRecipient { get; set; }
        public Nullable<int> HasAnamnesis { get; set; }
        public Nullable<int> HasSerology { get; set; }
        public Nullable<int> IsCMVpositiv { get; set; }
        public Nullable<int> IsDonor { get; set; }
        public Nullable<int> ReleasesBy { get; set; }
        public Nullable<int> HasConsent { get; set; }
        public string ApprovalBy { get; set; }
    }
}
