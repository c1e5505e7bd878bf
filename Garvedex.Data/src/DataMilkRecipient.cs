/*
 * Describes a milk recipient with a string recipient ID, birthday, string patient ID, a nullable
 * link to a milk patient row and an own-child flag.
 */
namespace Garvedex.Data {
    using System;
    
    public class DataMilkRecipient
    {
        public int MilkRecipientID { get; set; }
        public string RecipientID { get; set; }
        public Nullable<System.DateTime> Birthday { get; set; }
        public string PatientIDRecipient { get; set; }
        public Nullable<int> MilkPatientID { get; set; }
        public Nullable<int> IsOwnChild { get; set; }
    }
}
