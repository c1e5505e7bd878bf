/*
 * Holds one sample or aliquot row for WPF views: patient and study identifiers, storage place
 * (tower, rack, box, row, column), type, amounts and volumes with units, warning state, and
 * sender, shipping and import details. Most settable properties store into a private field and
 * raise PropertyChanged with their own name only when the value actually changes. Several setters
 * also raise the names of read-only properties computed from them: Unit from Unit_DE and Unit_EN,
 * VolumeUnit from the volume unit fields, WarningVisibility and WarningColour from HasWarning, and
 * IDStudyPIDUsed from IDPatientUsed. Unit texts are chosen by the current culture on each read,
 * and the auto properties near the end carry data without notifying.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;

namespace Garvedex.Environment.GarvedexObjects
{
    public class QrCodeStudyItem : INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// Starts with an empty delegate, so each setter can call PropertyChanged directly even
        /// when no view has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// PatientDone and IsAliquot start Hidden, which in WPF keeps the element's layout space
        /// while not drawing it, unlike Collapsed, which removes that space.
        /// </summary>
        private Visibility m_patientDone = Visibility.Hidden;
        private Visibility m_isAliquot = Visibility.Hidden;

        /// <summary>
        /// Rows start expanded; IsExpanded changes this with notification.
        /// </summary>
        private bool m_isExpanded = true;



        /// <summary>
        /// Public field behind FoundCount; code that writes m_foundCount directly changes the count
        /// without raising PropertyChanged, so bound views keep the old number until FoundCount
        /// itself is set.
        /// </summary>
        public int m_foundCount = 0;
        /// <summary>
        /// The backing fields m_amountAliquots and m_amountAliquotsType are declared further down
        /// and start at 0.
        /// </summary>
        public int AmountAliquots
        {
            get { return m_amountAliquots; }
            set
            {
                if (m_amountAliquots != value)
                {
                    m_amountAliquots = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("AmountAliquots"));
                }
            }
        }

        public int AmountAliquotsType
        {
            get { return m_amountAliquotsType; }
            set
            {
                if (m_amountAliquotsType != value)
                {
                    m_amountAliquotsType = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("AmountAliquotsType"));
                }
            }
        }

        /// <summary>
        /// Starts as an empty string, so ContentVisibility starts Collapsed; this setter raises
        /// only LabelContent, so a binding on ContentVisibility is not told when the text changes.
        /// </summary>
        public string LabelContent
        {
            get { return m_labelContent; }
            set
            {
                if (m_labelContent != value)
                {
                    m_labelContent = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("LabelContent"));
                }
            }
        }

        /// <summary>
        /// No backing field and no setter: every read returns the current local time from
        /// DateTime.Now, so two reads give different values and nothing set on the item affects it.
        /// </summary>
        public DateTime ShipmentDate
        {
            get
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// These string fields start empty rather than null, so bindings show blank text before
        /// anything is assigned.
        /// </summary>
        private string m_takenFromSample = string.Empty;

        public string TakenFromSample
        {
            get { return m_takenFromSample; }
            set
            {
                if (m_takenFromSample != value)
                {
                    m_takenFromSample = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("TakenFromSample"));
                }
            }
        }
        private string m_placeName = string.Empty;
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
        /// <summary>
        /// Rowheader, StudyDeclarationID and Supervisor are plain auto properties and raise no
        /// notification.
        /// </summary>
        public string Rowheader { get; set; }
        public int StudyDeclarationID { get; set; }

        public string Supervisor { get; set; }

        private string m_warningString;
        /// <summary>
        /// Warning and HasWarning are set independently: storing warning text does not change
        /// HasWarning, so WarningVisibility and WarningColour follow HasWarning only, not whether
        /// Warning is empty.
        /// </summary>
        public string Warning
        {
            get => m_warningString;
            set
            {
                // String != compares text, so reassigning equal text, even as a different string
                // instance, raises nothing; null and empty count as different.
                if (m_warningString != value)
                {
                    m_warningString = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Warning"));
                }
            }
        }

        /// <summary>
        /// Derived from HasWarning; its setter raises WarningVisibility and WarningColour so the
        /// binding reads them again when it changes.
        /// </summary>
        public Visibility WarningVisibility { get => HasWarning == true ? Visibility.Visible : Visibility.Collapsed; }

        /// <summary>
        /// A new brush on every read: red while HasWarning is true, white otherwise; HasWarning's
        /// setter raises this name so bindings refresh.
        /// </summary>
        public SolidColorBrush WarningColour { get => HasWarning ? new SolidColorBrush(Colors.Red) : new SolidColorBrush(Colors.White); }


        /// <summary>
        /// Visible when LabelContent has at least one character, Collapsed for null or empty;
        /// computed on each read.
        /// </summary>
        public Visibility ContentVisibility { get => !string.IsNullOrEmpty(LabelContent) ? Visibility.Visible : Visibility.Collapsed ; }

        /// <summary>
        /// WarningId is a plain auto property and is not tied to HasWarning or Warning.
        /// </summary>
        public int WarningId { get; set; }
        private bool m_hasWarning;
        public bool HasWarning
        {
            get => m_hasWarning;
            set
            {
                if (m_hasWarning != value)
                {
                    m_hasWarning = value;
                    // The derived names are raised after the field is stored, so when bindings
                    // re-read WarningVisibility and WarningColour they already see the new
                    // HasWarning.
                    PropertyChanged(this, new PropertyChangedEventArgs("HasWarning"));
                    PropertyChanged(this, new PropertyChangedEventArgs("WarningVisibility"));
                    PropertyChanged(this, new PropertyChangedEventArgs("WarningColour"));
                }
            }
        }

        private string m_container = string.Empty;
        public string Container
        {
            get { return m_container; }
            set
            {
                if (m_container != value)
                {
                    m_container = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Container"));
                }
            }
        }
        private string m_temperature = string.Empty;
        public string Temperature
        {
            // Appends a degree sign to the stored text: "-80" reads as "-80°" and the initial
            // empty text reads as "°". The stored value and the value read therefore differ, and
            // the setter compares against the stored one.
            get { return m_temperature + "°"; }
            set
            {
                if (m_temperature != value)
                {
                    m_temperature = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Temperature"));
                }
            }
        }
        private string m_storage = string.Empty;
        public string Storage
        {
            get { return m_storage; }
            set
            {
                if (m_storage != value)
                {
                    m_storage = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Storage"));
                }
            }
        }

        public string InitialAmountUnit
        {
            // Joins InitialAmount and the culture-chosen Unit with a space; string concatenation
            // treats null as empty, so an unset InitialAmount with unit "ml" gives " ml". No
            // setter raises this name, so bindings see a new value only when they re-read it.
            get => InitialAmount + " " + Unit;
        }

        public string InitialAmount { get; set; }
        public string InitialUnit { get; set; }
        public string AmountUnit
        {
            get
            {
                // decimal.ToString keeps the stored scale and uses the current culture's
                // separator: Amount 2.50 with Unit "ml" gives "2.50 ml" under en-US and "2,50 ml"
                // under de-DE.
                return Amount.ToString() + " " + Unit;
            }
        }
        private decimal m_amount;
        /// <summary>
        /// Raises only Amount; AmountUnit and AliquotAmountAndUnit, which read it, are not raised
        /// again.
        /// </summary>
        public decimal Amount
        {
            get { return m_amount; }
            set
            {
                // Decimal equality ignores scale, so changing 2.5 to 2.50 counts as equal, keeps
                // the old stored value, and AmountUnit still shows "2.5".
                if (m_amount != value)
                {
                    m_amount = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Amount"));
                }
            }
        }

        private string m_rack = string.Empty;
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
        private string m_tower = string.Empty;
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

        /// <summary>
        /// IsEnabled, HospitalID and SampleID are plain auto properties with no change
        /// notification.
        /// </summary>
        public bool IsEnabled { get; set; }
        public string HospitalID { get; set; }
        public int SampleID { get; set; }

        private int m_aliquotID = 0;

        public int AliquotID
        {
            get { return m_aliquotID; }
            set
            {
                if (m_aliquotID != value)
                {
                    m_aliquotID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("AliquotID"));
                }
            }
        }

        /// <summary>
        /// The German unit starts empty but m_unit_EN starts null, so before either is set Unit
        /// reads "" under de-DE and null elsewhere, and AmountUnit then ends with a trailing space.
        /// </summary>
        private string m_unit_DE = string.Empty;
        private int m_typeID = 0;
        private string m_unit_EN;

        public string Unit
        {
            get
            {
                // CurrentCulture.ToString returns the culture name, e.g. "de-DE", lowercased to
                // "de-de"; only that exact name selects m_unit_DE, so "de-AT", "de-CH" or the
                // neutral "de" read the English text. The culture is checked on every read, not
                // stored.
                switch (System.Globalization.CultureInfo.CurrentCulture.ToString().ToLower())
                {
                    case "de-de":
                        return m_unit_DE;
                    default:
                        return m_unit_EN;
                }
            }
        }

        public string Unit_DE
        {
            get
            {
                return m_unit_DE;
            }
            set
            {
                if (m_unit_DE != value)
                {
                    m_unit_DE = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Unit_DE"));
                    // Unit is raised too because its getter reads this field; it is raised
                    // whatever the current culture is, so a change to the language not in use
                    // still makes bindings re-read Unit.
                    PropertyChanged(this, new PropertyChangedEventArgs("Unit"));
                }
            }
        }

        public string Unit_EN
        {
            get
            {
                return m_unit_EN;
            }
            set
            {
                if (m_unit_EN != value)
                {
                    m_unit_EN = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Unit_EN"));
                    PropertyChanged(this, new PropertyChangedEventArgs("Unit"));
                }
            }
        }

        private string m_type = string.Empty;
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
        public int TypeID
        {
            get { return m_typeID; }
            set
            {
                if (m_typeID != value)
                {
                    m_typeID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("TypeID"));
                }
            }
        }
        /// <summary>
        /// IsAliquot is a Visibility value, not a bool, so callers show or hide elements with it
        /// directly.
        /// </summary>
        public Visibility IsAliquot
        {
            get { return m_isAliquot; }
            set
            {
                if (m_isAliquot != value)
                {
                    m_isAliquot = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsAliquot"));
                }
            }
        }
        private bool m_isSelected = false;
        public bool IsSelected
        {
            get => m_isSelected;
            set
            {
                if (m_isSelected != value)
                {
                    m_isSelected = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsSelected"));
                }
            }
        }
        private string m_patientID = string.Empty;
        public string PatientID
        {
            get { return m_patientID; }
            set
            {
                if (m_patientID != value)
                {
                    m_patientID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("PatientID"));
                }
            }
        }
        public bool IsExpanded
        {
            get { return m_isExpanded; }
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
        /// Has no initializer, so it takes the enum default Visibility.Visible (value 0);
        /// HasBeenScanned therefore starts visible, unlike PatientDone and IsAliquot, which start
        /// Hidden.
        /// </summary>
        private Visibility m_hasBeenScanned;
        public Visibility HasBeenScanned
        {
            get { return m_hasBeenScanned; }
            set
            {
                if (m_hasBeenScanned != value)
                {
                    m_hasBeenScanned = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("HasBeenScanned"));
                }
            }
        }
        public Visibility PatientDone
        {
            get { return m_patientDone; }
            set
            {
                if (m_patientDone != value)
                {
                    m_patientDone = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("PatientDone"));
                }
            }
        }

        /// <summary>
        /// QrCodePath is a plain auto property; setting it raises no notification.
        /// </summary>
        public string QrCodePath { get; set; }

        public int FoundCount
        {
            get { return m_foundCount; }
            set
            {
                if (m_foundCount != value)
                {
                    m_foundCount = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("FoundCount"));
                }
            }
        }
        /// <summary>
        /// Row and Column start at 0 and are stored as given, with no range check.
        /// </summary>
        private int m_row;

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
        private int m_column;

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
        private string m_studyName = string.Empty;
        public string StudyName
        {
            get { return m_studyName; }
            set
            {
                if (m_studyName != value)
                {
                    m_studyName = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("StudyName"));
                }
            }
        }

        /// <summary>
        /// StudyPID starts null, unlike StudyName, which starts empty.
        /// </summary>
        private string m_studyPID;
        public string StudyPID
        {
            get { return m_studyPID; }
            set
            {
                if (m_studyPID != value)
                {
                    m_studyPID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("StudyPID"));
                }
            }
        }

        /// <summary>
        /// Get or sets the Boxname
        /// </summary>
        private string m_box;
        public string BoxName
        {
            get { return m_box; }
            set
            {
                if (m_box != value)
                {
                    m_box = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("BoxName"));
                }
            }
        }

        /// <summary>
        /// Gets or sets something like v01, v02 that shows which visit is it 
        /// </summary>
        private string m_visitExpression;
        public string VisitExpression
        {
            get { return m_visitExpression; }
            set
            {
                if (m_visitExpression != value)
                {
                    m_visitExpression = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("VisitExpression"));
                }
            }
        }
        
        /// <summary>
        /// Indicates if the list is shown via HospitalID of not 
        /// </summary>
        private Visibility m_IDused;

        public Visibility IDPatientUsed
        {
            get { return m_IDused; }
            set
            {
                if (m_IDused != value)
                {
                    m_IDused = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IDPatientUsed"));
                    // IDStudyPIDUsed is computed from this value, so its name is raised too and
                    // both bound elements switch together.
                    PropertyChanged(this, new PropertyChangedEventArgs("IDStudyPIDUsed"));
                }
            }
        }

        public Visibility IDStudyPIDUsed
        {
             // Inverse of IDPatientUsed: Collapsed gives Visible, while Visible or Hidden gives
             // Collapsed, so with Hidden neither element shows. m_IDused starts at the enum
             // default Visible, so IDStudyPIDUsed starts Collapsed.
             get => IDPatientUsed == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The public id of the study
        /// </summary>
        private string m_publicID;
        public string PublicID
        {
            get { return m_publicID; }
            set
            {
                if (m_publicID != value)
                {
                    m_publicID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("PublicID"));
                }
            }
        }

        /// <summary>
        /// The Sample Date that is concerning the sample which owns the displayd aliquot.
        /// It is a the sampling date if the sample
        /// </summary>
        private DateTime m_sampleDate;
        /// <summary>
        /// Starts at DateTime's default value until a sample date is assigned.
        /// </summary>
        public DateTime SampleDate
        {
            get { return m_sampleDate; }
            set
            {
                // DateTime equality compares only ticks, so a value differing just in Kind counts
                // as equal and is not stored.
                if (m_sampleDate != value)
                {
                    m_sampleDate = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SampleDate"));
                }
            }
        }

        /// <summary>
        /// The volume that belongs to the amount of the sample.
        /// </summary>
        private decimal m_volume;
        public decimal Volume
        {
            get { return m_volume; }
            set
            {
                // Same decimal rule as Amount: 1.5 and 1.50 count as equal, so VolumeAndUnit keeps
                // showing the stored scale.
                if (m_volume != value)
                {
                    m_volume = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Volume"));
                }
            }
        }

        /// <summary>
        /// Both volume unit fields start null, so VolumeUnit reads null until the matching language
        /// is set.
        /// </summary>
        private string m_volumeUnit_DE;
        private int m_amountAliquots;
        private int m_amountAliquotsType;
        private string m_labelContent = string.Empty;
        private string m_volumeUnit_EN;

        public string VolumeUnit
        {
            get
            {
                // Same culture rule as Unit: only the name "de-DE" picks the German volume unit,
                // and any other culture gets the English one.
                switch (System.Globalization.CultureInfo.CurrentCulture.ToString().ToLower())
                {
                    case "de-de":
                        return m_volumeUnit_DE;
                    default:
                        return m_volumeUnit_EN;
                }
            }
        }

        public string VolumeUnit_DE
        {
            get
            {
                return m_volumeUnit_DE;
            }
            set
            {
                if (m_volumeUnit_DE != value)
                {
                    m_volumeUnit_DE = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("VolumeUnit_DE"));
                    // VolumeUnit is raised too because it reads this field; VolumeAndUnit is not
                    // raised here.
                    PropertyChanged(this, new PropertyChangedEventArgs("VolumeUnit"));
                }
            }
        }

        public string VolumeUnit_EN
        {
            get
            {
                return m_volumeUnit_EN;
            }
            set
            {
                if (m_volumeUnit_EN != value)
                {
                    m_volumeUnit_EN = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("VolumeUnit_EN"));
                    PropertyChanged(this, new PropertyChangedEventArgs("VolumeUnit"));
                }
            }
        }

        public string VolumeAndUnit
        {
            get
            {
                // Reads the m_volume field directly, which holds the same value as Volume: Volume
                // 1.5 with VolumeUnit_EN "ml" under en-US gives "1.5 ml". Neither the Volume
                // setter nor the unit setters raise this name, so bindings see a new value only
                // when they re-read it.
                return m_volume.ToString() + " " + VolumeUnit;
            }
        }

        /// <summary>
        /// The amount of a aliquot with its unit
        /// </summary>
        public string AliquotAmountAndUnit
        {
            // Builds the same text as AmountUnit, from Amount's decimal string and the
            // culture-chosen Unit separated by one space.
            get => Amount.ToString() + " " + Unit;
        }

        /// <summary>
        /// The ID of the scanning user 
        /// </summary>
        public int OperatorID { get; set; }

        /// <summary>
        /// The scanning user name 
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// The id of the user who creation the item 
        /// </summary>
        public int CreatorID { get; set; }

        /// <summary>
        /// The user name of the user who creation the item 
        /// </summary>
        public string Creator { get; set; }

        /// <summary>
        /// The id of the sample owning laboratoy user 
        /// </summary>
        public int MonitorID { get; set; }
        /// <summary>
        /// The laboratories user name 
        /// </summary>
        public string Monitor { get; set; }

        /// <summary>
        /// Represents the Study group name the displayed aliquot comes from
        /// </summary>
        public string StudyGroupName { get; set; }
        /// <summary>
        /// Represents the comment of the sample the displayed aliquot comes from
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// represents the deletedstatus of the  broilder sample
        /// </summary>
        public int IsDeleted { get; set; }
        /// <summary>
        /// Represents whether the aliquot is available or not
        /// </summary>
        public int IsAvailable { get; set; }

        /// <summary>
        /// Represents whether Aliquot is already imported or not
        /// </summary>
        public int IsImported => ImportDate.HasValue ? 1 : 0;

        /// <summary>
        /// The destinationID (addresses-ID) Where the aliquot gets send to 
        /// </summary>
        public int ShippingAddressID { get; set; }
        /// <summary>
        /// The date the sample is sent to the destination site 
        /// </summary>
        public Nullable<DateTime> ShippingDate { get; set; }
        /// <summary>
        /// The patient-study id from the sending center 
        /// </summary>
        public string SenderPatientStudyID { get; set; }
        /// <summary>
        /// Indicates whether the aliquot already has been send or not 
        /// </summary>
        public bool HasBeenSend { get; set; }
        /// <summary>
        /// The center name from the sending center 
        /// </summary>
        public string SenderCenter { get; set; }
        /// <summary>
        /// The study supervisor center name from the sending center 
        /// </summary>
        public string StudySuperviorCenter { get; set; }
        /// <summary>
        /// Represents the lastaliquotprocessingsteps the aliquot belong to 
        /// </summary>
        public string LastAliquotProcessingStepsSender { get; set; }
        /// <summary>
        /// Represents the already imported processing steps for the sample 
        /// </summary>
        public string ImportedProcessingSteps { get; set; }
        /// <summary>
        /// Represents the location the aliquot was placed in 
        /// </summary>
        public string LocationSender { get; set; }
        /// <summary>
        /// The senders aliquot id 
        /// </summary>
        public string AliquotIDSender { get; set; }
        /// <summary>
        /// The name of the sending center on the sending aliquot 
        /// </summary>
        public string CenterSender { get; set; }
        /// <summary>
        /// The person who is assigned to the study for ssharing activity from the sending center from the given sample
        /// </summary>
        public string ContactSender { get; set; }

        /// <summary>
        /// The sample id of the sender the sample belongs to
        /// </summary>
        public string SampleIDSender { get; set; }
        /// <summary>
        /// The storage type from sender
        /// </summary>
        public string StorageSender { get; set; }
        /// <summary>
        /// The study name of the sample
        /// </summary>
        public string StudyNameSender { get; set; }
        /// <summary>
        /// The name of the person who is in charge of the sample
        /// </summary>
        public string StudySupervisorSender { get; set; }
        /// <summary>
        /// The belonging temperature on sample origin if is transported other comditions could have accured
        /// </summary>
        public double TemperatureSender { get; set; }
        /// <summary>
        /// The date the sample is imported
        /// </summary>
        public Nullable<DateTime> ImportDate { get; set; }
        /// <summary>
        /// The date the aliquot was exported
        /// </summary>
        public Nullable<DateTime> ExportDate { get; set; }
        /// <summary>
        /// The Sample storage type
        /// </summary>
        public string SampleStorageSender { get; set; }

        #endregion
    }
}
