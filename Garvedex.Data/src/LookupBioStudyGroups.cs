/*
 * Holds a study group with a name and an import date. It has both a nullable StudyDeclarationID
 * with a navigation property to its declaration and a separate StudyDeclaration string. The
 * constructor starts the study collection empty.
 */
namespace Garvedex.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class LookupBioStudyGroups
    {
        public LookupBioStudyGroups()
        {
            this.DataBioStudy = new HashSet<DataBioStudy>();
        }
    
        public int StudyGroupID { get; set; }
        public string GroupName { get; set; }
        public Nullable<int> StudyDeclarationID { get; set; }
        public string StudyDeclaration { get; set; }
        public Nullable<System.DateTime> ImportDate { get; set; }
    
        public virtual ICollection<DataBioStudy> DataBioStudy { get; set; }
        public virtual LookupBioStudyDeclaration LookupBioStudyDeclaration { get; set; }
    }
}
