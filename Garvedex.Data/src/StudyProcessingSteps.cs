/*
 * Row that joins a study declaration to a processing type at a StepNo position. It has optional
 * machine, chemical and quality IDs plus the readable names of the type, study and quality.
 * StudyProcessingStepsID is the only non-nullable field.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class StudyProcessingSteps
    {
        public Nullable<int> StudyDeclarationID { get; set; }
        public Nullable<int> ProcessingTypeID { get; set; }
        public Nullable<int> StepNo { get; set; }
        public int StudyProcessingStepsID { get; set; }
        public Nullable<System.DateTime> ImportDate { get; set; }
        public Nullable<int> MachineID { get; set; }
        public Nullable<int> ChemicalsID { get; set; }
        public Nullable<int> QualityDescriptionID { get; set; }
        public string ProcessingTypeDescription { get; set; }
        public string ProcessingTypeDescription_DE { get; set; }
        public string StudyDeclarationName { get; set; }
        public string QualityDescription_DE { get; set; }
        public string QualityDescription { get; set; }
    }
}
