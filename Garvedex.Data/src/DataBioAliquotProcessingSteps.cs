/*
 * Stores one processing step applied to an aliquot, with its type, study declaration, responsible
 * id, dates, validation, SOP marker and chemical details. Its virtual references reach the
 * processing type lookup and the owning DataBioAliquots, whose DataBioAliquotProcessingSteps
 * collection holds the other end.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class DataBioAliquotProcessingSteps
    {
        public int AliquotProcessingStepID { get; set; }
        /// <summary>
        /// AliquotID and the DataBioAliquots reference express the same link in two properties, and
        /// neither setter changes the other, so keep them in step.
        /// </summary>
        public Nullable<int> AliquotID { get; set; }
        public Nullable<int> ProcessingTypeID { get; set; }
        public Nullable<int> StudyDeclarationID { get; set; }
        public Nullable<int> ResponsibleID { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public string Comment { get; set; }
        public Nullable<System.DateTime> ImportDate { get; set; }
        public Nullable<System.DateTime> ProcessingDate { get; set; }
        public string ProcessingTime { get; set; }
        public string Validation { get; set; }
        /// <summary>
        /// AccordingToSOP is an int, not a bool, so under an equality test against one value, null
        /// and every other number read the same way.
        /// </summary>
        public Nullable<int> AccordingToSOP { get; set; }
        public Nullable<System.DateTime> ChemicalExpirationDate { get; set; }
        public Nullable<System.DateTime> ChemicalPreparationDate { get; set; }
        public string ChemicalLotNo { get; set; }
        public string Value { get; set; }
        public Nullable<int> ChemicalID { get; set; }
        public Nullable<int> StudyProcessingStepId { get; set; }
    
        public virtual LookupBioProcessingTypes LookupBioProcessingTypes { get; set; }
        public virtual DataBioAliquots DataBioAliquots { get; set; }
    }
}
