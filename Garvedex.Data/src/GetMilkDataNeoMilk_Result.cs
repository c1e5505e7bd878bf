/*
 * Holds one row of a combined milk query: milk patient status, recipient, sampling dates, sample
 * material with amount, unit, type and container, and the milk sample's handling, pasteurization
 * and microbiology data. Many property names match those of DataMilkBankPatient,
 * DataMilkRecipient, DataBioSampling and DataMilkSample, but several differ in name or type, so
 * copying between them needs care.
 */
namespace Garvedex.Data {
    using System;
    
    public class GetMilkDataNeoMilk_Result
    {
        public int MilkPatientID { get; set; }
        public Nullable<int> PatientID { get; set; }
        public Nullable<int> PatientIDRecipient { get; set; }
        public Nullable<int> HasAnamnesis { get; set; }
        public Nullable<int> HasSerology { get; set; }
        /// <summary>
        /// CMVStatus is a string where DataMilkBankPatient has the nullable int IsCMVpositiv, so
        /// neither can be assigned to the other directly.
        /// </summary>
        public string CMVStatus { get; set; }
        public Nullable<int> IsDonor { get; set; }
        public Nullable<int> ReleasesBy { get; set; }
        public Nullable<int> HasConsent { get; set; }
        public string ApprovalBy { get; set; }
        public Nullable<int> MilkRecipientID { get; set; }
        public string RecipientID { get; set; }
        public Nullable<System.DateTime> Birthday { get; set; }
        public Nullable<int> IsOwnChild { get; set; }
        /// <summary>
        /// RecipientIDFirstChild is a string while the second, third, fourth and foreign child IDs
        /// are nullable ints.
        /// </summary>
        public string RecipientIDFirstChild { get; set; }
        public Nullable<int> RecipientIDSecondChild { get; set; }
        public Nullable<int> RecipientIDThirdChild { get; set; }
        public Nullable<int> RecipientIDFourthChild { get; set; }
        public Nullable<int> RecipientIDForeignChild { get; set; }
        public Nullable<int> BioSamplingID { get; set; }
        public Nullable<System.DateTime> SamplingDateTimeBegin { get; set; }
        public Nullable<System.DateTime> SamplingDateTimeEnd { get; set; }
        /// <summary>
        /// SampleMaterialID, like MilkPatientID and MilkSampleID, is a non-nullable int, so an
        /// unset value reads as 0, not null; the other IDs here are nullable.
        /// </summary>
        public int SampleMaterialID { get; set; }
        /// <summary>
        /// Amount is a nullable decimal, with its unit given separately by UnitID and the Unit
        /// text.
        /// </summary>
        public Nullable<decimal> Amount { get; set; }
        public Nullable<int> UnitID { get; set; }
        public string Unit { get; set; }
        public Nullable<int> TissueID { get; set; }
        public Nullable<int> SampleTypeID { get; set; }
        public string SampleType { get; set; }
        public Nullable<int> ContainerID { get; set; }
        public string Container { get; set; }
        public Nullable<int> LocationID { get; set; }
        public int MilkSampleID { get; set; }
        public Nullable<int> SampleStatusID { get; set; }
        public string SampleStatus { get; set; }
        public Nullable<int> IsFedRaw { get; set; }
        public Nullable<System.DateTime> FrozenOn { get; set; }
        public Nullable<System.DateTime> DefrostedOn { get; set; }
        public Nullable<System.DateTime> IssuesOn { get; set; }
        public Nullable<System.DateTime> PumpedOn { get; set; }
        public Nullable<System.DateTime> DrawnOn { get; set; }
        public Nullable<int> DrawingPersonID { get; set; }
        public string DrawingPerson { get; set; }
        public Nullable<int> DiscardingPersonID { get; set; }
        public Nullable<int> Discard { get; set; }
        public Nullable<System.DateTime> Released { get; set; }
        public Nullable<System.DateTime> BestBeforeDate { get; set; }
        public Nullable<int> PasteurisatorID { get; set; }
        public string Pasteurisator { get; set; }
        public Nullable<System.DateTime> PasteurizationDate { get; set; }
        /// <summary>
        /// DurationPasteurization and MicrobiologyAfterPasteurization are DateTime values here too,
        /// not a span or a flag.
        /// </summary>
        public Nullable<System.DateTime> DurationPasteurization { get; set; }
        public Nullable<System.DateTime> FrozenAfterPasteurizationOn { get; set; }
        public Nullable<System.DateTime> DefrostedAfterPasteurizationOn { get; set; }
        public Nullable<int> UsageID { get; set; }
        public string Usage { get; set; }
        public Nullable<int> UseAfterPasteurization { get; set; }
        public Nullable<int> HasMicrobiology { get; set; }
        public Nullable<int> HasMicrobiologyAfterPasteurization { get; set; }
        /// <summary>
        /// FirstMibiDate has no same-named property in DataMilkSample, which has MibiDate, so
        /// copying by property name skips it.
        /// </summary>
        public Nullable<System.DateTime> FirstMibiDate { get; set; }
        public Nullable<int> HasSecondMibi { get; set; }
        public Nullable<System.DateTime> MicrobiologyAfterPasteurization { get; set; }
        public Nullable<System.DateTime> SecondMibiDate { get; set; }
    }
}
