/*
 * Links a patient, held here as a string PatientID, to a study declaration given by both id and
 * text, and to a study id that is also stored as text.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class DataBioPatientLinkedStudyIDs
    {
        public int PatientLinkedStudyID { get; set; }
        public string PatientID { get; set; }
        public Nullable<int> StudyDeclarationID { get; set; }
        public string StudyDeclaration { get; set; }
        public string StudyID { get; set; }
    }
}
