/*
 * Joins a study processing step to a chemical by required integer IDs, with its own key.
 */
namespace Garvedex.Data {
    public class DataBioStudyProcessingStepChemicals
    {
        public int ProcessingStepChemicalID { get; set; }
        public int StudyProcessingStepID { get; set; }
        public int ChemicalID { get; set; }
    }
}
