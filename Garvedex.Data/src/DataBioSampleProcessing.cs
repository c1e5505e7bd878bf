/*
 * Records one processing action on a sample material: its type, start and end times, duration in
 * hours, responsible id and comment.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class DataBioSampleProcessing
    {
        public int SampleProcessingID { get; set; }
        public Nullable<int> SampleMaterialID { get; set; }
        public Nullable<int> ProcessingTypeID { get; set; }
        public Nullable<System.DateTime> DateTimeFrom { get; set; }
        public Nullable<System.DateTime> DateTimeTo { get; set; }
        /// <summary>
        /// TimeHours is a float. DateTimeTo - DateTimeFrom is null if either end is null; for 08:00
        /// to 10:30 its TotalHours is 2.5, a double that needs a cast to be stored here.
        /// </summary>
        public Nullable<float> TimeHours { get; set; }
        public Nullable<int> ResponsibleID { get; set; }
        public string Comment { get; set; }
    }
}
