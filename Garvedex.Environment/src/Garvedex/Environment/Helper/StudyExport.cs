/*
 * Plain data holders for carrying a study and a patient out of the system. StudyExport bundles an
 * export date, a declaration snapshot and lists of schemes, shipments, addresses, processing steps
 * and group names. PatientExport pairs patient info with its linked study IDs.
 * StudyDeclarationExport fills itself from a LookupBioStudyDeclaration by copying same-named
 * properties through reflection.
 */
using Garvedex.Data;
using Garvedex.Environment.GarvedexObjects;
using System;
using System.Collections.Generic;

namespace Garvedex.Environment.Helper
{
    public class StudyExport
    {
        public DateTime ExportDate { get; set; }
        public StudyDeclarationExport Studydeclaration { get; set; }
        public List<DrawingScheme> DrawingSchemes { get; set; }
        public List<DrawingScheme> DrawingSchemesSamples { get; set; }
        public List<Shippment> Shipments { get; set; }
        public List<ShippingAddresse> ShippingAddresses { get; set; }
        public List<ProcessingStep> ProcessingSteps { get; set; }
        public List<string> StudyGroups { get; set; }
    }

    public class PatientExport
    {
        #region Members
        public FullPatientInfo FullPatientInfo { get; set; }
        public List<DataBioPatientLinkedStudyIDs> StudyIDs { get; set; }
        #endregion
    }

    //create to avoid passwords to cross the air gap
    public class StudyDeclarationExport
    {
        #region Constructor
        /// <summary>
        /// Leaves StudyDeclarationID at 0 and every other property null.
        /// </summary>
        public StudyDeclarationExport()
        {

        }

        /// <summary>
        /// Every property here needs a same-named, assignable property on the source. A missing
        /// name makes GetProperty return null and the call throws NullReferenceException, and a
        /// mismatched type makes SetValue throw. Source properties with no counterpart here are not
        /// copied.
        /// </summary>
        public StudyDeclarationExport(LookupBioStudyDeclaration studyDeclaration)
        {
            // GetType() is the runtime type, so properties a subclass adds are also looked up on
            // the source.
            foreach (var prop in GetType().GetProperties())
            {
                prop.SetValue(this, studyDeclaration.GetType().GetProperty(prop.Name).GetValue(studyDeclaration));
            }
        }
        #endregion

        #region Members

        public int StudyDeclarationID { get; set; }
        public string Declaration { get; set; }
        public int? StudySupervisionID { get; set; }
        public DateTime? OperationDateFrom { get; set; }
        public DateTime? OperationDateTo { get; set; }
        public string Comment { get; set; }
        public string LastChangedBy { get; set; }
        public DateTime? LastChangedAt { get; set; }
        public string StudyProtocolPath { get; set; }
        public string StudyAim { get; set; }
        public string CriterionForExclusion { get; set; }
        public string FollowUpEmail { get; set; }
        public string SmsNo { get; set; }
        public int? InformViaEmail { get; set; }
        public int? InformViaSms { get; set; }
        public string StudyTeamEmails { get; set; }
        public DateTime? ImportDate { get; set; }
        public string StudyTeamEmailsProtected { get; set; }
        public DateTime? ExportDate { get; set; }
        public DateTime? NewerStudyImportDate { get; set; }
        #endregion
    }
}
