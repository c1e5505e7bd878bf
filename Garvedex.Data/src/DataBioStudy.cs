/*
 * Ties an aliquot to a study declaration and study group, with a patient-consent flag, a comment,
 * and who changed it last and when. It carries navigation properties to the study group, the study
 * declaration and the aliquot.
 */
namespace Garvedex.Data {
    using System;
    
    public class DataBioStudy
    {
        public int StudyID { get; set; }
        public Nullable<int> AliquotID { get; set; }
        public Nullable<int> StudyDeclarationID { get; set; }
        public Nullable<bool> PatientConsentObtained { get; set; }
        public string Comment { get; set; }
        public string LastChangedBy { get; set; }
        public Nullable<System.DateTime> LastChangedAt { get; set; }
        public Nullable<int> StudyGroupID { get; set; }
    
        public virtual LookupBioStudyGroups LookupBioStudyGroups { get; set; }
        public virtual LookupBioStudyDeclaration LookupBioStudyDeclaration { get; set; }
        public virtual DataBioAliquots DataBioAliquots { get; set; }
    }
}
