/*
 * Supervisor contact record with name, degree, email, phone, comment and an optional
 * write-protection value. Study declarations refer to it through StudySupervisionID, and the
 * constructor starts their collection as an empty HashSet.
 */
namespace Garvedex.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class LookupBioStudySupervisor
    {
        public LookupBioStudySupervisor()
        {
            this.LookupBioStudyDeclaration = new HashSet<LookupBioStudyDeclaration>();
        }
    
        public int StudySupervisionID { get; set; }
        public string SupervisorName { get; set; }
        public string Degree { get; set; }
        public string eMailAdresss { get; set; }
        public string PhoneNumber { get; set; }
        public string Comment { get; set; }
        public Nullable<int> IsWriteProtected { get; set; }
    
        public virtual ICollection<LookupBioStudyDeclaration> LookupBioStudyDeclaration { get; set; }
    }
}
