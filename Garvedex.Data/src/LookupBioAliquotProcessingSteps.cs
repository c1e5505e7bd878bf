/*
 * Holds one processing step: an integer key, English and German descriptions, notes, an evaluation
 * text and optional machine and chemical IDs.
 */
namespace Garvedex.Data
{
    using System;
    
    public partial class LookupBioAliquotProcessingSteps
    {
        public int ProcessingStepID { get; set; }
        public string Description { get; set; }
        public string Description_DE { get; set; }
        public string AdditionalNotes { get; set; }
        public Nullable<int> MachineID { get; set; }
        public Nullable<int> ChemicalID { get; set; }
        public string Evaluation { get; set; }
    }
}
