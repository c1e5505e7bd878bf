/*
 * Records what a sending site reported about an aliquot and its sample, next to the local
 * AliquotID and SampleID. This covers the site's own ids, centre, contact, storage, temperature
 * and last processing steps. The virtual DataBioSampleMaterial reference ties it to one sample
 * material, whose DataBioAliquotDataSender collection holds the other end of that link.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class DataBioAliquotDataSender
    {
        public int AliquotSenderDataID { get; set; }
        public Nullable<int> AliquotID { get; set; }
        public string AliquotIDSender { get; set; }
        public Nullable<int> SampleID { get; set; }
        public string SampleIDSender { get; set; }
        public string CenterSender { get; set; }
        /// <summary>
        /// TemperatureSender is a double: -80.0 is stored exactly but 0.1 is not, so compare values
        /// with a tolerance rather than ==.
        /// </summary>
        public Nullable<double> TemperatureSender { get; set; }
        public string Contact { get; set; }
        public string StudyNameSender { get; set; }
        public string StorageSender { get; set; }
        public string StudySupervisorSender { get; set; }
        public string LastAliquotProcessingSteps { get; set; }
        public Nullable<System.DateTime> ImportDate { get; set; }
        public Nullable<System.DateTime> ExportDate { get; set; }
        public string SampleStorageSender { get; set; }
        public string SenderPatientStudyID { get; set; }
        public string ImportedProcessingSteps { get; set; }
    
        public virtual DataBioSampleMaterial DataBioSampleMaterial { get; set; }
    }
}
