/*
 * Holds one study's declaration: its text, aim, exclusion criteria, operating date range, protocol
 * path, notification settings, audit fields, and import and export dates. It points to one
 * supervisor through StudySupervisionID and the LookupBioStudySupervisor navigation property, and
 * it collects the related studies and study groups. The constructor starts both collections empty.
 */
namespace Garvedex.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class LookupBioStudyDeclaration
    {
        public LookupBioStudyDeclaration()
        {
            this.DataBioStudy = new HashSet<DataBioStudy>();
            this.LookupBioStudyGroups = new HashSet<LookupBioStudyGroups>();
        }
    
        public int StudyDeclarationID { get; set; }
        public string Declaration { get; set; }
        public Nullable<int> StudySupervisionID { get; set; }
        public Nullable<System.DateTime> OperationDateFrom { get; set; }
        public Nullable<System.DateTime> OperationDateTo { get; set; }
        public string Comment { get; set; }
        public string LastChangedBy { get; set; }
        public Nullable<System.DateTime> LastChangedAt { get; set; }
        public string StudyProtocolPath { get; set; }
        public string StudyAim { get; set; }
        public string CriterionForExclusion { get; set; }
        public string FollowUpEmail { get; set; }
        public string SmsNo { get; set; }
        /// <summary>
        /// InformViaEmail and InformViaSms are nullable ints kept apart from the address fields, so
        /// an address may be present while its flag is null or zero.
        /// </summary>
        public Nullable<int> InformViaEmail { get; set; }
        public Nullable<int> InformViaSms { get; set; }
        public string StudyTeamEmails { get; set; }
        public Nullable<System.DateTime> ImportDate { get; set; }
        public string StudyTeamEmailsProtected { get; set; }
        public Nullable<System.DateTime> ExportDate { get; set; }
        public Nullable<System.DateTime> NewerStudyImportDate { get; set; }
        /// <summary>
        /// IsActive is the only non-nullable flag in this class, so it is zero on a new instance
        /// until it is set.
        /// </summary>
        public int IsActive { get; set; }
    
        public virtual ICollection<DataBioStudy> DataBioStudy { get; set; }
        public virtual LookupBioStudySupervisor LookupBioStudySupervisor { get; set; }
        public virtual ICollection<LookupBioStudyGroups> LookupBioStudyGroups { get; set; }
    }
}
