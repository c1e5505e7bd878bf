/*
 * Describes one processing step on an aliquot as a flat record: its processing type, when it
 * happened, the responsible id, the study declaration and any chemical used. It carries the same
 * columns as DataBioAliquotProcessingSteps plus StepNo, the quality description fields, the
 * processing type descriptions and Username. It has no navigation properties, so its text fields
 * hold only what a caller copies in.
 */
using System;

namespace Garvedex.Data
{
    public class AliquotProcessingSteps
    {
        public int AliquotProcessingStepID { get; set; }
        public Nullable<int> AliquotID { get; set; }

        public System.Nullable<int> ProcessingTypeID { get; set; }

        public System.Nullable<int> StudyDeclarationID { get; set; }

        public System.Nullable<int> ResponsibleID { get; set; }

        public System.Nullable<System.DateTime> Date { get; set; }

        public string Comment { get; set; }

        public System.Nullable<System.DateTime> ImportDate { get; set; }

        public System.Nullable<System.DateTime> ProcessingDate { get; set; }

        /// <summary>
        /// ProcessingTime is a string while ProcessingDate is a DateTime, so combining them into
        /// one moment requires parsing the text.
        /// </summary>
        public string ProcessingTime { get; set; }

        public string Validation { get; set; }

        public System.Nullable<int> AccordingToSOP { get; set; }

        public System.Nullable<System.DateTime> ChemicalExpirationDate { get; set; }

        public System.Nullable<System.DateTime> ChemicalPreparationDate { get; set; }

        public string ChemicalLotNo { get; set; }

        public string Value { get; set; }

        public System.Nullable<int> ChemicalID { get; set; }

        public System.Nullable<int> StudyProcessingStepId { get; set; }

        /// <summary>
        /// StepNo is nullable, and the default comparer for Nullable&lt;int&gt; ranks null below
        /// every value. Ordering steps by StepNo therefore puts the steps without a number first.
        /// </summary>
        public Nullable<int> StepNo { get; set; }

        public Nullable<int> QualityDescriptionID { get; set; }

        public string ProcessingTypeDescription { get; set; }

        public string ProcessingTypeDescription_DE { get; set; }

        public string QualityDescription_DE { get; set; }

        public string QualityDescription { get; set; }

        public string Username { get; set; }

       
    }
}
