/*
 * Describes one processing step with its step number, description, responsible person, machine,
 * chemicals, quality evaluation, comment and time, for display and editing through WPF bindings.
 * The editable members SelectedEvaluation, Test, QualityEnabled, VisibilityEvaluation, Comment,
 * Time, SOPDone and Value store into private fields and raise PropertyChanged only when the value
 * changes. The remaining members are plain auto properties that do not notify. ChemicalsString is
 * built from Chemicals on every read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Xml.Serialization;
using Garvedex.Data;

namespace Garvedex.Environment.GarvedexObjects
{
    public class ProcessingStep : INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// Initialized with a no-op handler, so the setters below can invoke it without a null
        /// check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public int AliquotProcessingStepID { get; set; }
        /// <summary>
        /// QualityEnabled starts false and VisibilityEvaluation starts Collapsed; nothing in this
        /// class links the two.
        /// </summary>
        private bool m_qualityEnabled = false;
        private Visibility m_visibilityEvaluation = Visibility.Collapsed;
        private string m_value;
        public Visibility ProcessingStepVisibility { get; set; }
        public int? StudyDeclarationID { get; set; }
        public int? StudyProcessingStepsID { get; set; }
        public string StudyDeclaration { get; set; }
        private bool m_sopdone = false;
        private string m_comment;
        public int? ProcessingTypeID { get; set; }
        public int StepNo { get; set; }
        public string Description { get; set; }
        public string Description_DE { get; set; }
        public int StudyProcessingStepId { get; set; }
        public int? ResponsibleID { get; set; }
        public string Responsible { get; set; }
        public DateTime ProcessingDate { get; set; }
        public string ProcessingTime { get; set; }
        public int MachineID { get; set; }
        public string Machine { get; set; }
        public LookupBioChemicals ChemicalObject { get; set; }
        /// <summary>
        /// ChemicalsString reads only this list; ChemicalObject and ChemicalID are kept separately
        /// and do not feed into it.
        /// </summary>
        public List<LookupBioChemicals> Chemicals { get; set; }

        public int ChemicalID { get; set; }
        public string Chemical { get; set; }
        public int? QualityDescriptionID { get; set; }
        public string QualityDescription { get; set; }

        public List<string> QualityDescriptions { get; set; }

        private string m_test;


        private string m_selectedEvaluation;

        public string SelectedEvaluation
        {
            get { return m_selectedEvaluation; }
            set
            {
                if (m_selectedEvaluation != value)
                {
                    m_selectedEvaluation = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedEvaluation"));
                }
            }
        }


        /// <summary>
        /// XmlIgnore keeps Test out of XmlSerializer output, so its value is not restored on
        /// deserialization.
        /// </summary>
        [XmlIgnore]
        public string Test
        {
            get { return m_test; }
            set
            {
                if (m_test != value)
                {
                    m_test = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Test"));
                }
            }
        }

        public bool QualityEnabled
        {
            get { return m_qualityEnabled; }
            set
            {
                if (m_qualityEnabled != value)
                {
                    m_qualityEnabled = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("QualityEnabled"));
                }
            }
        }

        public Visibility VisibilityEvaluation
        {
            get { return m_visibilityEvaluation; }
            set
            {
                if (m_visibilityEvaluation != value)
                {
                    m_visibilityEvaluation = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("VisibilityEvaluation"));
                }
            }
        }

        public string Comment
        {
            get { return m_comment; }
            set
            {
                if (m_comment != value)
                {
                    m_comment = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Comment"));
                }
            }
        }


        /// <summary>
        /// Lists chemical names one per line with no trailing line break; it raises no change
        /// notification, so a binding sees a changed list only when it reads this again.
        /// </summary>
        public string ChemicalsString
        {
            get
            {
                // A null or empty list yields an empty string instead of reaching the last-element
                // index below.
                if (Chemicals == null || Chemicals.Count < 1)
                    return string.Empty;

                else
                {
                    string value = string.Empty;

                    // Appends every name except the last followed by "\n", then the last one
                    // without it: names A, B, C give "A\nB\nC", and a single name skips the loop.
                    for (int i = 0; i < Chemicals.Count - 1; i++)
                        value += Chemicals[i].Name +  "\n";
                    value += Chemicals[Chemicals.Count - 1].Name;


                    return value;
                }
            }
        }

        /// <summary>
        /// new DateTime() equals DateTime.MinValue, so Time holds that value until it is assigned.
        /// </summary>
        private DateTime m_time = new DateTime();

        public DateTime Time
        {
            get { return m_time; }
            set
            {
                if (m_time != value)
                {
                    m_time = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Time"));
                }
            }
        }

        public bool SOPDone
        {
            get { return m_sopdone; }
            set
            {
                if (m_sopdone != value)
                {
                    m_sopdone = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SOPDone"));
                }
            }
        }
        public string Value
        {
            get { return m_value; }
            set
            {
                if (m_value != value)
                {
                    m_value = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                    // Also raises the name AliquotProcessingSteps, so any listener keyed to that
                    // name is told whenever Value changes.
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotProcessingSteps"));
                }
            }
        }

        #endregion
    }
}
