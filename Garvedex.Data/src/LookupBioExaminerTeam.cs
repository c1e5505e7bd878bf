/*
 * Links one record to one responsible person through nullable foreign-key IDs, with virtual
 * navigation properties for both related entities.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class LookupBioExaminerTeam
    {
        public int ExaminerTeamID { get; set; }
        public Nullable<int> RecordID { get; set; }
        public Nullable<int> ResponsibleID { get; set; }
    
        public virtual DataBioRecords DataBioRecords { get; set; }
        public virtual LookupBioResponsibles LookupBioResponsibles { get; set; }
    }
}
