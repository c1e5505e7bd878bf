/*
 * Holds one stored sample with its amount, unit, storage, tissue, visit and timing data, plus an
 * attached MilkSample. Properties with backing fields raise PropertyChanged when assigned a
 * different value, and some also raise it for derived read-only properties such as
 * VisitExpressiontotal and SampleAmountAndUnit so those refresh; auto-properties raise nothing.
 * Amount and TimesOfFreezing clamp negative input to zero, and Amount reads back rounded to two
 * decimals. CustomEquals compares two samples property by property, and SampleHelper.Copy builds a
 * new instance from most of the same properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Garvedex.Environment.GarvedexObjects
{
	/// <summary>
	/// SampleOject
	/// </summary>
	public class Sample : BaseObject
	{
		#region Events

		/// <summary>
		/// Raised when a property of the sample changes.
		/// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate{} ;

		#endregion

        #region Data members
		
        /// <summary>
        /// Backing fields. The three string fields initialised to string.Empty start empty, the
        /// other strings start null.
        /// </summary>
        private System.DateTime m_decresseDateComplete;
        private decimal m_amount;
        private int m_timesOfFreezing;
        private bool m_isAvailable;
        private bool m_isFromOwnLab;
        private string m_sampleType = string.Empty;
        private string m_sampleContainer = string.Empty;
        private int m_tissueID;
        private string m_tissue;
        private string m_time;
        private string m_unit = string.Empty;
        private bool m_applyRulebook;
        private string m_labID;
        private string m_path;
        private string m_VisitExpression;
        private int m_VisitUnit;
        /// <summary>
        /// Overwritten on every read of VisitExpressiontotal, so it holds the last text computed
        /// there.
        /// </summary>
        private string m_visitExpressiontotal;
        private System.DateTime m_recipientBirthday;
        /// <summary>
        /// Created eagerly so a new Sample exposes a non-null MilkSample until another value,
        /// possibly null, is assigned.
        /// </summary>
        private MilkSample m_milkSample = new MilkSample();
        private bool m_isDonor;
        private System.DateTime m_firstFreezingDate;
        private int m_studyDeclarationID;
        private bool m_isExpanded;
		#endregion

        /// <summary>
        /// Auto-properties like these raise no PropertyChanged event when set.
        /// </summary>
        public string SenderPatientStudyID { get; set; }
        public string SampleIDSender { get; set; }
        public string SenderCenter { get; set; }
        public decimal TemperatureSender { get; set; }
        public string StorageSender { get; set; }
        public DateTime ExportDate { get; set; }

        public bool IsDonor
        {
            get
            {
                return m_isDonor;
            }
            set
            {
                if (m_isDonor != value)
                {
                    m_isDonor = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsDonor"));
                }
            }
        }

        public DateTime RecipientBirthday
        {
            get
            {
                return m_recipientBirthday;
            }
            set
            {
                if (m_recipientBirthday != value)
                {
                    m_recipientBirthday = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("RecipientBirthday"));
                }
            }
        }

        /// <summary>
        /// Replacing the whole object raises MilkSample; changes made inside the MilkSample
        /// instance surface only through its own PropertyChanged event.
        /// </summary>
        public MilkSample MilkSample
        {
            get
            {
                return m_milkSample;
            }
            set
            {
                if (m_milkSample != value)
                {
                    m_milkSample = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("MilkSample"));
                }
            }
        }

        /// <summary>
        /// Exposed as Folderpath but stored in m_path.
        /// </summary>
        public string Folderpath
        {
            get
            {
                return m_path;
            }
            set
            {
                if (m_path != value)
                { 
                    m_path = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Folderpath"));
                }
            }
        }
    
        /// <summary>
        /// Built on each read from VisitUnit and VisitExpression joined by a space: VisitUnit 3 and
        /// VisitExpression "weeks" give "3 weeks", and a null VisitExpression gives "3 ".
        /// </summary>
        public string VisitExpressiontotal
        {
            get
            {
                m_visitExpressiontotal = this.m_VisitUnit.ToString() + " "+ m_VisitExpression;
                return m_visitExpressiontotal;
            }
        }
        public string VisitExpression
        {
            get
            {
                return m_VisitExpression;
            }
            set
            {
                // On a change both this property and VisitExpressiontotal are announced, since the
                // total text is derived from this value.
                if (m_VisitExpression != value)
                {
                    m_VisitExpression = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("VisitExpression"));
                    PropertyChanged(this, new PropertyChangedEventArgs("VisitExpressiontotal"));
                }
                PropertyChanged(this, new PropertyChangedEventArgs("VisitExpression"));
            }
        }

        public int VisitUnit
        {
            get
            {
                return m_VisitUnit;
            }
            set
            {
                // VisitExpressiontotal also depends on the unit, so its listeners are told as
                // well.
                if (m_VisitUnit != value)
                {
                    m_VisitUnit = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("VisitUnit"));
                    PropertyChanged(this, new PropertyChangedEventArgs("VisitExpressiontotal"));
                }
            }
        }

        public string LabID
		{
            get
            {
                return m_labID;
            }
            set
            {
                if (m_labID != value)
                {
                    m_labID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("LabID"));
                }
            }
		}

        public bool ApplyRulebook
        {
            get { return m_applyRulebook; }
            set
            {
                if (m_applyRulebook != value)
                {
                    m_applyRulebook = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("ApplyRulebook"));
                }
            }
        }

        /// <summary>
        /// XmlSerializer skips this property in both directions, so XML output omits MonitorID and
        /// reading XML back does not restore it.
        /// </summary>
        [XmlIgnore]
        public int MonitorID
        {
            get
            {
                return m_monitorID;
            }
            set
            {
                if (m_monitorID != value)
                {
                    m_monitorID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("MonitorID"));
                }
            }
        }

        public string Time
        {
            get
            {
                return m_time;
            }
            set
            {
                if (m_time != value)
                {
                    m_time = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Time"));
                }
            }
        }

        /// <summary>
        /// Splits Time on spaces and drops the first part: three parts give parts two and three
        /// joined by a space, two parts give the second, any other count gives an empty string. For
        /// example "x 10:15 AM" gives "10:15 AM", "x 10:15" gives "10:15", and a null Time gives an
        /// empty string.
        /// </summary>
        public string TimeString
        {
            get
            {
                if (m_time != null)
                {
                    string[] date = m_time.Split(' ');
                    string res = string.Empty;
                    if (date.Length == 3)
                        res = string.Format(date[1] + " " + date[2]);
                    if (date.Length == 2)
                        res = string.Format(date[1]);
                    return res;
                }
                else return string.Empty;
            }
        }

        public string Tissue
        {
            get
            {
                return m_tissue;
            }
            set
            {
                if (m_tissue != value)
                {
                    m_tissue = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Tissue"));
                }
            }
        }

        public int TissueID
        {
            get
            {
                return m_tissueID;
            }
            set
            {
                if (m_tissueID != value)
                {
                    m_tissueID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("TissueID"));
                }
            }
        }
       
        public string PatientStudyID { get; set; }

        public DateTime DateTakenFromSampleDisplay { get; set; }

        public int SampleStorageID { get; set; }

        public int SampleMaterialID { get; set; }

        public int RecordID { get; set; }

        public bool IsExpanded
        {
            get
            {
                return m_isExpanded;
            }
            set
            {
                if (m_isExpanded != value)
                {
                    m_isExpanded = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsExpanded"));
                }
            }
        }

        /// <summary>
        /// The lists are not created here, so ResponsibleIDs and ExaminerTeamIDs stay null until
        /// assigned.
        /// </summary>
        public List<int> ResponsibleIDs { get; set; }

        public int ResponsibleID { get; set; }

        public List<int> ExaminerTeamIDs { get; set; } 

        public int SampleTypeID { get; set; }

        public string Notes { get; set; }

        public int SampleID { get; set; }

        public string Storage { get; set; }

        public int LocationID { get; set; }

        public string Location { get; set; }

        public bool IsAvailable
        {
            get
            {
                return m_isAvailable;
            }
            set
            {
                if (m_isAvailable != value)
                {
                    m_isAvailable = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsAvailable"));
                }
            }
        }

        public bool IsFromOwnLab
        {
            get
            {
                return m_isFromOwnLab;
            }
            set
            {
                if (m_isFromOwnLab != value)
                {
                    m_isFromOwnLab = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsFromOwnLab"));
                }
            }
        }

        /// <summary>
        /// The getter uses Math.Round's default banker's rounding, so a stored 2.345 reads as 2.34
        /// and 2.355 as 2.36; the unrounded value stays in m_amount.
        /// </summary>
        public decimal Amount
        {
            get
            {
                return Math.Round(m_amount,2);
            }
            set
            {
                // The comparison uses the raw input before clamping, so assigning -5 while 0 is
                // stored still stores 0 and raises both events.
                if (m_amount != value)
                {
                    m_amount = value < 0M ? 0 : value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Amount"));
                    PropertyChanged(this, new PropertyChangedEventArgs("SampleAmountAndUnit"));
                }
            }
        }

        /// <summary>
        /// Amount is already rounded by its getter. The number is formatted with the current
        /// culture, so Amount 1.5 with Unit "ml" gives "1.5 ml" under an English culture, and a
        /// null Unit leaves a trailing space.
        /// </summary>
        public string SampleAmountAndUnit
        {
            get
            {
                return Math.Round(Amount, 2) + " " + Unit;
            }
        }

        public string DecresseDate { get; set; }

        public DateTime DecresseDateComplete
        {
            get
            {
                return m_decresseDateComplete;
            }
            set
            {
                if (m_decresseDateComplete != value)
                {
                    m_decresseDateComplete = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("DecresseDateComplete"));
                }
            }
        }

        public DateTime SamplingDateTimeEnd { get; set; }

        public DateTime SamplingDateTimeBegin { get; set; }

        public string PreparationForMethod { get; set; }

        public string ClinicPId { get; set; }

        public int TimesOfFreezing
        {
            get
            {
                return m_timesOfFreezing;
            }
            set
            {
                if (m_timesOfFreezing != value)
                {
                    // Negative counts are stored as 0, so the field never holds a value below
                    // zero.
                    m_timesOfFreezing = value < 0 ? 0 : value;
                    PropertyChanged(this, new PropertyChangedEventArgs("TimesOfFreezing"));
                }
            }
        }

        public string SampleType
        {
            get
            {
                return m_sampleType;
            }
            set
            {
                if (m_sampleType != value)
                {
                    m_sampleType = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SampleType"));
                }
            }
        }

        public string Unit
        {
            get
            {
                return m_unit;
            }
            set
            {
                if (m_unit != value)
                {
                    m_unit = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Unit"));
                    // SampleAmountAndUnit includes the unit text, so its listeners are told about
                    // the change too.
                    PropertyChanged(this, new PropertyChangedEventArgs("SampleAmountAndUnit"));
                }
            }
        }

        public int Unitid { get; set; }

        public string Residue { get; set; }

        public string ResidueUnit { get; set; }

        public int ResidueUnitID { get; set; }

        /// <summary>
        /// Joins Residue and ResidueUnit with a space; both are auto-properties, so no event
        /// announces a change to this text.
        /// </summary>
        public string ResidueAndUnit
        {
            get
            {
                return Residue + " " + ResidueUnit;
            }
        }

        public string SampleContainer
        {
            get
            {
                return m_sampleContainer;
            }
            set
            {
                if (m_sampleContainer != value)
                {
                    m_sampleContainer = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SampleContainer"));
                }
            }
        }
     
        public DateTime FirstFreezingDate
        {
            get
            {
                return m_firstFreezingDate;
            }
            set
            {
                if (m_firstFreezingDate != value)
                {
                    m_firstFreezingDate = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("FirstFreezingDate"));
                }
            }
        }

        public int StudyDeclarationID
        {
            get
            {
                return m_studyDeclarationID;
            }
            set
            {
                if (m_studyDeclarationID != value)
                {
                    m_studyDeclarationID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("StudyDeclarationID"));
                }
            }
        }

        public int ContainerID { get; set; }

        public string Tooltip { get; set; }

        public bool IsTooltipFilled { get; set; }

        public string Comment { get; set; }

        public bool ShouldBeCopied { get; set; }

        /// <summary>
        /// Returns false for null; otherwise true when every listed property matches. Strings
        /// compare by content and Amount by its rounded value. Properties outside the list, such as
        /// IsExpanded, ShouldBeCopied, IsTooltipFilled, StudyDeclarationID, DecresseDateComplete,
        /// ResponsibleIDs and ExaminerTeamIDs, do not affect the result.
        /// </summary>
        public bool CustomEquals(Sample other)
        {
            if (other == null) return false;

            return
                Comment == other.Comment &&
                ContainerID == other.ContainerID &&
                Amount == other.Amount &&
                ApplyRulebook == other.ApplyRulebook &&
                ClinicPId == other.ClinicPId &&
                Creator == other.Creator && 
                CreatorID == other.CreatorID && 
                DateTakenFromSampleDisplay == other.DateTakenFromSampleDisplay && 
                DecresseDate == other.DecresseDate && 
                ExportDate == other.ExportDate && 
                IsAvailable == other.IsAvailable && 
                IsFromOwnLab == other.IsFromOwnLab && 
                Location == other.Location && 
                LocationID == other.LocationID && 
                Monitor == other.Monitor && 
                MonitorID == other.MonitorID && 
                Notes == other.Notes && 
                Operator == other.Operator && 
                OperatorID == other.OperatorID && 
                PatientStudyID == other.PatientStudyID &&
                RecordID == other.RecordID && 
                Residue == other.Residue && 
                ResidueUnitID == other.ResidueUnitID && 
                ResidueUnit == other.ResidueUnit && 
                ResponsibleID == other.ResponsibleID && 
                SampleContainer == other.SampleContainer && 
                SampleID == other.SampleID && 
                SampleMaterialID == other.SampleMaterialID && 
                SampleStorageID == other.SampleStorageID && 
                SampleType == other.SampleType && 
                SampleTypeID == other.SampleTypeID && 
                SamplingDateTimeBegin == other.SamplingDateTimeBegin && 
                SamplingDateTimeEnd == other.SamplingDateTimeEnd && 
                SenderCenter == other.SenderCenter && 
                Storage == other.Storage && 
                Time == other.Time && 
                TimesOfFreezing == other.TimesOfFreezing && 
                Tissue == other.Tissue && 
                TissueID == other.TissueID && 
                Tooltip == other.Tooltip && 
                Unit == other.Unit && 
                Unitid == other.Unitid &&
                FirstFreezingDate == other.FirstFreezingDate &&
                VisitExpression == other.VisitExpression &&
                VisitExpressiontotal == other.VisitExpressiontotal &&
                VisitUnit == other.VisitUnit &&
                LabID == other.LabID &&
                MilkSample == other.MilkSample &&
                RecipientBirthday == other.RecipientBirthday &&
                Folderpath == other.Folderpath &&
                IsDonor == other.IsDonor;
        }
    }
}
