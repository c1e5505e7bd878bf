/*
 * Holds one milk-sample row in auto-properties, combining its patient, recipient, sampling,
 * storage, pasteurisation and microbiology values, with no logic of its own. Whatever builds it
 * sets each value, and readers just get them back. Nullable properties are null when a value is
 * absent. The three plain int keys, MilkPatientID, SampleMaterialID and MilkSampleID, read 0 when
 * never set.
 */
using System;

namespace Garvedex.Data
{
    public class GetMilkSampleItems_Result
    {
        /// <summary>
        /// This is a plain int, so an unset row reads 0 here, not null. Test for 0 before using it
        /// as a real key.
        /// </summary>
        public int MilkPatientID { get; set; }
        public Nullable<int> PatientID { get; set; }
        public Nullable<int> PatientIDRecipient { get; set; }
        /// <summary>
        /// These Has and Is values are Nullable&lt;int&gt;, not bool. A reader must handle null
        /// apart from any number and compare against integers rather than true or false.
        /// </summary>
        public Nullable<int> HasAnamnesis { get; set; }
        public Nullable<int> HasSerology { get; set; }
        public string CMVStatus { get; set; }
        public Nullable<int> IsDonor { get; set; }
        public Nullable<int> ReleasesBy { get; set; }
        public Nullable<int> HasConsent { get; set; }
        public string ApprovalBy { get; set; }
        public Nullable<int> MilkRecipientID { get; set; }
        public string RecipientID { get; set; }
        public Nullable<System.DateTime> Birthday { get; set; }
        /// <summary>
        /// This is a string, while PatientIDRecipient above is an int. Nothing here derives one
        /// from the other, so they can differ.
        /// </summary>
        public string PatientIDRecipient1 { get; set; }
        public Nullable<int> IsOwnChild { get; set; }
        /// <summary>
        /// Only the first child's value is a string. The second, third, fourth and foreign ones are
        /// Nullable&lt;int&gt;, so moving a value between them needs a conversion.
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
        /// Like MilkSampleID below, this is non-nullable, so a missing value shows as 0.
        /// </summary>
        public int SampleMaterialID { get; set; }
        /// <summary>
        /// The amount carries no unit of its own. Read it together with UnitID and Unit.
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
        public Nullable<System.DateTime> DurationPasteurization { get; set; }
        public Nullable<System.DateTime> FrozenAfterPasteurizationOn { get; set; }
        public Nullable<System.DateTime> DefrostedAfterPasteurizationOn { get; set; }
        public Nullable<int> UsageID { get; set; }
        public string Usage { get; set; }
        public Nullable<int> UseAfterPasteurization { get; set; }
        public Nullable<int> HasMicrobiology { get; set; }
        public Nullable<int> HasMicrobiologyAfterPasteurization { get; set; }
        public Nullable<System.DateTime> FirstMibiDate { get; set; }
        public Nullable<int> HasSecondMibi { get; set; }
        public Nullable<System.DateTime> MicrobiologyAfterPasteurization { get; set; }
        public Nullable<System.DateTime> SecondMibiDate { get; set; }
    }
}
