/*
 * Holds one examination record for a patient: clinic id, pseudonym, start date and responsible id,
 * plus links to its examiner team entries and samplings. The constructor starts both collections
 * as empty HashSets. ResponsibleID sits beside the virtual LookupBioResponsibles reference as a
 * separate property.
 */
namespace Garvedex.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class DataBioRecords
    {
        public DataBioRecords()
        {
            this.LookupBioExaminerTeam = new HashSet<LookupBioExaminerTeam>();
            this.DataBioSampling = new HashSet<DataBioSampling>();
        }
    
        public int RecordID { get; set; }
        public Nullable<int> PatientID { get; set; }
        public string ClinicPID { get; set; }
        public string Pseudonym { get; set; }
        public Nullable<System.DateTime> ExaminationStartDate { get; set; }
        public Nullable<int> ResponsibleID { get; set; }
    
        public virtual ICollection<LookupBioExaminerTeam> LookupBioExaminerTeam { get; set; }
        public virtual LookupBioResponsibles LookupBioResponsibles { get; set; }
        public virtual ICollection<DataBioSampling> DataBioSampling { get; set; }
    }
}
