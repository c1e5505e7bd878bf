/*
 * Holds the data of one stored aliquot as an object that notifies bound views, plus an extension
 * method that clones it. Most setters compare the new value with the backing field and raise
 * PropertyChanged only on a real change. Setters whose values feed computed display strings also
 * raise the names of those strings, so bound views re-read them. Units, formatted amounts, tooltip
 * and the composed identifier are all recomputed on each read from stored fields and the current
 * culture. CustomEquals compares a fixed set of properties, and AliquotHelper.Copy builds a new
 * instance from most of them with the identifier reset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using Garvedex.Data;

namespace Garvedex.Environment.GarvedexObjects
{
    /// <summary>
    /// The Aliquot Object is the main element of the Garvedex-application.
    /// </summary>
    public class Aliquot : BaseObject
    {
        #region Fields

        private bool m_isAvailable;
        private bool m_isDelivery;
        private bool m_isVisibleForSearch;
        private string m_deliveryComment;

        private bool m_isDeleted;
        private int m_row;
        private int m_column;
        /// <summary>
        /// Keeps the value as assigned after clamping to zero; rounding to two places happens only
        /// in the Amount getter, while FormattedConcentrationAmount reads this raw field.
        /// </summary>
        private decimal m_amount;
        private decimal m_amountRest;
        private decimal m_volumeAmount;
        private int m_warningId;
        private string m_warning = string.Empty;

        private int m_shippingAddressID;

        string m_aliquotProcessingStep;
        private string m_visit;
        private int m_visitUnitTag;
        private string m_visitExpression;
        private int m_boxId;
        private string m_type = string.Empty;

        private string m_aliquotUnit = string.Empty;

        private string m_placeName = string.Empty;
        private string m_placeNameNew = string.Empty; // changed Input by user during preparation, needed to update changed boxes on right place

        private string m_rack = string.Empty;
        private string m_tower = string.Empty;
        private int m_rackID;
        private int m_towerID;

        // Unit content depends on the current language
        private string m_aliquotUnit_DE;
        private string m_aliquotUnit_EN;
        private string m_aliquotUnitRest_DE;
        private string m_aliquotUnitRest_EN;
        private string m_volumeUnit_EN;
        private string m_volumeUnit_DE;
        private string m_GarvedexId = string.Empty;
        private int m_timesOfFreezing;
        private string m_labIDSample;
        private string m_sampleDrawing;
        private string m_sampleType;
        private bool m_isStudyProtected;
        private DateTime m_dateTakenFromSampleDisplay;
        private string m_mutation = string.Empty;
        #endregion

        /// <summary>
        /// Create an Indexer to access properties without knowing the specific name of the properties at complie time.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public object this[string propertyName]
        {
            // Looks the name up by reflection among the public instance properties of the runtime
            // type, matching case exactly; an unknown name makes GetProperty return null, so the
            // access throws NullReferenceException.
            get { return this.GetType().GetProperty(propertyName).GetValue(this, null); }
            // Goes through the property's own setter, so clamping and change notification still
            // apply; a value of the wrong type, or a name whose property has no setter such as
            // Tooltip, makes SetValue throw ArgumentException.
            set { this.GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }

        #region Sender Properties

        public string SenderPatientStudyID { get; set; }
        public string SenderCenter { get; set; }
        public string StudySuperviorCenter { get; set; }
        public string LastAliquotProcessingStepsSender { get; set; }
        public string ImportedProcessingSteps { get; set; }
        public string LocationSender { get; set; }
        public string AliquotIDSender { get; set; }
        public bool IsImported => string.IsNullOrEmpty(AliquotIDSender);

        public string CenterSender { get; set; }
        public string ContactSender { get; set; }
        public string SampleIDSender { get; set; }
        public string StorageSender { get; set; }

        public string StudyNameSender { get; set; }
        public string StudySupervisorSender { get; set; }
        public double TemperatureSender { get; set; }

        public DateTime? ImportDate { get; set; }
        public DateTime? ExportDate { get; set; }

        public string SampleStorageSender { get; set; }
        #endregion

        /// <summary>
        /// Like the other backed properties below, the setter compares strings by value and stays
        /// silent when the same text is assigned again, so bindings see only real changes.
        /// </summary>
        public string Mutation
        {
            get { return m_mutation; }
            set
            {
                if (m_mutation != value)
                {
                    m_mutation = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Mutation"));
                }
            }
        }
        public bool IsStudyProtected
        {
            get { return m_isStudyProtected; }
            set
            {
                if (m_isStudyProtected != value)
                {
                    m_isStudyProtected = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsStudyProtected"));
                }
            }
        }
        public string SampleDrawing
        {
            get { return m_sampleDrawing; }
            set
            {
                if (m_sampleDrawing != value)
                {
                    m_sampleDrawing = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SampleDrawing"));
                }
            }
        }
        public string SampleType
        {
            get { return m_sampleType; }
            set
            {
                if (m_sampleType != value)
                {
                    m_sampleType = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SampleType"));
                }
            }
        }

        public string LabID
        {
            get { return m_labIDSample; }
            set
            {
                if (m_labIDSample != value)
                {
                    m_labIDSample = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("LabID"));
                }
            }
        }

        public int TimesOfFreezing
        {
            get { return m_timesOfFreezing; }
            set
            {
                if (m_timesOfFreezing != value)
                {
                    m_timesOfFreezing = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("TimesOfFreezing"));
                }
            }
        }

        public int AmountOfAliquots { get; set; }
        public int AmountOfAliquotsType { get; set; }

        public int MonitorID
        {
            get { return m_monitorID; }
            set
            {
                if (m_monitorID != value)
                {
                    m_monitorID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("MonitorID"));
                }
            }
        }

        public int WarningID

        {
            get { return m_warningId; }
            set
            {
                if (m_warningId != value)
                {
                    m_warningId = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("WarningID"));
                }
            }
        }

        public string Warning
        {
            get { return m_warning; }
            set
            {
                if (m_warning != value)
                {
                    m_warning = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Warning"));
                }
            }
        }

        /// <summary>
        /// The double negation reduces to HasWarning, or a nonzero WarningID, or a non-empty
        /// Warning. For example, false, 0 and "" give an empty string, while WarningID 3 alone
        /// gives "!". None of the warning setters raises a change for this name, so a view shows
        /// the new marker only when it re-reads the property.
        /// </summary>
        public string WarningExclamation => !(!HasWarning && WarningID == 0 && string.IsNullOrEmpty(Warning)) ? "!" : string.Empty;
        public bool HasWarning { get; set; }

        public int BoxId
        {
            get { return m_boxId; }
            set
            {
                if (m_boxId != value)
                {
                    m_boxId = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("BoxId"));
                }
            }
        }

        public int ResponsibleId { get; set; }
        /// <summary>
        /// Falls back to PlaceName while no new place has been entered. With PlaceName "A3" and
        /// nothing entered, the getter gives "A3"; after "B1" is assigned it gives "B1"; assigning
        /// "" returns it to "A3". The setter compares against the backing field, not the fallback,
        /// so assigning the current PlaceName still stores it and notifies.
        /// </summary>
        public string PlaceNameNew
        {
            get { return (!string.IsNullOrEmpty(m_placeNameNew)) ? m_placeNameNew : m_placeName; }
            set
            {
                if (m_placeNameNew != value)
                {
                    m_placeNameNew = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("PlaceNameNew"));
                }
            }
        }

        public string PlaceName
        {
            get { return m_placeName; }
            set
            {
                if (m_placeName != value)
                {
                    m_placeName = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("PlaceName"));
                }
            }
        }

        public string VisitAndUnitExpression
        {
            // Both parts already fall back to "", so VisitExpression "V" and Visit "3" give "V 3",
            // and with both unset the result is a single space.
            get { return VisitExpression + " " + Visit; }
            set {}
        }
        public string VisitExpression
        {
            // Returns "" instead of null, but the setter still stores whatever it is given, so
            // assigning null over an existing value raises a change and later reads give "".
            get { return m_visitExpression ?? ""; }
            set
            {
                if (m_visitExpression != value)
                {
                    m_visitExpression = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("VisitExpression"));
                }
            }
        }
        public string Visit
        {
            get { return m_visit ?? ""; }
            set
            {
                if (m_visit != value)
                {
                    m_visit = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Visit"));
                }
            }
        }

        public int VisitUnitTag
        {
            get { return m_visitUnitTag; }
            set
            {
                if (m_visitUnitTag != value)
                {
                    m_visitUnitTag = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("VisitUnitTag"));
                }
            }
        }

        public int AliquotTypeID { get; set; }
        public string AliquotType { get; set; }

        public int ShippingAddressID
        {
            get { return m_shippingAddressID; }
            set
            {
                if (m_shippingAddressID != value)
                {
                    m_shippingAddressID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("ShippingAddressID"));
                }
            }
        }
        public DateTime? ShippingDate { get; set; }

        public bool IsAvailable
        {
            get { return m_isAvailable; }
            set
            {
                if (m_isAvailable != value)
                {
                    m_isAvailable = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsAvailable"));

                }
            }
        }

        public bool IsDelivery
        {
            get { return m_isDelivery; }
            set
            {
                if (m_isDelivery != value)
                {
                    m_isDelivery = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsDelivery"));

                }
            }
        }

        public bool IsVisibleForSearch
        {
            get { return m_isVisibleForSearch; }
            set
            {
                if (m_isVisibleForSearch != value)
                {
                    m_isVisibleForSearch = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsVisibleForSearch"));

                }
            }
        }

        public string DeliveryComment
        {
            get { return m_deliveryComment; }
            set
            {
                if (m_deliveryComment != value)
                {
                    m_deliveryComment = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("DeliveryComment"));

                }
            }
        }

        public bool IsDeleted
        {
            get { return m_isDeleted; }
            set
            {
                if (m_isDeleted != value)
                {
                    m_isDeleted = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsDeleted"));
                }
            }
        }

        public bool IsProcessingStepsEdited { get; set; }

        public string AliquotProcessingStep
        {
            get { return m_aliquotProcessingStep; }
            set
            {
                if (m_aliquotProcessingStep != value)
                {
                    m_aliquotProcessingStep = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotProcessingStep"));
                }
            }
        }
        /// <summary>
        /// Turns a multi-line step text into a single comma-separated line, so "Spin\r\nFreeze"
        /// becomes "Spin, Freeze". The second Replace covers the platform's own line break, which
        /// is "\n" outside Windows; a lone "\r" is left unchanged. A null step text yields "".
        /// </summary>
        public string AliquotProcessingStepClean => (m_aliquotProcessingStep ?? string.Empty).Replace("\r\n", ", ").Replace(System.Environment.NewLine, ", ").ToString();


        public int AliquotProcessingStepID { get; set; }

        public int ProcessingHashCode { get; set; }

        public List<ProcessingStep> AliquotProcessingSteps { get; set; }
        public List<LookupBioChemicals> AliquotChemicals { get; set; }

        public bool ShouldBeCopied { get; set; }

        public string AliquotChemicalString
        {
            get
            {
                var aliq = string.Empty;
                // Null-conditional access with the ?? 0 fallback makes a null list behave like an
                // empty one, so the result is "" in both cases.
                if ((AliquotChemicals?.Count ?? 0) > 0)
                    aliq += AliquotChemicals[0].Name;
                // The lifted comparison is false when the list is null. With names A, B and C the
                // loop appends the rest after the first, giving "A, B, C"; a single entry gives
                // just "A".
                if (AliquotChemicals?.Count > 1)
                {
                    for (int count = 1; count < AliquotChemicals.Count; count++)
                        aliq += ", " + AliquotChemicals[count].Name;
                }
                return aliq;
            }
        }

        public int StudyProcessingStepsID { get; set; }

        public DateTime DateTakenFromSampleDisplay
        {
            get { return m_dateTakenFromSampleDisplay; }
            set { m_dateTakenFromSampleDisplay = value; }
        }

        public string DateTakenFromSampleDisplayShow
        {
            get
            {
                // In the custom format the dots are literal, and MMM takes the abbreviated month
                // name from the current culture, so the same date shows different month text under
                // German and English cultures.
                var output = DateTakenFromSampleDisplay.ToString("dd.MMM.yyyy");
                PropertyChanged(this, new PropertyChangedEventArgs("DateTakenFromSampleDisplayShow"));
                return output;
            }
        }

        public int StudyID { get; set; }

        public string PatientStudyAliquotID { get; set; }

        public int StudyDeclarationID { get; set; }

        public int? StudyGroupID { get; set; }

        public string Comment { get; set; }

        public bool IsExanded { get; set; }
        public string BoxName { get; set; }
        public string PatientID { get; set; }

        public int Row
        {
            get { return m_row; }
            set
            {
                if (m_row != value)
                {
                    m_row = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Row"));
                }
            }
        }

        public int Column
        {
            get { return m_column; }
            set
            {
                if (m_column != value)
                {
                    m_column = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Column"));
                }
            }
        }
        public List<int> ResponsiblesList { get; set; }

        public int ExaminerTeamID { get; set; }

        public int StudySupervisionID { get; set; }

        public int AliquotID { get; set; }

        public int SampleID { get; set; }

        public string Storage { get; set; }

        /// <summary>
        /// The getter rounds the stored value to two places with Math.Round's default to-even rule:
        /// 2.345 reads as 2.34, and 2.355 reads as 2.36.
        /// </summary>
        public decimal Amount
        {
            get { return Math.Round(m_amount, 2); }
            set
            {
                if (m_amount != value)
                {
                    // Negative input is stored as zero. The change check runs on the incoming
                    // value before clamping, and the two display strings built from the amount are
                    // announced together with it.
                    m_amount = value < 0 ? 0 : value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Amount"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotAmountAndUnit"));
                    PropertyChanged(this, new PropertyChangedEventArgs("FormattedConcentrationAmount"));
                }
            }
        }
        /// <summary>
        /// Same clamping, rounding and notification scheme as Amount, applied to the remaining
        /// amount and its own display strings.
        /// </summary>
        public decimal AmountRest
        {
            get { return Math.Round(m_amountRest, 2); }
            set
            {
                if (m_amountRest != value)
                {
                    m_amountRest = value < 0 ? 0 : value;

                    PropertyChanged(this, new PropertyChangedEventArgs("AmountRest"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotRestAmountAndUnit"));
                    PropertyChanged(this, new PropertyChangedEventArgs("FormattedConcentrationAmountRest"));
                }
            }
        }
        /// <summary>
        /// ConcentrationFormat controls both FormattedConcentrationAmount and
        /// FormattedConcentrationAmountRest; VolumeFormat controls only FormattedVolumeAmount.
        /// </summary>
        public ConcentrationFormatType ConcentrationFormat { get; set; }
        public ConcentrationFormatType VolumeFormat { get; set; }

        public string FormattedConcentrationAmount
        {
            get
            {
                // Decimal keeps its scale, so a stored 5.00 would print as "5.00" through
                // ToString; the "{0:0}" format prints "5" instead. Under FullNumbers a fractional
                // value is also rounded to an integer by the format. Otherwise 2.5 goes through
                // the rounded Amount and prints as "2.5", or as "2,5" under a culture with a comma
                // separator.
                if (ConcentrationFormat == ConcentrationFormatType.FullNumbers || m_amount % 1 == 0)
                    return string.Format("{0:0}", m_amount);
                return Amount.ToString();
            }
        }
        public string FormattedConcentrationAmountRest
        {
            get
            {
                // Mirrors FormattedConcentrationAmount for the remaining amount, reading the raw
                // m_amountRest for the whole-number test and the rounded AmountRest otherwise.
                if (ConcentrationFormat == ConcentrationFormatType.FullNumbers || m_amountRest % 1 == 0)
                    return string.Format("{0:0}", m_amountRest);
                return AmountRest.ToString();
            }
        }

        public string FormattedVolumeAmount
        {
            get
            {
                // Mirrors FormattedConcentrationAmount for the volume, but is switched by
                // VolumeFormat.
                if (VolumeFormat == ConcentrationFormatType.FullNumbers || m_volumeAmount % 1 == 0)
                    return string.Format("{0:0}", m_volumeAmount);
                return VolumeAmount.ToString();
            }
        }

        public string AliquotUnit
        {
            get
            {
                // CultureInfo.ToString returns the culture name, such as "de-DE", which is
                // lower-cased here. Only an exact "de-de" picks the German text; "de-AT", neutral
                // "de" and the invariant culture, whose name is "", all get the English unit.
                switch (CultureInfo.CurrentCulture.ToString().ToLower())
                {
                    case "de-de":
                        return m_aliquotUnit_DE;
                    default:
                        return m_aliquotUnit_EN;
                }
            }
        }
        public string AliquotUnitRest
        {
            get
            {
                // Same culture rule as AliquotUnit, applied to the unit of the remaining amount.
                switch (CultureInfo.CurrentCulture.ToString().ToLower())
                {
                    case "de-de":
                        return m_aliquotUnitRest_DE;
                    default:
                        return m_aliquotUnitRest_EN;
                }
            }
        }
        /// <summary>
        /// Besides its own name, raises AliquotUnit and AliquotAmountAndUnit, because both read
        /// this field whenever the current culture is German.
        /// </summary>
        public string AliquotUnit_DE
        {
            get { return m_aliquotUnit_DE; }
            set
            {
                if (m_aliquotUnit_DE != value)
                {
                    m_aliquotUnit_DE = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotUnit_DE"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotUnit"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotAmountAndUnit"));
                }
            }
        }
        /// <summary>
        /// The English counterpart also raises AliquotUnit and AliquotAmountAndUnit, which read
        /// this field for every culture except "de-de".
        /// </summary>
        public string AliquotUnit_EN
        {
            get { return m_aliquotUnit_EN; }
            set
            {
                if (m_aliquotUnit_EN != value)
                {
                    m_aliquotUnit_EN = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotUnit_EN"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotUnit"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotAmountAndUnit"));
                }
            }
        }

        /// <summary>
        /// Raises AliquotUnitRest and AliquotRestAmountAndUnit as well, because both are derived
        /// from this field under a German culture.
        /// </summary>
        public string AliquotUnitRest_DE
        {
            get { return m_aliquotUnitRest_DE; }
            set
            {
                if (m_aliquotUnitRest_DE != value)
                {
                    m_aliquotUnitRest_DE = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotUnitRest_DE"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotUnitRest"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotRestAmountAndUnit"));
                }
            }
        }
        public string AliquotUnitRest_EN
        {
            get { return m_aliquotUnitRest_EN; }
            set
            {
                if (m_aliquotUnitRest_EN != value)
                {
                    m_aliquotUnitRest_EN = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotUnitRest_EN"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotUnitRest"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotRestAmountAndUnit"));

                }
            }
        }

        /// <summary>
        /// Clamped, rounded and announced the same way as Amount, but the formatting follows
        /// VolumeFormat instead of ConcentrationFormat.
        /// </summary>
        public decimal VolumeAmount
        {
            get { return Math.Round(m_volumeAmount, 2); }
            set
            {
                if (m_volumeAmount != value)
                {
                    m_volumeAmount = value < 0 ? 0 : value;
                    PropertyChanged(this, new PropertyChangedEventArgs("VolumeAmount"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotVolumeAmountAndUnit"));
                    PropertyChanged(this, new PropertyChangedEventArgs("FormattedVolumeAmount"));
                }
            }
        }

        /// <summary>
        /// Uses the same exact "de-de" name test as AliquotUnit, so every other culture gets the
        /// English volume unit.
        /// </summary>
        public string VolumeUnit => CultureInfo.CurrentCulture.ToString().ToLower() == "de-de" ? m_volumeUnit_DE : m_volumeUnit_EN;

        public string VolumeUnit_DE
        {
            get { return m_volumeUnit_DE; }
            set
            {
                if (m_volumeUnit_DE != value)
                {
                    m_volumeUnit_DE = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("VolumeUnit_DE"));
                    PropertyChanged(this, new PropertyChangedEventArgs("VolumeUnit"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotVolumeAmountAndUnit"));
                }
            }
        }
        public string VolumeUnit_EN
        {
            get { return m_volumeUnit_EN; }
            set
            {
                if (m_volumeUnit_EN != value)
                {
                    m_volumeUnit_EN = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("VolumeUnit_EN"));
                    PropertyChanged(this, new PropertyChangedEventArgs("VolumeUnit"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotVolumeAmountAndUnit"));
                }
            }
        }

        /// <summary>
        /// Each string joins a formatted number and a culture-chosen unit with a space, so an
        /// amount of 5 with unit "ml" gives "5 ml", and a null unit leaves a trailing space such as
        /// "5 ".
        /// </summary>
        public string AliquotRestAmountAndUnit => FormattedConcentrationAmountRest + " " + AliquotUnitRest;
        public string AliquotAmountAndUnit => FormattedConcentrationAmount + " " + AliquotUnit;
        public string AliquotVolumeAmountAndUnit => FormattedVolumeAmount + " " + VolumeUnit;

        public string DecresseDate { get; set; }
        public DateTime DecresseDateComplete { get; set; }

        public string PreparationForMethod { get; set; }

        public string StudyName { get; set; }

        public string StudyGroupName { get; set; }

        public string ClinicPId { get; set; }

        public string Rack
        {
            get { return m_rack; }
            set
            {
                if (m_rack != value)
                {
                    m_rack = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Rack"));
                }
            }
        }
        public string Tower
        {
            get { return m_tower; }
            set
            {
                if (m_tower != value)
                {
                    m_tower = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Tower"));
                }
            }
        }
        public int RackID
        {
            get { return m_rackID; }
            set
            {
                if (m_rackID != value)
                {
                    m_rackID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("RackID"));
                }
            }
        }
        public int TowerID
        {
            get { return m_towerID; }
            set
            {
                if (m_towerID != value)
                {
                    m_towerID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("TowerID"));
                }
            }
        }
        public string Type
        {
            get { return m_type; }
            set
            {
                if (m_type != value)
                {
                    m_type = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Type"));
                }
            }
        }

        public string Container { get; set; }

        public string Location { get; set; }

        public DateTime DateTakenFromSample { get; set; }

        public decimal Temperature { get; set; }

        /// <summary>
        /// Starts with Storage, which contributes nothing when null, and adds a line for Tower and
        /// for Rack only when they are non-empty. Storage "F2", Tower "T1" and an empty Rack give
        /// "F2\nTower: T1".
        /// </summary>
        public string Tooltip => new StringBuilder()
            .Append(Storage)
            .Append(string.IsNullOrEmpty(Tower) ? string.Empty : "\nTower: " + Tower)
            .Append(string.IsNullOrEmpty(Rack) ? string.Empty : "\nRack: " + Rack)
            .ToString();


        public bool IsTooltipFilled { get; set; }

        public string StudyComment { get; set; }

        public int UnitID { get; set; }
        public int UnitRestID { get; set; }

        public int VolumeUnitID { get; set; }

        public int ContainerID { get; set; }

        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }


        public int ProcessingTypeID { get; set; }

        public int SampleMaterialID { get; set; }
        public int SampleTypeID { get; set; }

        public int StorageID { get; set; }

        public int LocationID { get; set; }

        public string PublicID { get; set; }

        public string StudyPID { get; set; }

        public string GarvedexID
        {
            get
            {
                // Composed on every read from ClinicPId, SampleType and AliquotID, so ClinicPId
                // "P12", SampleType "S" and AliquotID 345 give "P12-S-345". Null parts concatenate
                // as empty text, and an all-default object gives "--0".
                string tempId = ClinicPId + "-" + SampleType + "-"+AliquotID.ToString();
                return tempId;
            }
            set
            {
                m_GarvedexId = ClinicPId + "-" + SampleType + "-" + AliquotID.ToString();
                PropertyChanged(this, new PropertyChangedEventArgs("GarvedexID"));
            }
        }

        /// <summary>
        /// Compares property by property and returns false on the first difference. Properties not
        /// listed, such as AmountRest, Visit, VisitExpression, AliquotProcessingStep, PlaceNameNew,
        /// IsDeleted and the unit texts, never affect the result. SampleType is compared only
        /// indirectly, through GarvedexID.
        /// </summary>
        public bool CustomEquals(Aliquot other)
        {
            // A null argument is treated as unequal instead of throwing.
            if (other == null)
                return false;

            // Strings are compared by value with ==, and decimals are compared numerically after
            // the getter rounding, so 5.0 and 5.00 count as equal and so do two raw amounts that
            // round to the same two places.
            return Comment == other.Comment
                && ContainerID == other.ContainerID
                && Amount == other.Amount
                && AliquotID == other.AliquotID
                && ClinicPId == other.ClinicPId
                && AliquotType == other.AliquotType
                && AliquotTypeID == other.AliquotTypeID
                && AmountOfAliquots == other.AmountOfAliquots
                && AmountOfAliquotsType == other.AmountOfAliquotsType
                && BoxId == other.BoxId
                && BoxName == other.BoxName

                && Column == other.Column
                && Container == other.Container
                && CreatorID == other.CreatorID
                && DateTakenFromSampleDisplay == other.DateTakenFromSampleDisplay
                && DecresseDate == other.DecresseDate
                && ExportDate == other.ExportDate
                && IsAvailable == other.IsAvailable
                && IsImported == other.IsImported
                && HasWarning == other.HasWarning
                && Location == other.Location
                && LocationID == other.LocationID
                && Monitor == other.Monitor
                && MonitorID == other.MonitorID
                && Operator == other.Operator
                && OperatorID == other.OperatorID
                && PatientID == other.PatientID
                && PlaceName == other.PlaceName
                && Rack == other.Rack
                && RackID == other.RackID
                && ResponsibleId == other.ResponsibleId
                && Row == other.Row
                && SampleID == other.SampleID
                && ShippingAddressID == other.ShippingAddressID
                && SampleMaterialID == other.SampleMaterialID
                && SampleTypeID == other.SampleTypeID
                && SenderCenter == other.SenderCenter
                && Storage == other.Storage
                && ShippingDate == other.ShippingDate
                && StorageID == other.StorageID
                && StudyComment == other.StudyComment
                && StudyDeclarationID == other.StudyDeclarationID
                && StudyGroupID == other.StudyGroupID

                && StudyGroupName == other.StudyGroupName
                && StudyID == other.StudyID
                && StudyName == other.StudyName
                && StudyPID == other.StudyPID
                && StudySupervisionID == other.StudySupervisionID
                && Temperature == other.Temperature
                && Tower == other.Tower
                && Type == other.Type
                && UnitID == other.UnitID
                && VisitUnitTag == other.VisitUnitTag
                && VolumeAmount == other.VolumeAmount
                && VolumeUnitID == other.VolumeUnitID
                && Warning == other.Warning
                && WarningID == other.WarningID
                && TimesOfFreezing == other.TimesOfFreezing
                && GarvedexID == other.GarvedexID
                && Mutation == other.Mutation
                && IsDelivery == other.IsDelivery
                && DeliveryComment == other.DeliveryComment
                && IsVisibleForSearch == other.IsVisibleForSearch;
        }

        #region Events

        /// <summary>
        /// The empty delegate keeps the event non-null even with no subscriber, which lets every
        /// setter invoke PropertyChanged directly without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        #endregion



    }

    /// <summary>
    /// Holds the cloning extension for Aliquot, called as aliquot.Copy().
    /// </summary>
    public static class AliquotHelper
    {
        /// <summary>
        /// Called on a null reference, the first property read throws NullReferenceException,
        /// because an extension method receives null like any other argument.
        /// </summary>
        public static Aliquot Copy(this Aliquot aliquot)
        {
            // The new object gets AliquotID -1 and IsExanded set to true, so its GarvedexID ends
            // in "-1". The lists AliquotProcessingSteps, AliquotChemicals and ResponsiblesList are
            // assigned by reference, so both objects share and mutate the same list instances.
            // Values are read through getters, so Amount 2.345 arrives as 2.34 and a null Visit
            // arrives as "". AmountRest, the rest units, SampleType, LabID, PlaceNameNew, the
            // format settings and the delivery and search flags are not copied and keep their
            // defaults.
            return new Aliquot
            {
                AliquotID = -1,
                AliquotTypeID = aliquot.AliquotTypeID,
                AliquotType = aliquot.AliquotType,
                AliquotProcessingStep = aliquot.AliquotProcessingStep,

                AliquotProcessingStepID = aliquot.AliquotProcessingStepID,
                AliquotProcessingSteps = aliquot.AliquotProcessingSteps,
                ProcessingHashCode = aliquot.ProcessingHashCode,
                AliquotChemicals = aliquot.AliquotChemicals,

                AliquotUnit_DE = aliquot.AliquotUnit_DE,
                AliquotUnit_EN = aliquot.AliquotUnit_EN,
                Amount = aliquot.Amount,
                AmountOfAliquots = aliquot.AmountOfAliquots,
                AmountOfAliquotsType = aliquot.AmountOfAliquotsType,
                AliquotIDSender = aliquot.AliquotIDSender,
                BoxName = aliquot.BoxName,

                BoxId = aliquot.BoxId,
                CenterSender = aliquot.CenterSender,
                SenderCenter = aliquot.SenderCenter,

                ContactSender = aliquot.ContactSender,
                ClinicPId = aliquot.ClinicPId,
                Comment = aliquot.Comment,
                Container = aliquot.Container,
                ContainerID = aliquot.ContainerID,
                Creator = aliquot.Creator,
                CreatorID = aliquot.CreatorID,

                DateFrom = aliquot.DateFrom,
                DateTakenFromSample = aliquot.DateTakenFromSample,
                DateTakenFromSampleDisplay = aliquot.DateTakenFromSampleDisplay,
                DateTo = aliquot.DateTo,
                DecresseDate = aliquot.DecresseDate,
                DecresseDateComplete = aliquot.DecresseDateComplete,
                ExportDate = aliquot.ExportDate,
                ExaminerTeamID = aliquot.ExaminerTeamID,
                IsAvailable = aliquot.IsAvailable,
                IsExanded = true,
                Column = aliquot.Column,
                Row = aliquot.Row,

                IsTooltipFilled = aliquot.IsTooltipFilled,

                Location = aliquot.Location,
                LocationID = aliquot.LocationID,
                Monitor = aliquot.Monitor,
                MonitorID = aliquot.MonitorID,
                Warning = aliquot.Warning,
                WarningID = aliquot.WarningID,
                HasWarning = aliquot.HasWarning,
                PatientID = aliquot.PatientID,
                PlaceName = aliquot.PlaceName,
                PreparationForMethod = aliquot.PreparationForMethod,
                ProcessingTypeID = aliquot.ProcessingTypeID,
                Operator = aliquot.Operator,
                OperatorID = aliquot.OperatorID,
                ImportDate = aliquot.ImportDate,
                IsDeleted = aliquot.IsDeleted,

                LocationSender = aliquot.LocationSender,
                Monitored = aliquot.Monitored,
                PatientStudyAliquotID = aliquot.PatientStudyAliquotID,
                PublicID = aliquot.PublicID,
                ResponsibleId = aliquot.ResponsibleId,
                Rack = aliquot.Rack,
                RackID = aliquot.RackID,
                Tower = aliquot.Tower,
                TowerID = aliquot.TowerID,


                ResponsiblesList = aliquot.ResponsiblesList,
                SampleIDSender = aliquot.SampleIDSender,
                SampleID = aliquot.SampleID,
                SampleStorageSender = aliquot.SampleStorageSender,
                SenderPatientStudyID = aliquot.SenderPatientStudyID,
                StorageSender = aliquot.StorageSender,
                StudyNameSender = aliquot.StudyNameSender,
                StudyPID = aliquot.StudyPID,
                StudySuperviorCenter = aliquot.StudySuperviorCenter,
                StudySupervisorSender = aliquot.StudySupervisorSender,
                SampleMaterialID = aliquot.SampleMaterialID,

                SampleTypeID = aliquot.SampleTypeID,
                ShippingAddressID = aliquot.ShippingAddressID,
                ShippingDate = aliquot.ShippingDate,
                Storage = aliquot.Storage,
                StorageID = aliquot.StorageID,
                StudyComment = aliquot.StudyComment,
                StudyDeclarationID = aliquot.StudyDeclarationID,
                StudyID = aliquot.StudyID,
                StudyGroupID = aliquot.StudyGroupID,
                StudyGroupName = aliquot.StudyGroupName,
                StudyName = aliquot.StudyName,
                StudyProcessingStepsID = aliquot.StudyProcessingStepsID,
                StudySupervisionID = aliquot.StudySupervisionID,
                Temperature = aliquot.Temperature,
                TemperatureSender = aliquot.TemperatureSender,
                Type = aliquot.Type,
                VolumeUnitID = aliquot.VolumeUnitID,
                UnitID = aliquot.UnitID,
                Visit = aliquot.Visit,
                VisitUnitTag = aliquot.VisitUnitTag,
                VisitExpression = aliquot.VisitExpression,
                VolumeUnit_DE = aliquot.VolumeUnit_DE,
                VolumeUnit_EN = aliquot.VolumeUnit_EN,
                VolumeAmount = aliquot.VolumeAmount,
                TimesOfFreezing = aliquot.TimesOfFreezing,
                Mutation = aliquot.Mutation

            };

        }
    }
}
