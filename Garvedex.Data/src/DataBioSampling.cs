/*
 * Holds one sampling event as a plain object: its begin and end times, notes, deletion and
 * availability state, the people involved, visit details and a study declaration ID. It also links
 * to one DataBioRecords object and to a collection of DataBioSampleMaterial objects.
 */
namespace Garvedex.Data {
    using System;
    using System.Collections.Generic;
    
    public class DataBioSampling
    {
        /// <summary>
        /// Starts the materials collection as an empty HashSet, so code that adds to a freshly
        /// built instance needs no null check; the setter can still replace it with null.
        /// </summary>
        public DataBioSampling()
        {
            this.DataBioSampleMaterial = new HashSet<DataBioSampleMaterial>();
        }
    
        public int BioSamplingID { get; set; }
        public Nullable<int> RecordID { get; set; }
        public Nullable<System.DateTime> SamplingDateTimeBegin { get; set; }
        public Nullable<System.DateTime> SamplingDateTimeEnd { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// IsDeleted and IsAvailable are nullable bools, so null is a third state; filters on them
        /// must decide how to treat it.
        /// </summary>
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<bool> IsAvailable { get; set; }
        public Nullable<int> ExportedForVELNOVO { get; set; }
        /// <summary>
        /// Time is a free-text string, kept apart from the nullable begin and end DateTime values.
        /// </summary>
        public string Time { get; set; }
        public Nullable<int> MonitorID { get; set; }
        public Nullable<int> CreatorID { get; set; }
        public Nullable<int> OperatorID { get; set; }
        public Nullable<int> IsFromOwnLab { get; set; }
        public Nullable<int> DeleteUserId { get; set; }
        public Nullable<System.DateTime> DeleteDate { get; set; }
        public string LabID { get; set; }
        public string Folderpath { get; set; }
        public Nullable<int> ImportedID { get; set; }
        public Nullable<int> VisitUnit { get; set; }
        public string VisitExpression { get; set; }
        public Nullable<int> StudyDeclarationID { get; set; }
    
        public virtual DataBioRecords DataBioRecords { get; set; }
        public virtual ICollection<DataBioSampleMaterial> DataBioSampleMaterial { get; set; }
    }
}
