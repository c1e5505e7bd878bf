/*
 * Describes one step of a study's processing: its step number, processing type, machine, chemicals
 * and quality description, each referenced only by a nullable ID, plus an import date.
 */
namespace Garvedex.Data {
    using System;
    
    public class DataBioStudyProcessingSteps
    {
        public Nullable<int> StudyDeclarationID { get; set; }
        public Nullable<int> ProcessingTypeID { get; set; }
        public Nullable<int> StepNo { get; set; }
        public int StudyProcessingStepsID { get; set; }
        public Nullable<System.DateTime> ImportDate { get; set; }
        public Nullable<int> MachineID { get; set; }
        public Nullable<int> ChemicalsID { get; set; }
        public Nullable<int> QualityDescriptionID { get; set; }
    }
}
