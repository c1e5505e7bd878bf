/*
 * Holds one process-wide set of session state for the application: the signed-in user and their
 * rights, the selected patient, sample and aliquot, database and secondary-server connection
 * details, label-printing options, e-mail settings, and fixed file paths under the user's
 * Documents folder. A static constructor creates the single instance, which callers reach through
 * Instance. Nearly every settable property compares the new value with the stored one and raises
 * PropertyChanged only on a real change, so bound views refresh only when needed. The sample-kind
 * flags IsCell, IsMilk and IsAnimal also write IsNotMilk. DefaultBoxType is the one property that
 * also saves its value outside the process, to the current user's registry.
 */
using System;
using System.ComponentModel;
using Microsoft.Win32;

namespace Garvedex.Global
{
    /// <summary>
    /// Implementing INotifyPropertyChanged lets data bindings watch these properties; each
    /// notification passes the property name as a literal string, so renaming a property without
    /// changing its string silently stops updates for that name.
    /// </summary>
    public class Definintions : INotifyPropertyChanged
    {
        /// <summary>
        /// Starting the event with an empty delegate means it is never null, so each setter can
        /// invoke PropertyChanged directly without a null check, even before anyone subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// A static constructor runs once, before the first access to Instance, so every caller
        /// shares the same object.
        /// </summary>
        static Definintions()
        {
            Instance = new Definintions();
        }

        /// <summary>
        /// Private so no other code can create a second copy; Instance is the only way in.
        /// </summary>
        private Definintions()
        {
        }

        /// <summary>
        /// These backing fields hold null, zero or false until a caller sets them; apart from
        /// DefaultBoxType, nothing here loads them from storage or saves them.
        /// </summary>
        private string m_currentPatientID;
        private string m_currentSqlConnection;
        private string m_currentDatabase;
        private string m_currentSpoolDatabase;
        private string m_currentServer;
        private string m_currentHiobsDatabase;
        private string m_currentHiobsServer;
        private string m_currentHiobsSqlConnection;
        /// <summary>
        /// Kept separate from m_integratedSecurity, so the secondary connection can use a different
        /// login mode from the main one.
        /// </summary>
        private bool m_hiobsIntegratedSecurity;

        private int m_currentUserId;
        private string m_currentLanguage;
        private bool m_isAdmin;
        private bool m_isUpdate;
        private bool m_isPractitioner;

        private DateTime m_lastUpdateDate;
        private bool m_isCommandLineCall;
        private int m_currentInternalPatientID;
        private bool m_isGarvedexTeamMember;
        private int m_currentSampleID;
        private int m_currentAliquotID;
        private bool m_isLocalPatient;
        private bool m_isStudyAdmin;
        private bool m_editRight;
        private bool m_addRight;
        private bool m_isLabTeam;
        /// <summary>
        /// Explicitly zero, which is also the default for int, so the first tab is selected until a
        /// caller changes it.
        /// </summary>
        private int m_selectedTabIndex = 0;
        private string m_currentUserName;
        /// <summary>
        /// Backs CurrentUserPassword; like the other fields, it lives only in this object for the
        /// life of the process.
        /// </summary>
        private string m_currentUserPassword;
        private int m_location;
        private int m_sendingShippingAddress;
        private string m_changedPatientIDTo;
        private int m_emailPort;
        private string m_emailHost;
        private string m_currentCenter;
        private string m_currentDomain;
        private string m_currentAliquotConzentration;
        private string m_currentAliquotLocation;
        private string m_currentPatientStudyID;
        private int m_defaultLabel;
        private bool m_patientIDPrint;
        private bool m_largeLabel;
        private bool m_patientStudyIDEncoded;
        private string m_printerName;
        private bool m_closeAfterPrinting;
        private string m_currentPublicID;
        private int m_showSpecialTypes;
        private bool m_integratedSecurity;
        private string m_labelTemplateName;
        private int m_defaultBoxType;
        private string m_scannedSearchID;
        private bool m_isMilkIssue;
        private bool m_isTopHiv;

        public bool IsTopHiv
        {
            get { return m_isTopHiv; }
            // Every notifying setter follows the same steps: compare, store, then raise
            // PropertyChanged with the property's own name, so listeners that re-read the property
            // see the new value.
            set
            {
                // Skipping equal values means a binding that writes back the value it just read
                // raises no extra event.
                if (m_isTopHiv != value)
                {
                    m_isTopHiv = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsTopHiv"));
                }
            }
        }



        /// <summary>
        /// Unlike the other sample-kind flags, this one starts true because m_isPatient is
        /// initialized to true.
        /// </summary>
        public bool IsPatient
        {
            get { return m_isPatient; }
            set
            {
                if (m_isPatient != value)
                {
                    m_isPatient = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsPatient"));
                }
            }
        }

        public bool IsCell
        {
            get { return m_isCell; }
            set
            {
                if (m_isCell != value)
                {
                    m_isCell = value;
                    // IsNotMilk is set to true whenever IsCell changes, whether it becomes true or
                    // false; so does IsAnimal's setter.
                    IsNotMilk = true;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsCell"));
                }
            }
        }
        public bool IsMilk
        {
            get { return m_isMilk; }
            set
            {
                // The IsNotMilk update below runs before IsMilk's own event, so listeners on
                // IsMilk already see the matching IsNotMilk value.
                if (m_isMilk != value)
                {
                    m_isMilk = value;
                    // Keeps IsNotMilk the inverse of IsMilk. For example, if IsMilk goes from
                    // false to true, IsNotMilk becomes false and its event fires; then IsMilk and
                    // VisibilityMilk are raised.
                    if (!IsMilk)
                        IsNotMilk = true;
                    if (IsMilk)
                        IsNotMilk = false;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsMilk"));
                    // Also raises a notification under the name VisibilityMilk, so anything bound
                    // to that name re-reads it whenever IsMilk changes.
                    PropertyChanged(this, new PropertyChangedEventArgs("VisibilityMilk"));
                }
            }
        }
        /// <summary>
        /// Also settable directly, so it is the inverse of IsMilk only as long as callers go
        /// through IsMilk, IsCell or IsAnimal.
        /// </summary>
        public bool IsNotMilk
        {
            get { return m_isNotMilk; }
            set
            {
                if (m_isNotMilk != value)
                {
                    m_isNotMilk = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsNotMilk"));
                }
            }
        }



        public bool IsAnimal
        {
            get { return m_isAnimal; }
            set
            {
                if (m_isAnimal != value)
                {
                    m_isAnimal = value;
                    IsNotMilk = true;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsAnimal"));
                }
            }
        }

        /// <summary>
        /// For strings, != compares contents, so assigning an equal string held in a different
        /// object raises no event.
        /// </summary>
        public string ScannedSearchID
        {
            get { return m_scannedSearchID; }
            set
            {
                if (m_scannedSearchID != value)
                {
                    m_scannedSearchID = value;

                    PropertyChanged(this, new PropertyChangedEventArgs("ScannedSearchID"));
                }
            }
        }


        /// <summary>
        /// Field initializers run before the constructor body, so these defaults are in place by
        /// the time the static constructor stores Instance.
        /// </summary>
        private bool m_isAnimal = false;
        private bool m_isCell = false;
        private bool m_isMilk = false;
        private bool m_isNotMilk = false;
        private bool m_isPatient = true;

        /// <summary>
        /// Built-in recipients used until a caller assigns its own list through EmailAdresses.
        /// </summary>
        private readonly string[] _DefaultEmailAdresses = {"lab.contact@biobank.example", "lab.desk@biobank.example"};
        private string[] _EmailAdresses;

        public string[] EmailAdresses
        {
            // If no list was assigned, or null was assigned, the defaults are returned. For
            // example, setting EmailAdresses to null after a custom list brings the two defaults
            // back.
            get { return _EmailAdresses ?? _DefaultEmailAdresses; }
            // Stores the caller's array reference as it is, with no copy and no change event, so
            // later edits to that array show through this property.
            set { _EmailAdresses = value; }
        }

        /// <summary>
        /// A fixed character with no backing field, used as the separator for scanned values; it
        /// cannot be changed at runtime.
        /// </summary>
        public char ScanSeperatorChar
        {
            get { return '|'; }
        }


        /// <summary>
        /// An int rather than a flag, so callers may use values other than 0 and 1; the setter
        /// accepts any int.
        /// </summary>
        public int ShowSpecialTypes
        {
            get { return m_showSpecialTypes; }
            set
            {
                if (m_showSpecialTypes != value)
                {
                    m_showSpecialTypes = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowSpecialTypes"));
                }
            }
        }

        public string CurrentCenter
        {
            get { return m_currentCenter; }
            set
            {
                if (m_currentCenter != value)
                {
                    m_currentCenter = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentCenter"));
                }
            }
        }

        public string ChangedPatientIDTo
        {
            get { return m_changedPatientIDTo; }
            set
            {
                if (m_changedPatientIDTo != value)
                {
                    m_changedPatientIDTo = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("ChangedPatientIDTo"));
                }
            }
        }

        public int SendingShippingAddress
        {
            get { return m_sendingShippingAddress; }
            set
            {
                if (m_sendingShippingAddress != value)
                {
                    m_sendingShippingAddress = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SendingShippingAddress"));
                }
            }
        }


        /// <summary>
        /// Backed by m_location, not a field named after the property; the event name still uses
        /// "CurrentLocation".
        /// </summary>
        public int CurrentLocation
        {
            get { return m_location; }
            set
            {
                if (m_location != value)
                {
                    m_location = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentLocation"));
                }
            }
        }

        public int SelectedTabIndex
        {
            get { return m_selectedTabIndex; }
            set
            {
                if (m_selectedTabIndex != value)
                {
                    m_selectedTabIndex = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedTabIndex"));
                }
            }
        }

        /// <summary>
        /// Plain property with no change check or event, so bindings are not told when it changes.
        /// </summary>
        public bool IsCommandLineCall
        {
            get { return m_isCommandLineCall; }
            set { m_isCommandLineCall = value; }
        }

        /// <summary>
        /// Recomputed on every read from the current user's Personal (Documents) folder; nothing
        /// here creates the folder.
        /// </summary>
        public string QRCodeFolderPath
        {
            get
            {
                string mydocs = System.Environment.GetFolderPath(
                    System.Environment.SpecialFolder.Personal);
                // Plain concatenation with a backslash. For example, C:\Users\x\Documents becomes
                // C:\Users\x\Documents\Garvedex QR codes.
                string pathString = mydocs + @"\Garvedex QR codes";
                return pathString;
            }
        }

        /// <summary>
        /// Despite its name, it returns a file path, GarvedexLog.txt, directly in the Documents
        /// folder, not a directory.
        /// </summary>
        public string LogFileFolderPath
        {
            get
            {
                string mydocs = System.Environment.GetFolderPath
                    (System.Environment.SpecialFolder.Personal);
                string pathString = mydocs + @"\GarvedexLog.txt";
                return pathString;
            }
        }

        /// <summary>
        /// Full path to GarvedexLogFile.txt inside the Garvedex_LogFiles subfolder;
        /// LogFileFolderPathLogger returns that same subfolder, which callers need to create first.
        /// </summary>
        public string LogFileFolderPathOwnLogger
        {
            get
            {
                string mydocs = System.Environment.GetFolderPath(
                    System.Environment.SpecialFolder.Personal);
                string pathString = mydocs + @"\Garvedex_LogFiles\GarvedexLogFile.txt";
                return pathString;
            }
        }

        /// <summary>
        /// The directory only. Callers must create it before writing GarvedexLogFile.txt.
        /// </summary>
        public string LogFileFolderPathLogger
        {
            get
            {
                string mydocs = System.Environment.GetFolderPath(
                    System.Environment.SpecialFolder.Personal);
                string pathString = mydocs + @"\Garvedex_LogFiles";
                return pathString;
            }
        }

        public bool IsUpdate
        {
            get { return m_isUpdate; }
            set
            {
                if (m_isUpdate != value)
                {
                    m_isUpdate = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsUpdate"));
                }
            }
        }

        public bool IsPractitioner
        {
            get { return m_isPractitioner; }
            set
            {
                if (m_isPractitioner != value)
                {
                    m_isPractitioner = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsPractitioner"));
                }
            }
        }


        public bool IsGarvedexTeamMember
        {
            get { return m_isGarvedexTeamMember; }
            set
            {
                if (m_isGarvedexTeamMember != value)
                {
                    m_isGarvedexTeamMember = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsGarvedexTeamMember"));
                }
            }
        }


        /// <summary>
        /// DateTime inequality compares ticks, so a value that differs only by a fraction of a
        /// second still counts as a change.
        /// </summary>
        public DateTime LastUpdateDate
        {
            get { return m_lastUpdateDate; }
            set
            {
                if (m_lastUpdateDate != value)
                {
                    m_lastUpdateDate = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("LastUpdateDate"));
                }
            }
        }

        public string CurrentLanguage
        {
            get { return m_currentLanguage; }
            set
            {
                if (m_currentLanguage != value)
                {
                    m_currentLanguage = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentLanguage"));
                }
            }
        }


        /// <summary>
        /// An int code with no range check; any value is stored and reported.
        /// </summary>
        public int DefaultLabel
        {
            get { return m_defaultLabel; }
            set
            {
                if (m_defaultLabel != value)
                {
                    m_defaultLabel = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("DefaultLabel"));
                }
            }
        }

        public bool PatientIDPrint
        {
            get { return m_patientIDPrint; }
            set
            {
                if (m_patientIDPrint != value)
                {
                    m_patientIDPrint = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("PatientIDPrint"));
                }
            }
        }

        public bool LargeLabel
        {
            get { return m_largeLabel; }
            set
            {
                if (m_largeLabel != value)
                {
                    m_largeLabel = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("LargeLabel"));
                }
            }
        }


        public bool PatientStudyIDEncoded
        {
            get { return m_patientStudyIDEncoded; }
            set
            {
                if (m_patientStudyIDEncoded != value)
                {
                    m_patientStudyIDEncoded = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("PatientStudyIDEncoded"));
                }
            }
        }

        /// <summary>
        /// Null until assigned; the setter accepts null and raises an event when it replaces a
        /// name.
        /// </summary>
        public string PrinterName
        {
            get { return m_printerName; }
            set
            {
                if (m_printerName != value)
                {
                    m_printerName = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("PrinterName"));
                }
            }
        }

        public bool CloseAfterPrinting
        {
            get { return m_closeAfterPrinting; }
            set
            {
                if (m_closeAfterPrinting != value)
                {
                    m_closeAfterPrinting = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CloseAfterPrinting"));
                }
            }
        }


        public string LabelTemplateName
        {
            get { return m_labelTemplateName; }
            set
            {
                if (m_labelTemplateName != value)
                {
                    m_labelTemplateName = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("LabelTemplateName"));
                }
            }
        }


        public string EmailHost
        {
            get { return m_emailHost; }
            set
            {
                if (m_emailHost != value)
                {
                    m_emailHost = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("EmailHost"));
                }
            }
        }

        /// <summary>
        /// Zero until assigned; nothing here checks that the port is in the valid TCP range.
        /// </summary>
        public int EmailPort
        {
            get { return m_emailPort; }
            set
            {
                if (m_emailPort != value)
                {
                    m_emailPort = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("EmailPort"));
                }
            }
        }

        /// <summary>
        /// Holds a full connection string as given; nothing here builds it from CurrentServer,
        /// CurrentDatabase or IntegratedSecurity.
        /// </summary>
        public string CurrentSqlConnection
        {
            get { return m_currentSqlConnection; }
            set
            {
                if (m_currentSqlConnection != value)
                {
                    m_currentSqlConnection = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentSqlConnection"));
                }
            }
        }

        public string CurrentDatabase
        {
            // Reads as an empty string when unset or set to null, so callers can use it without a
            // null check. The setter still stores null, so setting null after "" raises an event
            // even though the getter returns "" both times.
            get { return m_currentDatabase ?? String.Empty; }
            set
            {
                if (m_currentDatabase != value)
                {
                    m_currentDatabase = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentDatabase"));
                }
            }
        }
        /// <summary>
        /// Backed by m_currentSpoolDatabase; the event name is "CurrentSpool", matching the
        /// property, not the field.
        /// </summary>
        public string CurrentSpool
        {
            get { return m_currentSpoolDatabase; }
            set
            {
                if (m_currentSpoolDatabase != value)
                {
                    m_currentSpoolDatabase = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentSpool"));
                }
            }
        }

        public string CurrentServer
        {
            get { return m_currentServer; }
            set
            {
                if (m_currentServer != value)
                {
                    m_currentServer = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentServer"));
                }
            }
        }


        public string CurrentHiobsDatabase
        {
            get { return m_currentHiobsDatabase; }
            set
            {
                if (m_currentHiobsDatabase != value)
                {
                    m_currentHiobsDatabase = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentHiobsDatabase"));
                }
            }
        }
        /// <summary>
        /// Auto-property with no change event, so views must read it again themselves after it is
        /// updated.
        /// </summary>
        public bool IsHiobsDbAvailable { get; set; }

        public string CurrentHiobsServer
        {
            get { return m_currentHiobsServer; }
            set
            {
                if (m_currentHiobsServer != value)
                {
                    m_currentHiobsServer = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentHiobsServer"));
                }
            }
        }

        public bool HiobsIntegratedSecurity
        {
            get { return m_hiobsIntegratedSecurity; }
            set
            {
                if (m_hiobsIntegratedSecurity != value)
                {
                    m_hiobsIntegratedSecurity = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("HiobsIntegratedSecurity"));
                }
            }
        }

        /// <summary>
        /// Holds the connection string for the second database, separate from CurrentSqlConnection,
        /// so the two can point at different servers.
        /// </summary>
        public string CurrentHiobsSqlConnection
        {
            get { return m_currentHiobsSqlConnection; }
            set
            {
                if (m_currentHiobsSqlConnection != value)
                {
                    m_currentHiobsSqlConnection = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentHiobsSqlConnection"));
                }
            }
        }

        /// <summary>
        /// Applies to the main connection settings; the second database has its own
        /// HiobsIntegratedSecurity flag.
        /// </summary>
        public bool IntegratedSecurity
        {
            get { return m_integratedSecurity; }
            set
            {
                if (m_integratedSecurity != value)
                {
                    m_integratedSecurity = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IntegratedSecurity"));
                }
            }
        }



        public string CurrentDomain
        {
            get { return m_currentDomain; }
            set
            {
                if (m_currentDomain != value)
                {
                    m_currentDomain = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentDomain"));
                }
            }
        }

        public bool IsLocalPatient
        {
            get { return m_isLocalPatient; }
            set
            {
                if (m_isLocalPatient != value)
                {
                    m_isLocalPatient = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsLocalPatient"));
                }
            }
        }

        public string CurrentAliquotConzentration
        {
            get { return m_currentAliquotConzentration; }
            set
            {
                if (m_currentAliquotConzentration != value)
                {
                    m_currentAliquotConzentration = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentAliquotConzentration"));
                }
            }
        }

        public string CurrentAliquotLocation
        {
            get { return m_currentAliquotLocation; }
            set
            {
                if (m_currentAliquotLocation != value)
                {
                    m_currentAliquotLocation = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentAliquotLocation"));
                }
            }
        }

        /// <summary>
        /// Zero until a sample is selected, so callers cannot tell "none selected" from an actual
        /// ID of 0 using this property alone.
        /// </summary>
        public int CurrentSampleID
        {
            get { return m_currentSampleID; }
            set
            {
                if (m_currentSampleID != value)
                {
                    m_currentSampleID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentSampleID"));
                }
            }
        }

        public int CurrentAliquotID
        {
            get { return m_currentAliquotID; }
            set
            {
                if (m_currentAliquotID != value)
                {
                    m_currentAliquotID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentAliquotID"));
                }
            }
        }

        public string CurrentPatientStudyID
        {
            get { return m_currentPatientStudyID; }
            set
            {
                if (m_currentPatientStudyID != value)
                {
                    m_currentPatientStudyID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentPatientStudyID"));
                }
            }
        }

        public string CurrentPublicID
        {
            get { return m_currentPublicID; }
            set
            {
                if (m_currentPublicID != value)
                {
                    m_currentPublicID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentPublicID"));
                }
            }
        }

        /// <summary>
        /// The string patient ID; CurrentInternalPatientID below is a separate int that callers
        /// must keep in step themselves, since neither setter updates the other.
        /// </summary>
        public string CurrentPatientID
        {
            get { return m_currentPatientID; }
            set
            {
                if (m_currentPatientID != value)
                {
                    m_currentPatientID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentPatientID"));
                }
            }
        }

        public int CurrentInternalPatientID
        {
            get { return m_currentInternalPatientID; }
            set
            {
                if (m_currentInternalPatientID != value)
                {
                    m_currentInternalPatientID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentInternalPatientID"));
                }
            }
        }


        public bool IsMilkIssue
        {
            get { return m_isMilkIssue; }
            set
            {
                if (m_isMilkIssue != value)
                {
                    m_isMilkIssue = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsMilkIssue"));
                }
            }
        }



        /// <summary>
        /// A readonly field set once by its initializer.
        /// </summary>
        private readonly string m_encryptionDecryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";

        /// <summary>
        /// Get-only, so callers cannot replace the value at runtime; note the property name differs
        /// in spelling from the field.
        /// </summary>
        public string EncryriptionDecryptionKey
        {
            get { return m_encryptionDecryptionKey; }
        }



        /// <summary>
        /// Rights and role flags are independent booleans; no setter here derives one from another,
        /// so callers set each one.
        /// </summary>
        public bool EditRight
        {
            get { return m_editRight; }
            set
            {
                if (m_editRight != value)
                {
                    m_editRight = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("EditRight"));
                }
            }
        }


        public bool AddRight
        {
            get { return m_addRight; }
            set
            {
                if (m_addRight != value)
                {
                    m_addRight = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("AddRight"));
                }
            }
        }


        public bool IsStudyAdmin
        {
            get { return m_isStudyAdmin; }
            set
            {
                if (m_isStudyAdmin != value)
                {
                    m_isStudyAdmin = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsStudyAdmin"));
                }
            }
        }

        public bool IsLabTeam
        {
            get { return m_isLabTeam; }
            set
            {
                if (m_isLabTeam != value)
                {
                    m_isLabTeam = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsLabTeam"));
                }
            }
        }


        public bool IsAdmin
        {
            get { return m_isAdmin; }
            set
            {
                if (m_isAdmin != value)
                {
                    m_isAdmin = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("IsAdmin"));
                }
            }
        }

        /// <summary>
        /// Zero until a user signs in; the setter raises CurrentUserId only when the ID actually
        /// changes.
        /// </summary>
        public int CurrentUserId
        {
            get { return m_currentUserId; }
            set
            {
                if (m_currentUserId != value)
                {
                    m_currentUserId = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentUserId"));
                }
            }
        }

        public string CurrentUserName
        {
            get { return m_currentUserName; }
            set
            {
                if (m_currentUserName != value)
                {
                    m_currentUserName = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentUserName"));
                }
            }
        }

        public string CurrentUserPassword
        {
            get { return m_currentUserPassword; }
            set
            {
                if (m_currentUserPassword != value)
                {
                    m_currentUserPassword = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentUserPassword"));
                }
            }
        }

        /// <summary>
        /// The only property here that also saves its value outside this object, so it survives a
        /// restart in the current user's registry.
        /// </summary>
        public int DefaultBoxType
        {
            get { return m_defaultBoxType; }
            set
            {
                if (m_defaultBoxType != value)
                {
                    m_defaultBoxType = value;
                    // Registry.SetValue creates the key if it is missing and, given an int, stores
                    // it as a DWORD. If it throws, the field already holds the new value but no
                    // PropertyChanged is raised.
                    Registry.SetValue(
                        @"HKEY_CURRENT_USER\Software\GalvaRix\GarveDex\Settings",
                        "DefaultBoxType", m_defaultBoxType);
                    // Raised only after the registry write succeeds, so listeners are notified
                    // only when the value was saved.
                    PropertyChanged(this, new PropertyChangedEventArgs("DefaultBoxType"));
                }
            }
        }

        /// <summary>
        /// These auto-properties raise no events; bindings on them show only the value present when
        /// they first read it.
        /// </summary>
        public string CurrentGarvedexVersion { get; set; }

        public string DataBaseVersion { get; set; }

        public bool SuppressHiobError { get; set; }

        /// <summary>
        /// Get-only auto-property assigned once in the static constructor; it cannot be replaced
        /// afterwards.
        /// </summary>
        public static Definintions Instance { get; }
    }
}
