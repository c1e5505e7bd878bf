/*
 * Holds the data of one milk sample as properties, each backed by a private field, and reports
 * changes through the PropertyChanged event. Every setter compares the incoming value with the
 * stored one, so assigning an unchanged value produces no notification. A group of read-only
 * getters breaks the pumping timestamp into day, month, year, hour and minute. The year and month
 * getters also contain a fallback to the current date. No member depends on another being called
 * first; the class only stores state and announces changes to it.
 */
using System;
using System.ComponentModel;

namespace Garvedex.Environment.GarvedexObjects
{
    /// <summary>
    /// Derives from BaseObject and declares its own PropertyChanged event. Every timestamp is a
    /// plain DateTime rather than a nullable one, so an unset date reads as DateTime.MinValue (1
    /// January of year 1), not null, and callers have to treat that value as empty themselves.
    /// </summary>
    public class MilkSample : BaseObject
    {
        #region Events

        /// <summary>
        /// Event handling changes of any properties of the milk sample.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        #endregion

        #region DataMembers

        /// <summary>
        /// Backing fields are assigned only inside their matching setters in this class. Before any
        /// assignment the ints read 0, the bools false, the DateTimes DateTime.MinValue and the
        /// strings null.
        /// </summary>
        int m_milkSampleID;
        int m_bioSamplingID;
        /// <summary>
        /// Temperature is kept as text, so no numeric range or unit is checked when it is stored.
        /// </summary>
        string m_temperature;
        int m_sampleStatus;
        DateTime m_defrostedOn;
        DateTime m_issuedOn;
        DateTime m_frozenOn;
        DateTime m_pumpedOn;
        DateTime m_bestBeforeDate;
        int m_discardingPersonID;
        /// <summary>
        /// Discard is an int with no range check; the setter stores any value it is given.
        /// </summary>
        int m_discard;
        DateTime m_released;
        bool m_hasMicrobiology;
        bool m_hasMicrobiologyTwo;
        bool m_IsFedRaw;
        int m_drawingPersonID;
        bool m_hasMicrobiologyAfterPasteurization;
        DateTime m_frozenAfterPasteurizationOn;
        DateTime m_defrostedAfterPasteurizationOn;
        int m_useAfterPasteurization;
        DateTime m_drawnOn;
        int m_pasteurisatorID;
        int m_usageID;
        /// <summary>
        /// The recipient and patient identifiers are strings, while the milk recipient, second to
        /// fourth and foreign recipient identifiers are ints; each has its own field and is set
        /// independently of the others.
        /// </summary>
        string m_recipientID;
        string m_recipientPatientID;
        DateTime m_recipientBirthday;
        int m_milkRecipientID;
        DateTime m_mibiDate;
        DateTime m_mibiDateTwo;
        /// <summary>
        /// Separate from m_mibiDateTwo: SecondMibiDate and MibiDateTwo are distinct properties with
        /// independent values, and HasSecondMibi is a third, unrelated flag.
        /// </summary>
        DateTime m_secondMibiDate;
        bool m_hasSecondMibi;
        DateTime m_pasteurizationDate;
        int m_secondRecipientID;
        int m_thirdRecipientID;
        /// <summary>
        /// Backs the property FourthRecipientID despite the shorter field name.
        /// </summary>
        int m_fourthRecipient;
        int m_foreignRecipientID;
        /// <summary>
        /// A DateTime rather than a TimeSpan, so the pasteurization duration is carried as a point
        /// in time and how to read it is left to the code that uses it.
        /// </summary>
        DateTime m_durationPasteurization;
        DateTime m_microbiologyAfterPasteurization;
        #endregion

        #region Properties

        /// <summary>
        /// The string != operator compares content, not reference, so assigning an equal string
        /// built elsewhere raises no event; a change from null to an empty string does count as a
        /// change.
        /// </summary>
        public string Temperature
        {
            get
            {
                return m_temperature;
            }
            set
            {
                if (m_temperature != value)
                {
                    m_temperature = value;
                    // The name passed here is what listeners receive, so it has to stay in step
                    // with the property name if either is renamed.
                    PropertyChanged(this, new PropertyChangedEventArgs("Temperature"));
                }
            }
        }

        public DateTime MicrobiologyAfterPasteurization
        {
            get
            {
                return m_microbiologyAfterPasteurization;
            }
            set
            {
                // DateTime equality compares ticks and ignores Kind, so the same clock value
                // tagged as local or UTC counts as equal and raises no event.
                if (m_microbiologyAfterPasteurization != value)
                {
                    m_microbiologyAfterPasteurization = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("MicrobiologyAfterPasteurization"));
                }
            }
        }

        public DateTime DurationPasteurization
        {
            get
            {
                return m_durationPasteurization;
            }
            set
            {
                if (m_durationPasteurization != value)
                {
                    m_durationPasteurization = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("DurationPasteurization"));
                }
            }
        }

        /// <summary>
        /// PasteurisatorID is a plain int with no validation; 0 is both the default and a value a
        /// caller can assign.
        /// </summary>
        public int PasteurisatorID
        {
            get
            {
                return m_pasteurisatorID;
            }
            set
            {
                if (m_pasteurisatorID != value)
                {
                    m_pasteurisatorID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("PasteurisatorID"));
                }
            }
        }

        public int UsageID
        {
            get
            {
                return m_usageID;
            }
            set
            {
                if (m_usageID != value)
                {
                    m_usageID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("UsageID"));
                }
            }
        }

        public DateTime IssuedOn
        {
            get
            {
                return m_issuedOn;
            }
            set
            {
                if (m_issuedOn != value)
                {
                    m_issuedOn = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IssuedOn"));
                }
            }
        }

        public DateTime FrozenOn
        {
            get
            {
                return m_frozenOn;
            }
            set
            {
                if (m_frozenOn != value)
                {
                    m_frozenOn = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("FrozenOn"));
                }
            }
        }

        public DateTime PumpedOn
        {
            get
            {
                return m_pumpedOn;
            }
            // Changing the pumping time raises events named PumpedOn only; the PumpedOnDay,
            // PumpedOnYear, PumpedOnMonth, PumpedOnHour and PumpedOnMinutes getters read this
            // field directly and get no event of their own.
            set
            {
                if (m_pumpedOn != value)
                {
                    m_pumpedOn = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("PumpedOn"));
                    PropertyChanged(this, new PropertyChangedEventArgs("PumpedOn"));
                }
            }
        }

        /// <summary>
        /// Day of month of the pumping time, 1 to 31; an unset date (DateTime.MinValue) yields 1.
        /// </summary>
        public int PumpedOnDay
        {
            get
            {
                int s = m_pumpedOn.Day;
                return s;
            }
        }

        /// <summary>
        /// Returns the pumping year when it is after 2020 and otherwise the current year from the
        /// local clock. For example a pumping date in 2019 gives the current year, 2021 gives 2021,
        /// and an unset date, whose year is 1, gives the current year.
        /// </summary>
        public int PumpedOnYear
        {
            get
            {
                int s = 0;
                // The comparison is strict, so a year of exactly 2020 also falls back to the
                // current year.
                if(m_pumpedOn.Year > 2020)
                {
                    s = m_pumpedOn.Year;
                }
                else
                {
                    // DateTime.Now is local time, so around the turn of the year the result
                    // depends on the machine's time zone.
                    s = DateTime.Now.Year;
                }
                return s;
            }
        }

        /// <summary>
        /// Month of the pumping time. DateTime.Month is always in 1 to 12, so an unset date gives 1
        /// (January).
        /// </summary>
        public int PumpedOnMonth
        {
            get
            {
                int s = 0;
                if(m_pumpedOn.Month != 0)
                {
                     s = m_pumpedOn.Month;
                }
                else
                {
                    s = DateTime.Now.Month;
                }
                return s;
            }
        }

        /// <summary>
        /// Hour in 24-hour form, 0 to 23; an unset date gives 0.
        /// </summary>
        public int PumpedOnHour
        {
            get
            {
                int s =  m_pumpedOn.Hour;
                return s;
            }
        }

        /// <summary>
        /// Minute component, 0 to 59, read straight from the stored pumping time; an unset date
        /// gives 0.
        /// </summary>
        public int PumpedOnMinutes
        {
            get
            {
                int s = m_pumpedOn.Minute;
                return s;
            }
        }

        public DateTime DrawnOn
        {
            get
            {
                return m_drawnOn;
            }
            set
            {
                if (m_drawnOn != value)
                {
                    m_drawnOn = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("DrawnOn"));
                }
            }
        }

        public DateTime BestBeforeDate
        {
            get
            {
                return m_bestBeforeDate;
            }
            set
            {
                if (m_bestBeforeDate != value)
                {
                    m_bestBeforeDate = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("BestBeforeDate"));
                }
            }
        }

        public int DiscardingPersonID
        { 
            get
            {
                return m_discardingPersonID;
            }
            set
            {
                if (m_discardingPersonID != value)
                {
                    m_discardingPersonID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("DiscardingPersonID"));
                }
            }
        }

        /// <summary>
        /// Stored and compared as a plain int; any value, including negative ones, is accepted.
        /// </summary>
        public int Discard
        {
            get
            {
                return m_discard;
            }
            set
            {
                if (m_discard != value)
                {
                    m_discard = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Discard"));
                }
            }
        }

        public DateTime Released
        {
            get
            {
                return m_released;
            }
            set
            {
                if (m_released != value)
                {
                    m_released = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Released"));
                }
            }
        }

        /// <summary>
        /// HasMicrobiology and HasMicrobiologyTwo are independent flags; neither setter touches the
        /// other or the related date fields.
        /// </summary>
        public bool HasMicrobiology
        {
            get
            {
                return m_hasMicrobiology;
            }
            set
            {
                if (m_hasMicrobiology != value)
                {
                    m_hasMicrobiology = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("HasMicrobiology"));
                }
            }
        }

        public bool HasMicrobiologyTwo
        {
            get
            {
                return m_hasMicrobiologyTwo;
            }
            set
            {
                if (m_hasMicrobiologyTwo != value)
                {
                    m_hasMicrobiologyTwo = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("HasMicrobiologyTwo"));
                }
            }
        }

        public bool IsFedRaw
        {
            get
            {
                return m_IsFedRaw;
            }
            set
            {
                if (m_IsFedRaw != value)
                {
                    m_IsFedRaw = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsFedRaw"));
                }
            }
        }

        public int DrawingPersonID
        {
            get
            {
                return m_drawingPersonID;
            }
            set
            {
                if (m_drawingPersonID != value)
                {
                    m_drawingPersonID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("DrawingPersonID"));
                }
            }
        }

        public bool HasMicrobiologyAfterPasteurization
        {
            get
            {
                return m_hasMicrobiologyAfterPasteurization;
            }
            set
            {
                if (m_hasMicrobiologyAfterPasteurization != value)
                {
                    m_hasMicrobiologyAfterPasteurization = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("HasMicrobiologyAfterPasteurization"));
                }
            }
        }

        /// <summary>
        /// The property name and its event string use the spelling Pastorization while the backing
        /// field uses Pasteurization; listeners see the property's spelling.
        /// </summary>
        public DateTime FrozenAfterPastorizationOn
        {
            get
            {
                return m_frozenAfterPasteurizationOn;
            }
            set
            {
                if (m_frozenAfterPasteurizationOn != value)
                {
                    m_frozenAfterPasteurizationOn = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("FrozenAfterPastorizationOn"));
                }
            }
        }

        public DateTime DefrostedAfterPasteurizationOn
        {
            get
            {
                return m_defrostedAfterPasteurizationOn;
            }
            set
            {
                if (m_defrostedAfterPasteurizationOn != value)
                {
                    m_defrostedAfterPasteurizationOn = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("DefrostedAfterPasteurizationOn"));
                }
            }
        }

        /// <summary>
        /// UseAfterPasteurization is an int with no range check, stored as given.
        /// </summary>
        public int UseAfterPasteurization
        {
            get
            {
                return m_useAfterPasteurization;
            }
            set
            {
                if (m_useAfterPasteurization != value)
                {
                    m_useAfterPasteurization = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("UseAfterPasteurization"));
                }
            }
        }

        /// <summary>
        /// SampleStatus is a plain int; the setter stores any value without validation.
        /// </summary>
        public int SampleStatus
        {
            get
            {
                return m_sampleStatus;
            }
            set
            {
                if (m_sampleStatus != value)
                {
                    m_sampleStatus = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SampleStatus"));
                }
            }
        }

        public DateTime DefrostedOn
        {
            get
            {
                return m_defrostedOn;
            }
            set
            {
                if (m_defrostedOn != value)
                {
                    m_defrostedOn = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("DefrostedOn"));
                }
            }
        }

        public int BioSamplingID
        {
            get
            {
                return m_bioSamplingID;
            }
            set
            {
                if (m_bioSamplingID != value)
                {
                    m_bioSamplingID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("BioSamplingID"));
                }
            }
        }

        public int MilkSampleID
        {
            get
            {
                return m_milkSampleID;
            }
            set
            {
                if (m_milkSampleID != value)
                {
                    m_milkSampleID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("MilkSampleID"));
                }
            }
        }

        /// <summary>
        /// RecipientID is a string while MilkRecipientID below is an int; the two are stored and
        /// notified separately.
        /// </summary>
        public string RecipientID
        {
            get
            {
                return m_recipientID;
            }
            set
            {
                if (m_recipientID != value)
                {
                    m_recipientID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("RecipientID"));
                }
            }
        }

        public int MilkRecipientID
        {
            get
            {
                return m_milkRecipientID;
            }
            set
            {
                if (m_milkRecipientID != value)
                {
                    m_milkRecipientID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("MilkRecipientID"));
                }
            }
        }

        public string RecipientPatientID
        {
            get
            {
                return m_recipientPatientID;
            }
            set
            {
                if (m_recipientPatientID != value)
                {
                    m_recipientPatientID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("RecipientPatientID"));
                }
            }
        }
     
        /// <summary>
        /// Independent of Sample.RecipientBirthday; the two classes keep their own copies and
        /// setting one does not update the other.
        /// </summary>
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

        public DateTime MibiDate
        {
            get
            {
                return m_mibiDate;
            }
            set
            {
                if (m_mibiDate != value)
                {
                    m_mibiDate = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("MibiDate"));
                }
            }
        }

        public DateTime MibiDateTwo
        {
            get
            {
                return m_mibiDateTwo;
            }
            set
            {
                if (m_mibiDateTwo != value)
                {
                    m_mibiDateTwo = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("MibiDateTwo"));
                }
            }
        }
     
        public DateTime PasteurizationDate
        {
            get
            {
                return m_pasteurizationDate;
            }
            set
            {
                if (m_pasteurizationDate != value)
                {
                    m_pasteurizationDate = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("PasteurizationDate"));
                }
            }
        }

        public DateTime SecondMibiDate
        {
            get
            {
                return m_secondMibiDate;
            }
            set
            {
                if (m_secondMibiDate != value)
                {
                    m_secondMibiDate = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SecondMibiDate"));
                }
            }
        }

        /// <summary>
        /// The flag is independent of SecondMibiDate; setting one does not change the other.
        /// </summary>
        public bool HasSecondMibi
        {
            get
            {
                return m_hasSecondMibi;
            }
            set
            {
                if (m_hasSecondMibi != value)
                {
                    m_hasSecondMibi = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("HasSecondMibi"));
                }
            }
        }

        public int SecondRecipientID
        {
            get
            {
                return m_secondRecipientID;
            }
            set
            {
                if (m_secondRecipientID != value)
                {
                    m_secondRecipientID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SecondRecipientID"));
                }
            }
        }

        public int ThirdRecipientID
        {
            get
            {
                return m_thirdRecipientID;
            }
            set
            {
                if (m_thirdRecipientID != value)
                {
                    m_thirdRecipientID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("ThirdRecipientID"));
                }
            }
        }

        /// <summary>
        /// Reads and writes m_fourthRecipient and raises the event under the name
        /// FourthRecipientID.
        /// </summary>
        public int FourthRecipientID
        {
            get
            {
                return m_fourthRecipient;
            }
            set
            {
                if (m_fourthRecipient != value)
                {
                    m_fourthRecipient = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("FourthRecipientID"));
                }
            }
        }
     
        /// <summary>
        /// Like the other recipient IDs, 0 is both the default and an assignable value, so it
        /// cannot tell an unset recipient from one with ID 0.
        /// </summary>
        public int ForeignRecipientID
        {
            get
            {
                return m_foreignRecipientID;
            }
            set
            {
                if (m_foreignRecipientID != value)
                {
                    m_foreignRecipientID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("ForeignRecipientID"));
                }
            }
        }
        #endregion
    }
}
