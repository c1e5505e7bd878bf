/*
 * Holds a patient's record: birth date, gender, address, hospital and practice references,
 * comments, creator and operator, last change, consent, deletion and anonymization state.
 * CreatorID, OperatorID and LastChangedDate are not nullable, so a new instance holds 0 and
 * DateTime.MinValue until they are set. It carries a navigation property to its address object.
 */
namespace Garvedex.Data {
    using System;
    
    public class DataPatients
    {
        public int PatientID { get; set; }
        public string AdditionalInfo1 { get; set; }
        public string AdditionalInfo2 { get; set; }
        public string NotInUse1 { get; set; }
        public string NotInUse2 { get; set; }
        public string AdditionalInfo3 { get; set; }
        public Nullable<System.DateTime> DateBirth { get; set; }
        public Nullable<int> GenderID { get; set; }
        public Nullable<int> AdressID { get; set; }
        public int CreatorID { get; set; }
        public int OperatorID { get; set; }
        public System.DateTime LastChangedDate { get; set; }
        public Nullable<int> NotInUse3 { get; set; }
        public Nullable<int> HospitalID { get; set; }
        public Nullable<int> IsAddedViaGarvedex { get; set; }
        public string Comment { get; set; }
        public Nullable<int> PracticeID { get; set; }
        /// <summary>
        /// IsDeleted here is a nullable int, while DataBioSampling uses a nullable bool under the
        /// same name, so a deletion check cannot be shared between the two.
        /// </summary>
        public Nullable<int> IsDeleted { get; set; }
        public Nullable<int> DeleteUserId { get; set; }
        public Nullable<System.DateTime> DeleteDate { get; set; }
        public Nullable<int> IsAnonym { get; set; }
        public Nullable<int> IsAnonymized { get; set; }
        public string Path { get; set; }
        public Nullable<int> Consent { get; set; }
        public Nullable<int> ImportedID { get; set; }
    
        public virtual DataAdresses DataAdresses { get; set; }
    }
}
