/*
 * Holds one row linking a patient and tissue to an aliquot and its study, along with the
 * supervisor's contact fields. It is a plain property bag with no logic.
 */
using System;

namespace Garvedex.Data
{
    public class GetPatientTissueAliquotStudy_Result
    {
        public int PatientID { get; set; }
        public Nullable<int> GenderID { get; set; }
        public string Gender { get; set; }
        public Nullable<int> TissueID { get; set; }
        public string Tissue { get; set; }
        /// <summary>
        /// AliquotID and PatientID are the only non-nullable members, so either reads 0 when unset.
        /// </summary>
        public int AliquotID { get; set; }
        public Nullable<int> AliquotTypeID { get; set; }
        public string AliquotType { get; set; }
        public Nullable<System.DateTime> DateTakenFromSample { get; set; }
        public Nullable<int> StudyID { get; set; }
        public string Study { get; set; }
        public string AliquotComment { get; set; }
        public string Supervisor { get; set; }
        public string SupervisorMail { get; set; }
    }
}
