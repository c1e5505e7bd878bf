/*
 * Holds the handling data of one milk sample: dates for drawing, pumping, freezing, defrosting,
 * pasteurization, microbiology checks, release and best-before, plus discard, usage and
 * pasteurizer details. Dates are nullable DateTime values, so an unset step reads as null, and
 * yes/no states are nullable ints. Recipients are recorded as one string patient ID plus several
 * nullable int IDs for further children.
 */
namespace Garvedex.Data {
    using System;
    
    public class DataMilkSample
    {
        public int MilkSampleID { get; set; }
        public Nullable<int> BioSamplingID { get; set; }
        public Nullable<int> SampleStatusID { get; set; }
        public Nullable<System.DateTime> DefrostedOn { get; set; }
        public Nullable<System.DateTime> IssuesOn { get; set; }
        public Nullable<System.DateTime> FrozenOn { get; set; }
        public Nullable<System.DateTime> PumpedOn { get; set; }
        public Nullable<System.DateTime> DrawnOn { get; set; }
        public Nullable<System.DateTime> BestBeforeDate { get; set; }
        public Nullable<int> DiscardingPersonID { get; set; }
        public Nullable<int> Discard { get; set; }
        public Nullable<System.DateTime> Released { get; set; }
        public Nullable<int> HasMicrobiology { get; set; }
        public Nullable<int> IsFedRaw { get; set; }
        public Nullable<int> DrawingPersonID { get; set; }
        public Nullable<int> HasMicrobiologyAfterPasteurization { get; set; }
        public Nullable<System.DateTime> FrozenAfterPasteurizationOn { get; set; }
        public Nullable<System.DateTime> DefrostedAfterPasteurizationOn { get; set; }
        public Nullable<int> UseAfterPasteurization { get; set; }
        public Nullable<int> PasteurisatorID { get; set; }
        public Nullable<int> UsageID { get; set; }
        /// <summary>
        /// The recipient appears both as RecipientPatientID, a string, and as RecipientID, a
        /// nullable int; the class does not keep the two in step.
        /// </summary>
        public string RecipientPatientID { get; set; }
        public Nullable<int> RecipientID { get; set; }
        public Nullable<System.DateTime> MibiDate { get; set; }
        public Nullable<int> HasSecondMibi { get; set; }
        public Nullable<System.DateTime> SecondMibiDate { get; set; }
        public Nullable<System.DateTime> PasteurizationDate { get; set; }
        public Nullable<int> RecipientIDSecondChild { get; set; }
        public Nullable<int> RecipientIDThirdChild { get; set; }
        public Nullable<int> RecipientIDFourthChild { get; set; }
        /// <summary>
        /// DurationPasteurization and MicrobiologyAfterPasteurization are DateTime values whatever
        /// their names suggest, so readers get a date and time, not a length or a flag.
        /// </summary>
        public Nullable<System.DateTime> DurationPasteurization { get; set; }
        public Nullable<System.DateTime> MicrobiologyAfterPasteurization { get; set; }
        public Nullable<int> RecipientIDForeignChild { get; set; }
        /// <summary>
        /// Temperature is free text, unlike the decimal Temperature in DataBioStorages, so
        /// comparing it numerically needs parsing first.
        /// </summary>
        public string Temperature { get; set; }
    }
}
