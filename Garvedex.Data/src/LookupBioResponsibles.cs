/*
 * Represents a responsible person by surname, name and optional gender, degree, user and
 * write-protection values. It exposes four navigation collections: records, sample storages,
 * storages and examiner-team links.
 */
namespace Garvedex.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class LookupBioResponsibles
    {
        /// <summary>
        /// Each of the four collections starts as an empty HashSet, so a new instance can be
        /// enumerated or added to at once; assigning null later through a setter undoes this.
        /// </summary>
        public LookupBioResponsibles()
        {
            this.DataBioRecords = new HashSet<DataBioRecords>();
            this.DataBioSampleStorages = new HashSet<DataBioSampleStorages>();
            this.DataBioStorages = new HashSet<DataBioStorages>();
            this.LookupBioExaminerTeam = new HashSet<LookupBioExaminerTeam>();
        }
    
        public int ResponsibleID { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public Nullable<int> GenderID { get; set; }
        public Nullable<int> DegreeID { get; set; }
        public Nullable<int> IsWriteProtected { get; set; }
        public Nullable<int> UserId { get; set; }
    
        public virtual ICollection<DataBioRecords> DataBioRecords { get; set; }
        public virtual ICollection<DataBioSampleStorages> DataBioSampleStorages { get; set; }
        public virtual ICollection<DataBioStorages> DataBioStorages { get; set; }
        public virtual ICollection<LookupBioExaminerTeam> LookupBioExaminerTeam { get; set; }
    }
}
