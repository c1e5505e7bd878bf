/*
 * Plain data holder for a patient summary with identifiers, a practice name and a sample count; it
 * raises no change notifications.
 */
using System;

namespace Garvedex.Environment.GarvedexObjects
{
    public class PatientShortInfo
    {
        public string PatientId { get; set; }

        public string AdditionalInfo2 { get; set; }

        public string AdditionalInfo1 { get; set; }

        /// <summary>
        /// Nullable, so a missing birthdate stays null instead of a default date.
        /// </summary>
        public Nullable<System.DateTime> Birthdate { get; set; }

        public string StudyPatientID { get; set; }

        public string PublicID { get; set; }

        public string IDFromHiobs { get; set; }

        public string PracticeName { get; set; }

        public int SampleAmount { get; set; }

        public int? IsAddedViaGarvedex { get; set; }
    }
}
