/*
 * Handles patient records: it loads, creates, updates, anonymizes and restores them. It mixes
 * Entity Framework contexts from an EntityFactory with hand-built T-SQL run through SqlExecuter.
 * Each instance method opens and disposes its own context, so entities returned from one call are
 * not tracked by the next, and every save happens inside the method that made the change. The
 * static query builders produce the SQL that GetFullPatients, GetPatient and GetShortPatientInfos
 * run. Their rows are mapped to FullPatientInfo or PatientShortInfo, then names and birthdates are
 * overlaid from the Hiobs database. Global state in Definintions.Instance (current user, current
 * patient, database names, practitioner and milk flags) decides what is filtered, masked and
 * written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Windows.Threading;
using Garvedex.Data;
using Garvedex.Environment.GarvedexObjects;
using Garvedex.Environment.Helper.EncryptionHelper;
using Garvedex.Global;

namespace Garvedex.Environment.Helper
{
    public class PatientHelper
    {
        /// <summary>
        /// Source of the entity contexts. Every instance method that uses it wraps the context in a
        /// using block, so no context lives past a single call.
        /// </summary>
        private readonly IEntityFactory m_entityFactory;
        /// <summary>
        /// Passphrase given to StringCipher by encryptString and decryptString. DeAnonymizePatients
        /// decrypts with whatever value is set here, so rows already written by PseudonymizePatient
        /// depend on it staying the same.
        /// </summary>
        private readonly string m_encryptionString = "ENCRYPTION_PASSPHRASE_PLACEHOLDER";

        /// <summary>
        /// The factory is built here, so each PatientHelper has its own factory rather than one
        /// passed in.
        /// </summary>
        public PatientHelper()
        {
            m_entityFactory = new EntityFactory();
        }

        #region BioRecord

        /// <summary>
        /// Returns the RecordID of the DataBioRecords row for a patient, creating that row on first
        /// use. If several rows share the PatientID, FirstOrDefault returns whichever comes first.
        /// </summary>
        public int GetRecordID(int patientID, string clinicID)
        {
            using (var entities = m_entityFactory.CreateEntities())
            {
                var biorecord = entities.DataBioRecords.Where(r => r.PatientID == patientID).FirstOrDefault();
                if (biorecord != null)
                {
                    return biorecord.RecordID;
                }
                // Create only builds the entity. It becomes part of the set when Add runs, and is
                // written by SaveChanges.
                biorecord = entities.DataBioRecords.Create();

                // ClinicPID is stored only when the row is created. A later call for the same
                // patient returns the existing row and ignores clinicID.
                biorecord.ClinicPID = clinicID;
                biorecord.PatientID = patientID;
                entities.DataBioRecords.Add(biorecord);
                entities.SaveChanges();

                // The row is read again after saving so the RecordID comes from the database. -1
                // is returned only if that second read still finds nothing.
                biorecord = entities.DataBioRecords.Where(r => r.PatientID == patientID).FirstOrDefault();
                if (biorecord != null)
                {
                    return biorecord.RecordID;
                }
            }

            return -1;
        }

        #endregion

        /// <summary>
        /// Reads the Center value from the Config.Setting table of the Hiobs database named by the
        /// current Hiobs connection string. Returns an empty string when there is no row or when
        /// any exception is logged.
        /// </summary>
        public string GetCenterIdFromHiobs()
        {
            try
            {
                var connection = new SqlConnection(Definintions.Instance.CurrentHiobsSqlConnection);
                var command = new SqlCommand();
                // connection.Database is the database named in the connection string, so the table
                // is qualified by that catalog even before the connection opens.
                command.CommandText = $"SELECT [Center] FROM [{connection.Database}].[Config].[Setting]";
                command.CommandType = CommandType.Text;
                command.Connection = connection;
                connection.Open();
                var result = string.Empty;
                // ExecuteScalar returns the first column of the first row; a NULL value comes back
                // as DBNull, whose ToString gives an empty string.
                var cmdresult = command.ExecuteScalar();
                if (cmdresult != null)
                {
                    result = cmdresult.ToString();
                }
                connection.Close();
                return result;
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Adds an in-use row that marks the patient as being edited by the current user, unless
        /// another user already holds one. It returns true whenever no exception occurs, whether or
        /// not a row was added. Callers learn about another user's lock from CheckWriteProtection.
        /// </summary>
        public bool SetWriteProtection(string currentPatientID)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    // The check ignores the current user's own rows, so calling this twice as the
                    // same user adds a second row for that user.
                    if (!CheckWriteProtection(currentPatientID))
                    {
                        var protection = entities.SystemPatientsInUse.Create();
                        if (protection != null)
                        {
                            protection.Date = DateTime.Now;
                            protection.OperatorID = Definintions.Instance.CurrentUserId.ToString();
                            // The stored PatientID is taken from
                            // Definintions.Instance.CurrentPatientID, and the operator is the
                            // current user ID as a string.
                            protection.PatientID = Definintions.Instance.CurrentPatientID;
                            entities.SystemPatientsInUse.Add(protection);
                            entities.SaveChanges();
                        }
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Returns true when some other user (an OperatorID different from the current user ID
        /// string) has an in-use row for this patient ID. On an exception it logs and returns
        /// false, the same answer as "not locked".
        /// </summary>
        public bool CheckWriteProtection(string currentPatientID)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var protection = entities.SystemPatientsInUse.Where(i => i.PatientID == currentPatientID && i.OperatorID != Definintions.Instance.CurrentUserId.ToString()).FirstOrDefault();
                    return protection != null;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Returns the username of whoever holds the first in-use row for the patient, without
        /// checking whether that is the current user. Returns null when there is no row, no
        /// matching user, or an exception.
        /// </summary>
        public string GetUserNameInWriteProtection(string currentPatientID)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var inUseList = entities.SystemPatientsInUse.Where(i => i.PatientID == currentPatientID).FirstOrDefault();
                    if (inUseList != null)
                    {
                        // OperatorID is stored as text, so the user is matched by comparing UserID
                        // in string form.
                        var user = entities.DataUsers.Where(u => u.UserID.ToString() == inUseList.OperatorID).FirstOrDefault();
                        if (user != null)
                        {
                            return user.Username;
                        }
                    }
                    return null;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return null;
            }
        }

        /// <summary>
        /// Deletes every in-use row whose OperatorID is the current user, across all patients.
        /// SaveChanges runs after each removal, so a failure part way leaves the earlier removals
        /// committed and returns false.
        /// </summary>
        public bool RemoveWriteProtection(string currentPatientID)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var list =
                        entities.SystemPatientsInUse.Where(i => i.OperatorID == Definintions.Instance.CurrentUserId.ToString()).ToList();
                    // ToList never returns null, so the loop simply does nothing when the user
                    // holds no rows.
                    if (list != null)
                    {
                        foreach (var patient in list)
                        {
                            entities.SystemPatientsInUse.Remove(patient);
                            entities.SaveChanges();
                        }
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Builds a new DataPatients entity without adding it to any set. Its DateBirth defaults to
        /// now and IsAddedViaGarvedex to 1. The context is disposed on return, so the object is
        /// saved later through SaveNewPatient or SaveImportedPatient, which copy its fields.
        /// </summary>
        public DataPatients AddPatient()
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var patient = entities.DataPatients.Create();
                    patient.DateBirth = DateTime.Now;
                    patient.IsAddedViaGarvedex = 1;
                    return patient;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return null;
            }
        }

        /// <summary>
        /// Builds an empty address entity without adding it. SaveAddress or SaveNewPatient writes
        /// it later.
        /// </summary>
        public DataAdresses AddAddress()
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var adress = entities.DataAdresses.Create();
                    return adress;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return null;
            }
        }

        /// <summary>
        /// Returns the address with the given ID, or null when none exists or the query fails.
        /// </summary>
        public DataAdresses LoadAddress(int addressID)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var adress = entities.DataAdresses.Where(a => a.AdressID == addressID).FirstOrDefault();
                    return adress;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return null;
            }
        }

        /// <summary>
        /// Looks up the identification row by ClinicPID and returns its StudyPID. It returns an
        /// empty string when no row matches, when the row's ClinicPID is null, or on an exception.
        /// </summary>
        public string LoadStudyPID(string clinicPID)
        {
            try
            {
                using (var entities = new EntityFactory().CreateEntities())
                {
                    var ident = entities.DataAdditionPatientIdenfications.Where(a => a.ClinicPID == clinicPID).FirstOrDefault();
                    // The null-conditional covers both a missing row and a row with a null
                    // ClinicPID.
                    if (ident?.ClinicPID != null)
                    {
                        return ident.StudyPID;
                    }
                    return string.Empty;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Maps the linked study IDs stored for a ClinicPID into AdditionalStudyID items for
        /// binding. In DataBioPatientLinkedStudyIDs the PatientID column holds the ClinicPID
        /// string, as SaveAdditionalStudyPatientIDs writes it.
        /// </summary>
        public ObservableCollection<AdditionalStudyID> LoadAdditionalStudyIDs(string clinicPID)
        {
            try
            {
                var result = new ObservableCollection<AdditionalStudyID>();
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var studyIds = entities.DataBioPatientLinkedStudyIDs.Where(p => p.PatientID == clinicPID).ToList();
                    foreach (var item in studyIds)
                    {
                        // StudyDeclarationID.Value throws when a row has no declaration ID. The
                        // catch then returns null instead of a partial collection.
                        result.Add(new AdditionalStudyID
                        {
                            PatientID = item.PatientID,
                            StudyDeclaration = item.StudyDeclaration,
                            StudyDeclarationID = item.StudyDeclarationID.Value,
                            StudyPID = item.StudyID
                        });
                    }
                    return result;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return null;
            }
        }

        /// <summary>
        /// Same lookup as LoadStudyPID but returns PublicID. An empty string means no row, a null
        /// ClinicPID, or a failure.
        /// </summary>
        public string LoadPublicID(string clinicPID)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var ident = entities.DataAdditionPatientIdenfications.Where(a => a.ClinicPID == clinicPID).FirstOrDefault();
                    if (ident?.ClinicPID != null)
                    {
                        return ident.PublicID;
                    }
                    return string.Empty;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Same lookup again, returning the IDFromHiobs that links this patient to a Hiobs patient
        /// through PatientExternalId.ExternalId.
        /// </summary>
        public string LoadHiobsID(string clinicPID)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var ident = entities.DataAdditionPatientIdenfications.Where(a => a.ClinicPID == clinicPID).FirstOrDefault();
                    if (ident?.ClinicPID != null)
                    {
                        return ident.IDFromHiobs;
                    }
                    return string.Empty;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Finds one patient by a field label given in English or German (compared
        /// case-insensitively). A surname label searches AdditionalInfo1, and a birth-date label
        /// searches DateBirth. Any other label, null included, treats value as a ClinicPID. First
        /// throws when nothing matches, and the catch turns that into null.
        /// </summary>
        public DataPatients LoadPatient(string field, string value)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    if (field?.ToLower() == "surname" || field?.ToLower() == "nachname")
                    {
                        return entities.DataPatients.Where(p => p.AdditionalInfo1 == value).First();
                    }
                    if (field?.ToLower() == "date of birth" || field?.ToLower() == "geburtstag")
                    {
                        // Expects "day.month.year" before the first space, e.g. "24.12.1980
                        // 00:00:00" splits to "24.12.1980", then day 24, month 12, year 1980. A
                        // value in any other shape throws and returns null.
                        var split = value.Split(' ');
                        var day = split[0].Split('.');
                        var year = Convert.ToInt32(day[2]);
                        var month = Convert.ToInt32(day[1]);
                        var dayValue = Convert.ToInt32(day[0]);
                        var birth = new DateTime(year, month, dayValue);
                        return entities.DataPatients.Where(p => p.DateBirth == birth).First();
                    }
                    // The open context is passed on so the ident and patient lookups share it.
                    return GetPatientByClinicId(value, entities);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return null;
            }
        }

        /// <summary>
        /// Returns all full patients for a practice name, then narrows them by filterString through
        /// LinqFilterHelper. feedback is 0 on success, is whatever ApplyFilterRules reports, or is
        /// 1 after an exception.
        /// </summary>
        public static List<FullPatientInfo> FindPatientsByPractice(string practiceName, string filterString, out int feedback)
        {
            var result = new List<FullPatientInfo>();
            feedback = 0;
            try
            {
                // Because result is assigned before filtering, an exception thrown by the filter
                // leaves the unfiltered list in result, returned with feedback 1.
                result = GetFullPatients(practiceName);
                if (!String.IsNullOrEmpty(filterString))
                    result = (LinqFilterHelper.ApplyFilterRules(result, filterString, typeof(FullPatientInfo), out feedback)).ToList();
            }
            catch (Exception e)
            {
                Logger.Log(e);
                feedback = 1;
            }
            return result;
        }

        /// <summary>
        /// Runs the full patient query for a practice, maps each row, then overlays Hiobs names and
        /// birthdates. The overlay has no catch of its own, so its exceptions reach the caller.
        /// </summary>
        public static List<FullPatientInfo> GetFullPatients(string practice)
        {
            var patients = SqlExecuter.SqlExec.ExecuteQuery(GetPatientsNoHiobsQuery(practice), true);
            var result = TransformFullPatientTableToList(patients);
            TransformHiobsPatient(result);
            return result;
        }

        #region Recipient
        /// <summary>
        /// Returns the patient's milk recipients whose IsOwnChild is 1, or an empty list after an
        /// exception.
        /// </summary>
        public List<DataMilkRecipient> GetRecipients(int patientId)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var recipients = new List<DataMilkRecipient>();
                    var result = new List<DataMilkRecipient>();
                    if (recipients.FirstOrDefault(x => x.RecipientID == "keine Ausgabe") == null)
                    {
                        var nullRecipient = new DataMilkRecipient();
                        nullRecipient.MilkRecipientID = -1;
                        nullRecipient.IsOwnChild = 0;
                        nullRecipient.RecipientID = "keine Ausgabe";
                    }
                    // Only rows for this patient with IsOwnChild == 1 reach the result. The copy
                    // loop below adds them in query order.
                    recipients = entities.DataMilkRecipient.Where(r => r.MilkPatientID == patientId && r.IsOwnChild == 1).ToList();
                    foreach (var recipient in recipients)
                    {
                        result.Add(recipient);
                    }
                    return result;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return new List<DataMilkRecipient>();
            }
        }

        /// <summary>
        /// Derives initials from a public ID using a regular expression stored in LookupMilkSetting
        /// under "Initials". Each match is replaced by its first capture group. For a pattern such
        /// as "^(\w{2}).*$", "AB1234" becomes "AB". It returns an empty string when the setting is
        /// missing, and also when the pattern or a null publicID throws.
        /// </summary>
        public string GetInitials(string publicID)
        {
            var result = string.Empty;
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var setting = entities.LookupMilkSetting.Where(x => x.Description == "Initials").FirstOrDefault();
                    if (setting != null)
                    {
                        var regex = new System.Text.RegularExpressions.Regex(setting.Value);
                        result = regex.Replace(publicID, "$1");
                    }
                    return result;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return result;
            }
        }

        /// <summary>
        /// Returns every milk recipient of the patient whose PatientIDRecipient, in string form, is
        /// not empty. An exception gives an empty list.
        /// </summary>
        public List<DataMilkRecipient> GetRecipientsAll(int patientId)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    return entities.DataMilkRecipient.Where(r => r.MilkPatientID == patientId && r.PatientIDRecipient.ToString() != String.Empty).ToList();
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return new List<DataMilkRecipient>();
            }
        }
        #endregion

        #region MilkBank
        /// <summary>
        /// Returns the patient's milk-bank row, null when none exists, or a new empty
        /// DataMilkBankPatient when the query throws.
        /// </summary>
        public DataMilkBankPatient GetPatientMilkData(int patientId)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    return entities.DataMilkBankPatient.FirstOrDefault(m => m.PatientID == patientId);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return new DataMilkBankPatient();
            }
        }
        #endregion

        /// <summary>
        /// Loads one full patient by ClinicPID, using the same query, mapping and Hiobs overlay as
        /// GetFullPatients. It returns null for a null or empty ID or when no row matches.
        /// </summary>
        public static FullPatientInfo GetPatient(string patientId)
        {
            if (string.IsNullOrEmpty(patientId))
                return null;
            // The empty practice argument leaves only the ClinicPID filter in the query's WHERE
            // clause.
            var patients = SqlExecuter.SqlExec.ExecuteQuery(GetPatientsNoHiobsQuery("", patientId), true);
            var result = TransformFullPatientTableToList(patients);
            TransformHiobsPatient(result);
            return result.FirstOrDefault();
        }

        /// <summary>
        /// Maps each DataTable row to a FullPatientInfo, keeping row order. An empty table gives an
        /// empty list.
        /// </summary>
        public static List<FullPatientInfo> TransformFullPatientTableToList(DataTable dt)
        {
            var result = new List<FullPatientInfo>();
            foreach (DataRow row in dt.Rows)
                result.Add(GetFullPatientFromRow(row));
            return result;
        }

        /// <summary>
        /// Fills a FullPatientInfo from a row of GetPatientsNoHiobsQuery. Hospital and address
        /// columns come from that query's loun.* and daad.* wildcards. Identifying fields are read
        /// only for practitioners.
        /// </summary>
        private static FullPatientInfo GetFullPatientFromRow(DataRow row)
        {
            var imported = row["IsAddedViaGarvedex"].ToString() == "2";
            var isPractitioner = Definintions.Instance.IsPractitioner;

            // Numeric columns go through GetNullIntFromString, so DBNull (ToString gives "")
            // becomes null. LastChangedDate falls back to the changedDate out value, which
            // TryParse leaves at DateTime.MinValue on failure. CreatorID falls back to 0.
            var patient = new FullPatientInfo
            {
                PatientID = row["PatientID"].ToString(),
                GarvedexID = GetNullIntFromString(row["GarvedexID"].ToString()),
                StudyPatientID = row["StudyPatientID"].ToString(),
                PublicID = row["PublicID"].ToString(),
                IDFromHiobs = row["IDFromHiobs"].ToString(),
                HospitalID = GetNullIntFromString(row["HospitalID"].ToString()),
                HospitalName = row["HospitalName"].ToString(),
                PhysicianNumber = row["PhysicianNumber"].ToString(),
                PhysicianResponsible = row["PhysicianResponsible"].ToString(),
                SampleAmount = GetNullIntFromString(row["SampleAmount"].ToString()),
                DINA4LabelsSend = GetNullIntFromString(row["DINA4LabelsSend"].ToString()),
                SendByOpertor = row["SendByOpertor"].ToString(),

                PracticeName = row["PracticeName"].ToString(),
                PracticeID = GetNullIntFromString(row["PracticeID"].ToString()),
                PracticeAddress = row["PracticeAddress"].ToString(),
                PracticePostalCode = row["PracticePostalCode"].ToString(),
                PracticeCountry = row["PracticeCountry"].ToString(),
                PracticeCity = row["PracticeCity"].ToString(),
                PracticeContactPerson = row["PracticeContactPerson"].ToString(),
                CreatorID = int.TryParse(row["CreatorID"].ToString(), out int createID) ? createID : 0,
                LastChangedDate = DateTime.TryParse(row["LastChangedDate"].ToString(), out DateTime changedDate) ? changedDate : changedDate,
                IsAddedViaGarvedex = GetNullIntFromString(row["IsAddedViaGarvedex"].ToString())
            };

            // For users who are not practitioners, names are masked as "n.a.", the birthdate is
            // set to 1900-01-01, and the comment is cleared. Address and gender columns are not
            // copied at all.
            if (!isPractitioner)
            {
                patient.AdditionalInfo1 = patient.AdditionalInfo2 = "n.a.";
                patient.Birthdate = new DateTime(1900, 1, 1);
                patient.Comment = string.Empty;

                return patient;
            }

            // Practitioners get the full personal and address data straight from the row. Empty
            // birthdates and IDs become null.
            patient.Comment = row["Comment"].ToString();
            patient.AdditionalInfo2 = row["AdditionalInfo2"].ToString();
            patient.AdditionalInfo1 = row["AdditionalInfo1"].ToString();
            patient.AdditionalInfo3 = row["AdditionalInfo3"].ToString();
            patient.Birthdate = GetNullDateFromString(row["Birthdate"].ToString());
            patient.AdressID = GetNullIntFromString(row["AdressID"].ToString());
            patient.City = row["City"].ToString();
            patient.CountryID = GetNullIntFromString(row["CountryID"].ToString());
            patient.NationStatusID = GetNullIntFromString(row["NationStatusID"].ToString());
            patient.FamilyStatusID = GetNullIntFromString(row["FamilyStatusID"].ToString());
            patient.ReligionID = GetNullIntFromString(row["ReligionID"].ToString());
            patient.BirthCountryID = GetNullIntFromString(row["BirthCountryID"].ToString());
            patient.GenderID = GetNullIntFromString(row["GenderID"].ToString());
            patient.GenderEnglish = row["GenderEnglish"].ToString();
            patient.GenderGerman = row["GenderGerman"].ToString();

            return patient;
        }

        /// <summary>
        /// Returns null for anything int.TryParse rejects, e.g. "" from a DBNull cell gives null
        /// and "12" gives 12.
        /// </summary>
        private static int? GetNullIntFromString(string s)
        {
            return int.TryParse(s, out int value) ? value : (int?)null;
        }

        /// <summary>
        /// Parses with the current culture and returns null when parsing fails, including the empty
        /// string from a DBNull cell.
        /// </summary>
        private static DateTime? GetNullDateFromString(string s)
        {
            return DateTime.TryParse(s, out DateTime value) ? value : (DateTime?)null;
        }

        /// <summary>
        /// Like GetNullDateFromString but gives DateTime.MinValue instead of null on failure.
        /// </summary>
        private static DateTime GetDateFromString(string s)
        {
            return DateTime.TryParse(s, out DateTime value) ? value : default(DateTime);
        }

        /// <summary>
        /// Converts a string to any value type through its TypeDescriptor converter. Any conversion
        /// exception becomes null.
        /// </summary>
        private static T? GetNullDataFromString<T>(string s) where T : struct

        {
            try
            {
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(s);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the short list of patients with own-lab sample counts, then overlays Hiobs names
        /// for practitioners.
        /// </summary>
        public static List<PatientShortInfo> GetShortPatientInfosOwnLab()
        {
            var result = GetShortPatients(GetShortPatientInfoOwnLabQuery());
            TransformHiobsPatient(result);
            return result;
        }

        /// <summary>
        /// Builds the short patient list, optionally filtered by practice name and patient ID, then
        /// overlays Hiobs names for practitioners.
        /// </summary>
        public static List<PatientShortInfo> GetShortPatientInfos(string practiceName = "", string patientId = "")
        {
            var result = GetShortPatients(GetPatientNoHiobsQuery(practiceName, patientId));
            TransformHiobsPatient(result);
            return result;
        }

        /// <summary>
        /// Replaces the names and birthdates of short-list patients that have an IDFromHiobs with
        /// the current Hiobs patient version. It does nothing when no patient has a Hiobs ID or the
        /// user is not a practitioner. Failures are logged and optionally shown once to the user
        /// instead of being rethrown.
        /// </summary>
        private static void TransformHiobsPatient(List<PatientShortInfo> patients)
        {
            // Both early returns come before any query, so the Hiobs database is contacted only
            // when at least one linked patient must be shown unmasked.
            var withHiobsAssigned = patients.Where(s => !string.IsNullOrEmpty(s.IDFromHiobs)).ToList();
            if (withHiobsAssigned.Count < 1)
                return;

            // Masked users keep the "n.a" placeholders set by GetShortPatientFromRow.
            if (!Definintions.Instance.IsPractitioner)
                return;

            try
            {
                var hiobsids = withHiobsAssigned.Select(s => s.IDFromHiobs).ToArray();
                var query = GetHiobsPatientsQuery(hiobsids);
                // All linked patients are fetched in one query filtered by an IN list of their
                // external IDs.
                var data = SqlExecuter.SqlExec.ExecuteQuery(query, false);

                foreach (DataRow row in data.Rows)
                {
                    var extid = row["ExternalId"].ToString();
                    // If several patients share an IDFromHiobs, only the first in the list is
                    // updated. Rows whose ExternalId matches nobody are skipped.
                    var patient = withHiobsAssigned.Where(p => p.IDFromHiobs == extid).FirstOrDefault();
                    if(patient != null)
                    {
                        // FirstName goes to AdditionalInfo1 and LastName to AdditionalInfo2, the
                        // same fields the local database fills.
                        patient.AdditionalInfo1 = row["FirstName"].ToString();
                        patient.AdditionalInfo2 = row["LastName"].ToString();
                        patient.Birthdate = GetNullDateFromString(row["Birthday"].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                // Once the user answers Yes, SuppressHiobError stays set and later failures are
                // only logged.
                if (!Definintions.Instance.SuppressHiobError)
                {
                    // The dialog is queued with BeginInvoke on the WPF dispatcher, so it runs on
                    // the UI thread and this method returns without waiting for the answer.
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        var dgr = MessageBox.Show(LanguageHelper.Translate("HiobsLoadPatientError"), LanguageHelper.Translate("Hint"),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                        if (dgr == DialogResult.Yes)
                        {
                            Definintions.Instance.SuppressHiobError = true;
                        }
                    }));
                }
            }
        }



        /// <summary>
        /// Same Hiobs overlay for full patient records, but without a catch. A Hiobs failure
        /// therefore reaches GetFullPatients and GetPatient, and FindPatientsByPractice turns it
        /// into feedback 1.
        /// </summary>
        private static void TransformHiobsPatient(List<FullPatientInfo> patients)
        {
            var withHiobsAssigned = patients.Where(s => !string.IsNullOrEmpty(s.IDFromHiobs)).ToList();
            if (withHiobsAssigned.Count < 1)
                return;

            if (!Definintions.Instance.IsPractitioner)
                return;

            // The patient list is non-empty here, so GetHiobsPatientsQuery always appends an
            // ExternalId filter.
            var hiobsids = withHiobsAssigned.Select(s => s.IDFromHiobs).ToArray();
            var query = GetHiobsPatientsQuery(hiobsids);
            var data = SqlExecuter.SqlExec.ExecuteQuery(query, false);

            foreach (DataRow row in data.Rows)
            {
                var extid = row["ExternalId"].ToString();
                var patient = withHiobsAssigned.Where(p => p.IDFromHiobs == extid).FirstOrDefault();
                if(patient != null)
                {
                    patient.AdditionalInfo1 = row["FirstName"].ToString();
                    patient.AdditionalInfo2 = row["LastName"].ToString();
                    patient.Birthdate = GetNullDateFromString(row["Birthday"].ToString());
                }
            }
        }




        /// <summary>
        /// Runs the given query against the local database and maps the rows without any Hiobs
        /// step.
        /// </summary>
        public static List<PatientShortInfo> GetShortPatients(string query)
        {
            var patients = SqlExecuter.SqlExec.ExecuteQuery(query, true);
            return TransformShortPatientTableToList(patients);
        }

        /// <summary>
        /// One PatientShortInfo per row in table order. An empty table gives an empty list.
        /// </summary>
        public static List<PatientShortInfo> TransformShortPatientTableToList(DataTable dt)
        {
            var result = new List<PatientShortInfo>();
            foreach (DataRow row in dt.Rows)
            {
                result.Add(GetShortPatientFromRow(row));
            }
            return result;
        }

        /// <summary>
        /// Maps a row of the short patient queries. Patients without samples have a NULL
        /// SampleAmount, which becomes 0 through GetValueOrDefault.
        /// </summary>
        private static PatientShortInfo GetShortPatientFromRow(DataRow row)
        {
            var patient = new PatientShortInfo
            {
                PatientId = row["PatientID"].ToString(),
                PublicID = row["PublicID"].ToString(),
                StudyPatientID = row["StudyPatientID"].ToString(),
                IDFromHiobs = row["IDFromHiobs"].ToString(),
                SampleAmount = GetNullIntFromString(row["SampleAmount"].ToString()).GetValueOrDefault(),
                PracticeName = row["PracticeName"].ToString(),
                IsAddedViaGarvedex = GetNullIntFromString(row["IsAddedViaGarvedex"].ToString())
            };
            // Users who are not practitioners get "n.a" names and a 1900-01-01 birthdate in place
            // of the real values.
            if (!Definintions.Instance.IsPractitioner)
            {
                patient.AdditionalInfo1 = patient.AdditionalInfo2 = "n.a";
                patient.Birthdate = new DateTime(1900, 1, 1);
                return patient;
            }
            patient.AdditionalInfo2 = row["AdditionalInfo2"].ToString();
            patient.AdditionalInfo1 = row["AdditionalInfo1"].ToString();
            patient.Birthdate = GetNullDateFromString(row["Birthdate"].ToString());
            return patient;
        }

        /// <summary>
        /// Runs GetPatientsWithStudies on the context and copies its result into a list before the
        /// context is disposed. Returns null on failure.
        /// </summary>
        public List<PatientsWithStudies> GetPatientsWithStudies()
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var data = entities.GetPatientsWithStudies();
                    return data.ToList();
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return null;
            }
        }

        /// <summary>
        /// Returns the ClinicPID for a StudyPID, or an empty string when none matches. There is no
        /// catch, so database errors reach the caller.
        /// </summary>
        public string GetPatientByStudyId(string value)
        {
            using (var entities = m_entityFactory.CreateEntities())
            {
                var ident = entities.DataAdditionPatientIdenfications.Where(x => x.StudyPID == value).FirstOrDefault();
                return ident?.ClinicPID ?? string.Empty;
            }
        }

        /// <summary>
        /// Returns the ClinicPID of the identification row for an internal PatientID. It runs
        /// inside Handling.HandleException with string.Empty given as the second argument.
        /// </summary>
        public string GetHospitalID(int patientId)
        {
            return Handling.HandleException(() =>
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var result = entities.DataAdditionPatientIdenfications.Where(a => a.PatientID == patientId).FirstOrDefault();
                    // When no row exists, result is null and reading ClinicPID throws inside the
                    // handled lambda.
                    return result.ClinicPID;
                }
            }, string.Empty);
        }

        #region Save/Remove Operations

        /// <summary>
        /// Stamps the address with the current time and user and inserts it as a new row. It
        /// returns true whenever SaveChanges does not throw, whatever row count it reports.
        /// </summary>
        public bool SaveAddress(DataAdresses address)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    address.LastChanged = DateTime.Now;
                    address.OperatorID = Definintions.Instance.CurrentUserId;
                    entities.DataAdresses.Add(address);
                    var result = entities.SaveChanges();
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Returns the patient's milk-bank row or null. Unlike GetPatientMilkData there is no
        /// catch.
        /// </summary>
        public DataMilkBankPatient LoadMilkData(int patientID)
        {
            using (var entities = m_entityFactory.CreateEntities())
            {
                return entities.DataMilkBankPatient.FirstOrDefault(m => m.PatientID == patientID);
            }
        }

        /// <summary>
        /// Returns all milk recipients of the patient, whatever their IsOwnChild value. Errors are
        /// not caught.
        /// </summary>
        public List<DataMilkRecipient> LoadMilkRecipients(int patientID)
        {
            using (var entities = m_entityFactory.CreateEntities())
            {
                var result = entities.DataMilkRecipient.Where(m => m.MilkPatientID == patientID).ToList();
                return result;
            }
        }

        /// <summary>
        /// Inserts a new patient with its address, identification row, linked study IDs and, in
        /// milk mode, milk data and recipients. It returns 0 on success, 2 when the ClinicPID
        /// already exists, and 1 after any exception. Each SaveChanges commits on its own, so a
        /// failure at a later step leaves the rows already written in place.
        /// </summary>
        public int SaveNewPatient(DataPatients patient, DataAdresses adress, string patientClinicID, string studyId, string publicID,
            string iDFromHiobs, List<AdditionalStudyID> additionalStudyIDs, DataMilkBankPatient dataMilk, List<DataMilkRecipient> recipients)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    // The duplicate check is on ClinicPID. If a ClinicPID already has an
                    // identification row, nothing is written.
                    var checkIDent = entities.DataAdditionPatientIdenfications.Where(a => a.ClinicPID == patientClinicID).FirstOrDefault();
                    if (checkIDent != null)
                    {
                        Logger.Log("PatientID " + patientClinicID + " already exists in db");
                        return 2;
                    }
                    // These starting values are replaced below by the keys read back from the
                    // saved address and patient.
                    int newAdressID = 1;
                    if (entities.DataAdresses != null && entities.DataAdresses.Count() != 0)
                    {
                        newAdressID = entities.DataAdresses.Max(a => a.AdressID) + 1;
                    }
                    int newPatientID = 1;
                    if (entities.DataPatients != null && entities.DataPatients.Count() != 0)
                    {
                        newPatientID = entities.DataPatients.Max(d => d.PatientID) + 1;
                    }
                    // Only the coded address fields and City are copied from the argument.
                    // LastChanged and OperatorID come from the clock and the current user.
                    var newAdress = entities.DataAdresses.Create();
                    newAdress.BirthCountryID = adress.BirthCountryID;
                    newAdress.City = adress.City;
                    newAdress.CountryID = adress.CountryID;
                    newAdress.FamilyStatusID = adress.FamilyStatusID;
                    newAdress.LastChanged = DateTime.Now;
                    newAdress.NationStatusID = adress.NationStatusID;
                    newAdress.OperatorID = Definintions.Instance.CurrentUserId;
                    newAdress.ReligionID = adress.ReligionID;
                    entities.DataAdresses.Add(newAdress);
                    entities.SaveChanges();
                    // After SaveChanges the new entity carries its database key, and that key
                    // links the patient to the address.
                    newAdressID = newAdress.AdressID;


                    // Looks up the cached center whose name is "local", ignoring case. Without
                    // one, HospitalID stays unset on both the patient and the ident row.
                    var hospital = GarvedexRepository.Instance.Centers.Where(h => h.HospitalName.ToLower().Equals("local")).FirstOrDefault();

                    var newPatient = entities.DataPatients.Create();
                    newPatient.AdressID = newAdressID;
                    newPatient.AdditionalInfo3 = patient.AdditionalInfo3;
                    newPatient.CreatorID = Definintions.Instance.CurrentUserId;
                    newPatient.DateBirth = patient.DateBirth;
                    newPatient.GenderID = patient.GenderID;
                    if (hospital != null)
                    {
                        newPatient.HospitalID = hospital.HospitalID;
                    }
                    newPatient.PracticeID = patient.PracticeID;
                    newPatient.IsAddedViaGarvedex = patient.IsAddedViaGarvedex;
                    newPatient.LastChangedDate = DateTime.Now;
                    newPatient.AdditionalInfo2 = patient.AdditionalInfo2;
                    newPatient.OperatorID = Definintions.Instance.CurrentUserId;
                    newPatient.AdditionalInfo1 = patient.AdditionalInfo1;
                    newPatient.Comment = patient.Comment;
                    entities.DataPatients.Add(newPatient);
                    entities.SaveChanges();
                    // The generated PatientID links the identification row, the milk data and the
                    // recipients written after this point.
                    newPatientID = newPatient.PatientID;

                    var newIdent = entities.DataAdditionPatientIdenfications.Create();
                    newIdent.ClinicPID = patientClinicID;
                    newIdent.PatientID = newPatientID;
                    newIdent.StudyPID = studyId;
                    newIdent.PublicID = publicID;
                    newIdent.IDFromHiobs = iDFromHiobs;
                    if (hospital != null)
                    {
                        newIdent.HospitalID = hospital.HospitalID;
                    }
                    entities.DataAdditionPatientIdenfications.Add(newIdent);
                    entities.SaveChanges();

                    // Runs in its own context after the ident row is saved, keyed by ClinicPID.
                    // Its result is not checked.
                    SaveAdditionalStudyPatientIDs(additionalStudyIDs, patientClinicID, true);

                    // In milk mode dataMilk and recipients must be non-null. A null throws here
                    // after the patient rows are saved, and the method returns 1.
                    if (Definintions.Instance.IsMilk)
                    {
                        var newMilkData =
                            entities.DataMilkBankPatient.Create();
                        newMilkData.HasAnamnesis = dataMilk.HasAnamnesis;
                        newMilkData.HasConsent = dataMilk.HasConsent;
                        newMilkData.HasSerology = dataMilk.HasSerology;
                        newMilkData.IsCMVpositiv = dataMilk.IsCMVpositiv;
                        newMilkData.IsDonor = dataMilk.IsDonor;
                        // ApprovalBy is set to the current user's name only when IsDonor is 1.
                        if (newMilkData.IsDonor == 1)
                            newMilkData.ApprovalBy = Definintions.Instance.CurrentUserName;
                        newMilkData.PatientID = newPatientID;
                        newMilkData.ReleasesBy = dataMilk.ReleasesBy;
                        entities.DataMilkBankPatient.Add(newMilkData);

                        foreach (var recipient in recipients)
                        {
                            // Recipients whose IsOwnChild has no value are skipped. Only those
                            // with a value are stored.
                            if (recipient.IsOwnChild.HasValue)
                            {
                                var newRecipient = entities.DataMilkRecipient.Create();
                                newRecipient.Birthday = recipient.Birthday;
                                newRecipient.MilkPatientID = newPatientID;
                                newRecipient.PatientIDRecipient = recipient.PatientIDRecipient;
                                newRecipient.RecipientID = recipient.RecipientID;
                                newRecipient.IsOwnChild = recipient.IsOwnChild;
                                entities.DataMilkRecipient.Add(newRecipient);
                            }
                        }
                        // Milk data and all accepted recipients are committed together in this
                        // single save.
                        entities.SaveChanges();
                    }
                    return 0;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return 1;
            }
        }

        /// <summary>
        /// Same insert sequence as SaveNewPatient without the Hiobs ID and milk data. ImportedID is
        /// written on both the patient and the ident row. Return codes are 0 for success, 2 for an
        /// existing ClinicPID and 1 for an exception.
        /// </summary>
        public int SaveImportedPatient(DataPatients patient, DataAdresses adress, string patientClinicID, string studyId, string publicID, List<AdditionalStudyID> additionalStudyIDs, int importedID)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var checkIDent = entities.DataAdditionPatientIdenfications.Where(a => a.ClinicPID == patientClinicID).FirstOrDefault();
                    if (checkIDent != null)
                    {
                        Logger.Log($"PatientID {patientClinicID} already exists in db");
                        return 2;
                    }

                    var newAdressID = 1;
                    if (entities.DataAdresses != null && entities.DataAdresses.Count() != 0)
                    {
                        newAdressID = entities.DataAdresses.Max(a => a.AdressID) + 1;
                    }
                    var newPatientID = 1;
                    if (entities.DataPatients != null && entities.DataPatients.Count() != 0)
                    {
                        newPatientID = entities.DataPatients.Max(d => d.PatientID) + 1;
                    }

                    #region save new data
                    var newAdress = entities.DataAdresses.Create();
                    newAdress.BirthCountryID = adress.BirthCountryID;
                    newAdress.City = adress.City;
                    newAdress.CountryID = adress.CountryID;
                    newAdress.FamilyStatusID = adress.FamilyStatusID;
                    newAdress.LastChanged = DateTime.Now;
                    newAdress.NationStatusID = adress.NationStatusID;
                    newAdress.OperatorID = Definintions.Instance.CurrentUserId;
                    newAdress.ReligionID = adress.ReligionID;
                    entities.DataAdresses.Add(newAdress);
                    entities.SaveChanges();
                    newAdressID = newAdress.AdressID;
                    var hospital = GarvedexRepository.Instance.Centers.Where(h => h.HospitalName.ToLower().Equals("local")).FirstOrDefault();
                    var newPatient = entities.DataPatients.Create();
                    newPatient.AdressID = newAdressID;
                    newPatient.AdditionalInfo3 = patient.AdditionalInfo3;
                    newPatient.CreatorID = Definintions.Instance.CurrentUserId;
                    newPatient.DateBirth = patient.DateBirth;
                    newPatient.GenderID = patient.GenderID;
                    if (hospital != null)
                    {
                        newPatient.HospitalID = hospital.HospitalID;
                    }
                    newPatient.PracticeID = patient.PracticeID;
                    newPatient.IsAddedViaGarvedex = patient.IsAddedViaGarvedex;
                    newPatient.LastChangedDate = DateTime.Now;
                    newPatient.AdditionalInfo2 = patient.AdditionalInfo2;
                    newPatient.OperatorID = Definintions.Instance.CurrentUserId;
                    newPatient.AdditionalInfo1 = patient.AdditionalInfo1;
                    newPatient.Comment = patient.Comment;
                    // ImportedID keeps the imported patient's source ID on the patient row and on
                    // the ident row below.
                    newPatient.ImportedID = importedID;
                    entities.DataPatients.Add(newPatient);
                    entities.SaveChanges();
                    newPatientID = newPatient.PatientID;

                    var newIdent = entities.DataAdditionPatientIdenfications.Create();
                    newIdent.ImportedID = importedID;
                    newIdent.ClinicPID = patientClinicID;
                    newIdent.PatientID = newPatientID;
                    newIdent.StudyPID = studyId;
                    newIdent.PublicID = publicID;
                    if (hospital != null)
                    {
                        newIdent.HospitalID = hospital.HospitalID;
                    }
                    entities.DataAdditionPatientIdenfications.Add(newIdent);
                    entities.SaveChanges();

                    SaveAdditionalStudyPatientIDs(additionalStudyIDs, patientClinicID, true);
                    #endregion
                    return 0;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return 1;
            }
        }

        /// <summary>
        /// Writes edited patient, identification, address, linked study and milk data back to
        /// existing rows. It returns true on success, or false after logging any exception, such as
        /// a missing patient or identification row. Earlier saves in the method stay committed when
        /// a later step fails.
        /// </summary>
        public bool UpdatePatient(DataPatients patient, DataAdresses adress, string studyId, string publicID,
            string iDFromHiobs, List<AdditionalStudyID> additionalStudyIDs, DataMilkBankPatient dataMilk, List<DataMilkRecipient> recipients)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    // A missing patient leaves selPatient null, and the first assignment to it
                    // throws.
                    var selPatient = entities.DataPatients.Where(p => p.PatientID == patient.PatientID).FirstOrDefault();
                    // Personal fields change only for practitioners and only for patients whose
                    // IsAddedViaGarvedex is not 2. In the other cases those fields stay as stored.
                    if (Definintions.Instance.IsPractitioner && patient.IsAddedViaGarvedex != 2)
                    {
                        if (patient.AdditionalInfo3 != null)
                            selPatient.AdditionalInfo3 = patient.AdditionalInfo3;
                        selPatient.DateBirth = patient.DateBirth;
                        selPatient.GenderID = patient.GenderID;
                        selPatient.HospitalID = patient.HospitalID;
                        selPatient.AdditionalInfo2 = patient.AdditionalInfo2;
                        selPatient.AdditionalInfo1 = patient.AdditionalInfo1;
                        selPatient.Comment = patient.Comment;
                    }
                    // Creator, practice, origin flag and change stamps are written for every
                    // caller.
                    selPatient.CreatorID = patient.CreatorID;
                    selPatient.PracticeID = patient.PracticeID;
                    selPatient.IsAddedViaGarvedex = patient.IsAddedViaGarvedex;
                    selPatient.LastChangedDate = DateTime.Now;
                    selPatient.OperatorID = Definintions.Instance.CurrentUserId;
                    entities.SaveChanges();

                    // The identification row is found by internal PatientID. StudyPID, PublicID
                    // and IDFromHiobs are overwritten even with null or empty values.
                    var selIdent = entities.DataAdditionPatientIdenfications.Where(a => a.PatientID == patient.PatientID).FirstOrDefault();
                    selIdent.StudyPID = studyId;
                    selIdent.PublicID = publicID;
                    selIdent.IDFromHiobs = iDFromHiobs;
                    entities.SaveChanges();

                    // The address is rewritten under the same condition as the personal fields,
                    // using the AdressID carried on the passed patient.
                    if (Definintions.Instance.IsPractitioner && patient.IsAddedViaGarvedex != 2)
                    {
                        var selAdress = entities.DataAdresses.Where(a => a.AdressID == patient.AdressID).FirstOrDefault();
                        selAdress.BirthCountryID = adress.BirthCountryID;
                        selAdress.City = adress.City;
                        selAdress.CountryID = adress.CountryID;
                        selAdress.FamilyStatusID = adress.FamilyStatusID;
                        selAdress.LastChanged = DateTime.Now;
                        selAdress.OperatorID = Definintions.Instance.CurrentUserId;
                        selAdress.ReligionID = adress.ReligionID;
                        selAdress.NationStatusID = adress.NationStatusID;
                        entities.SaveChanges();
                    }
                    // Linked study IDs are keyed by the ClinicPID read from the stored ident row,
                    // not by any argument.
                    SaveAdditionalStudyPatientIDs(additionalStudyIDs, selIdent.ClinicPID, false);

                    if (Definintions.Instance.IsMilk)
                    {
                        var selMilkData =
                            entities.DataMilkBankPatient.Where(x => x.PatientID == patient.PatientID)
                                .FirstOrDefault();
                        // A patient without a milk-bank row gets one created and added here, so
                        // the update also works for patients entering the milk bank.
                        if (selMilkData == null)
                        {
                            selMilkData = entities.DataMilkBankPatient.Create();
                            entities.DataMilkBankPatient.Add(selMilkData);
                        }
                        selMilkData.IsDonor = dataMilk.IsDonor;
                        // As in SaveNewPatient, ApprovalBy is set to the current user's name only
                        // when IsDonor is 1.
                        if (selMilkData.IsDonor == 1)
                            selMilkData.ApprovalBy = Definintions.Instance.CurrentUserName;
                        selMilkData.HasAnamnesis = dataMilk.HasAnamnesis;
                        selMilkData.HasConsent = dataMilk.HasConsent;
                        selMilkData.HasSerology = dataMilk.HasSerology;
                        selMilkData.IsCMVpositiv = dataMilk.IsCMVpositiv;
                        selMilkData.PatientID = patient.PatientID;
                        selMilkData.ReleasesBy = dataMilk.ReleasesBy;
                        entities.SaveChanges();

                        // Existing recipient rows are reused by position. The nth incoming
                        // recipient that has an IsOwnChild value overwrites the nth stored row.
                        var selRecipients =
                            entities.DataMilkRecipient.Where(x => x.MilkPatientID == patient.PatientID).ToList();
                        var counter = 0;
                        foreach (var newRecipient in recipients)
                        {
                            if (newRecipient.IsOwnChild.HasValue)
                            {
                                // When the stored rows run out (counter >= Count), a new row is
                                // saved and the list is read again so index counter exists. For
                                // example, with 1 stored row and 3 incoming, two rows are created,
                                // one at a time.
                                if (counter > selRecipients.Count - 1)
                                {
                                    var recipient = entities.DataMilkRecipient.Create();
                                    recipient.MilkPatientID = patient.PatientID;
                                    entities.DataMilkRecipient.Add(recipient);
                                    entities.SaveChanges();

                                    selRecipients =
                                        entities.DataMilkRecipient.Where(x => x.MilkPatientID == patient.PatientID).ToList();
                                }
                                selRecipients[counter].Birthday = newRecipient.Birthday;
                                selRecipients[counter].MilkPatientID = patient.PatientID;
                                selRecipients[counter].PatientIDRecipient = newRecipient.PatientIDRecipient;
                                selRecipients[counter].RecipientID = newRecipient.RecipientID;
                                selRecipients[counter].IsOwnChild = newRecipient.IsOwnChild;
                                entities.SaveChanges();
                                counter++;
                            }
                        }
                        // Leftover stored rows are deleted. For example, with 3 stored rows and 1
                        // incoming recipient, counter ends at 1 and rows 1 and 2 are removed.
                        for (var surplus = counter; surplus < selRecipients.Count; surplus++)
                            entities.DataMilkRecipient.Remove(selRecipients[surplus]);
                        entities.SaveChanges();
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Inserts or updates one linked study ID per study declaration for a ClinicPID. A null or
        /// empty list, or an empty ClinicPID, returns true without touching the database.
        /// Exceptions are not caught here, and newPatient is not read.
        /// </summary>
        public bool SaveAdditionalStudyPatientIDs(List<AdditionalStudyID> additionalStudyIDs, string patientClinicID, bool newPatient)
        {
            if (additionalStudyIDs == null || additionalStudyIDs.Count < 1 || string.IsNullOrEmpty(patientClinicID))
                return true;
            using (var entities = m_entityFactory.CreateEntities())
            {
                foreach (var additionalStudyId in additionalStudyIDs)
                {
                    // StudyDeclaration is the key within one ClinicPID. When two items in the list
                    // share a declaration, the first inserts and the second updates that row.
                    var checkAdditionalStudyID = entities.DataBioPatientLinkedStudyIDs.Where(i => i.PatientID == patientClinicID && i.StudyDeclaration == additionalStudyId.StudyDeclaration).FirstOrDefault();
                    if (checkAdditionalStudyID == null)
                    {
                        var newIdent = entities.DataBioPatientLinkedStudyIDs.Create();
                        newIdent.PatientID = patientClinicID;
                        newIdent.StudyDeclaration = additionalStudyId.StudyDeclaration;
                        newIdent.StudyDeclarationID = additionalStudyId.StudyDeclarationID;
                        newIdent.StudyID = additionalStudyId.StudyPID;
                        entities.DataBioPatientLinkedStudyIDs.Add(newIdent);
                        entities.SaveChanges();
                    }
                    // An existing row is saved only when its StudyID differs, so unchanged entries
                    // cause no write.
                    if (checkAdditionalStudyID != null && checkAdditionalStudyID.StudyID != additionalStudyId.StudyPID)
                    {
                        checkAdditionalStudyID.StudyID = additionalStudyId.StudyPID;
                        entities.SaveChanges();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Delegates deletion to RemovePatient on the context with the current user ID and returns
        /// its result. An exception gives 1.
        /// </summary>
        public int DeletePatient(int patientId, string clinicPid)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    return entities.RemovePatient(patientId, clinicPid, Definintions.Instance.CurrentUserId);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return 1;
            }
        }

        /// <summary>
        /// Masks names and comment as "n.a" or empty and clears the birthdate on the given objects
        /// themselves. The returned list holds the same instances, so the input list is masked too.
        /// </summary>
        public static List<FullPatientInfo> AnonymizePatientList(List<FullPatientInfo> patients)
        {
            var result = new List<FullPatientInfo>();
            foreach (var patient in patients)
            {
                patient.AdditionalInfo1 = patient.AdditionalInfo2 = patient.AdditionalInfo3 = "n.a";
                if (patient.Birthdate != null)
                    patient.Birthdate = null;
                patient.Comment = string.Empty;
                result.Add(patient);
            }
            return result;
        }

        /// <summary>
        /// Clears the identifying data of each patient in the list, first storing it through
        /// PseudonymizePatient. It returns -1 on success, 4 when an entry has no PatientID, and 1
        /// after an exception. errorPatientID names the patient being processed when the method
        /// stopped.
        /// </summary>
        public int AnonymizePatients(List<PatientsWithStudies> patients, bool isPseudonymize, out int errorPatientID)
        {
            errorPatientID = -1;
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    foreach (var patient in patients)
                    {
                        // Entries before a null PatientID have already been processed and saved
                        // when 4 is returned.
                        if (patient.PatientID == null)
                        {
                            errorPatientID = -1;
                            return 4;
                        }
                        // Set before any work on the patient, so after an exception it identifies
                        // the patient that failed.
                        errorPatientID = (int)patient.PatientID;
                        // The pseudonym row is saved in a separate context before the live rows
                        // are cleared. If clearing fails afterwards, the pseudonym row remains.
                        PseudonymizePatient(patient, isPseudonymize);
                        // A patient without a matching address leaves adress null, and the next
                        // line throws, ending the batch with 1.
                        var adress = entities.DataAdresses.Where(a => a.AdressID == patient.AdressID).FirstOrDefault();
                        adress.BirthCountryID = null;
                        adress.CountryID = null;
                        adress.FamilyStatusID = null;
                        adress.NationStatusID = null;
                        adress.ReligionID = null;
                        adress.City = string.Empty;
                        adress.LastChanged = DateTime.Now;
                        adress.OperatorID = Definintions.Instance.CurrentUserId;
                        entities.SaveChanges();

                        // The patient keeps its row and ID but loses its address link, gender,
                        // hospital, practice, names and comment. The birthdate becomes 1900-01-01.
                        var set = entities.DataPatients.Where(d => d.PatientID == patient.PatientID).FirstOrDefault();
                        set.AdressID = null;
                        set.GenderID = null;
                        set.HospitalID = null;
                        set.PracticeID = null;
                        set.AdditionalInfo2 = set.AdditionalInfo1 = set.Comment = set.AdditionalInfo3 = string.Empty;
                        set.DateBirth = new DateTime(1900, 1, 1);
                        set.OperatorID = Definintions.Instance.CurrentUserId;
                        // IsAnonym marks both modes. IsAnonymized is set only for full
                        // anonymization, where PseudonymizePatient stored no data to restore.
                        set.IsAnonym = 1;
                        if (!isPseudonymize)
                            set.IsAnonymized = 1;
                        set.LastChangedDate = DateTime.Now;
                        entities.SaveChanges();
                    }
                    return -1;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return 1;
            }
        }

        /// <summary>
        /// Writes one DataPatientsAnonym row per patient in its own context. With encryptData true,
        /// it stores external IDs in plain text and personal fields encrypted. With false, only
        /// ClinicPID, the internal ID and the creation stamp are kept.
        /// </summary>
        private void PseudonymizePatient(PatientsWithStudies p, bool encryptData)
        {
            using (var entities = m_entityFactory.CreateEntities())
            {
                var item = entities.DataPatientsAnonym.Create();
                item.ClinicPID = p.ClinicPID;
                if (encryptData)
                {
                    item.ClinicAlternativePID = p.ClinicAlternativePID;
                    item.CoCoNutID = p.CoCoNutPatientID;
                    item.HiobsGUID = p.HiobsGUID;
                    item.HiobsID = p.IDFromHiobs;
                    item.PublicID = p.PublicID;
                    // Nullable IDs that are null give "" from ToString and are stored as encrypted
                    // empty text. DeAnonymizePatients reads that back as "no value". DateBirth is
                    // formatted with the current culture, and DateTime.Parse reads it back later.
                    item.BirthCountryID = encryptString(p.BirthCountryID.ToString());
                    item.Birthname = encryptString(p.AdditionalInfo3);
                    item.City = encryptString(p.City);
                    item.Comment = encryptString(p.Comment);
                    item.CountryID = encryptString(p.CountryID.ToString());
                    item.DateBirth = encryptString(p.DateBirth.ToString());
                    item.DINA4LabelsSend = encryptString(p.DINA4LabelsSend.ToString());
                    item.FamilyStatusID = encryptString(p.FamilyStatusID.ToString());
                    item.GenderID = encryptString(p.GenderID.ToString());
                    item.HospitalID = encryptString(p.HospitalID.ToString());
                    item.Name = encryptString(p.AdditionalInfo2);
                    item.NationStatusID = encryptString(p.NationStatusID.ToString());
                    item.PracticeID = encryptString(p.PracticeID.ToString());
                    item.ReligionID = encryptString(p.ReligionID.ToString());
                    item.Surname = encryptString(p.AdditionalInfo1);
                }
                // The cast relies on AnonymizePatients having rejected entries with a null
                // PatientID.
                item.GarvedexID = (int)p.PatientID;
                item.CreatedBy = Definintions.Instance.CurrentUserId;
                item.CreatedOn = DateTime.Now;
                entities.DataPatientsAnonym.Add(item);
                entities.SaveChanges();
            }
        }

        /// <summary>
        /// Null input is turned into an empty string before encryption, so every encrypted column
        /// holds a value.
        /// </summary>
        private string encryptString(string s)
        {
            return StringCipher.Encrypt(s ?? string.Empty, m_encryptionString);
        }

        /// <summary>
        /// Restores pseudonymized patients from their encrypted rows, then deletes those rows. It
        /// returns 0 on success or 1 after an exception. errorPatientID holds the GarvedexID being
        /// processed, and patients before it are already restored and committed.
        /// </summary>
        public int DeAnonymizePatients(List<DataPatientsAnonym> patients, out int errorPatientID)
        {
            errorPatientID = 0;
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    foreach (var patient in patients)
                    {
                        errorPatientID = patient.GarvedexID;
                        // A new address row is created because anonymization removed the patient's
                        // link to the old one.
                        var adress = entities.DataAdresses.Create();

                        // Fields that decrypt to an empty string are left unset (null). Any other
                        // text must parse as an integer, or the batch stops with 1.
                        var strBirthCount = decryptString(patient.BirthCountryID);
                        if (strBirthCount != string.Empty) adress.BirthCountryID = int.Parse(strBirthCount);
                        var strCountryID = decryptString(patient.CountryID);
                        if (strCountryID != string.Empty) adress.CountryID = int.Parse(strCountryID);
                        var strFamilyStatusID = decryptString(patient.FamilyStatusID);
                        if (strFamilyStatusID != string.Empty) adress.FamilyStatusID = int.Parse(strFamilyStatusID);
                        var strNationStatusID = decryptString(patient.NationStatusID);
                        if (strNationStatusID != string.Empty) adress.NationStatusID = int.Parse(strNationStatusID);
                        var strReligionID = decryptString(patient.ReligionID);
                        if (strReligionID != string.Empty) adress.ReligionID = int.Parse(strReligionID);
                        adress.City = decryptString(patient.City);
                        adress.LastChanged = DateTime.Now;
                        adress.OperatorID = Definintions.Instance.CurrentUserId;
                        entities.DataAdresses.Add(adress);
                        entities.SaveChanges();
                        // The live patient is matched by GarvedexID, the internal PatientID stored
                        // during pseudonymization.
                        var pat = entities.DataPatients.Where(p => p.PatientID == patient.GarvedexID).FirstOrDefault();
                        var strGenderID = decryptString(patient.GenderID);
                        if (strGenderID != string.Empty) pat.GenderID = int.Parse(strGenderID);
                        var strHospitalID = decryptString(patient.HospitalID);
                        if (strHospitalID != string.Empty) pat.HospitalID = int.Parse(strHospitalID);
                        var strInsuranceID = decryptString(patient.InsuranceID);
                        var strPracticeID = decryptString(patient.PracticeID);
                        if (strPracticeID != string.Empty) pat.PracticeID = int.Parse(strPracticeID);
                        // Rows written without encryption have null fields, which decryptString
                        // turns into empty strings. For those patients the names and comment come
                        // back empty.
                        pat.AdditionalInfo3 = decryptString(patient.Birthname);
                        pat.Comment = decryptString(patient.Comment);
                        pat.AdditionalInfo2 = decryptString(patient.Name);
                        pat.AdditionalInfo1 = decryptString(patient.Surname);
                        var strBDay = decryptString(patient.DateBirth);
                        // An empty birthdate keeps the 1900-01-01 value set during anonymization.
                        if (strBDay != string.Empty) pat.DateBirth = DateTime.Parse(strBDay);
                        pat.AdressID = adress.AdressID;
                        pat.IsAnonym = 0;
                        pat.OperatorID = Definintions.Instance.CurrentUserId;
                        pat.LastChangedDate = DateTime.Now;
                        entities.SaveChanges();

                        // The pseudonym row is deleted only after the patient has been restored
                        // and saved.
                        var selPat = entities.DataPatientsAnonym.Where(d => d.GarvedexID == patient.GarvedexID).FirstOrDefault();
                        entities.DataPatientsAnonym.Remove(selPat);
                        entities.SaveChanges();
                    }
                    return 0;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return 1;
            }
        }

        /// <summary>
        /// Null or empty input gives an empty string without calling the cipher. Otherwise it
        /// decrypts with the same passphrase used for encryption.
        /// </summary>
        private string decryptString(string s)
        {
            if (string.IsNullOrEmpty(s)) return string.Empty;
            return StringCipher.Decrypt(s, m_encryptionString);
        }

        #endregion

        #region Save/Remove Operations on extisting operators

        /// <summary>
        /// Records on the current patient's identification row which DIN A4 label receiver was
        /// chosen and which user sent it. It runs inside Handling.HandleException with false given
        /// as the second argument.
        /// </summary>
        public bool SaveDinA4Reciever(int dinA4ReceiverID)
        {
            return Handling.HandleException(() =>
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    // The current patient is matched by ClinicPID. With no matching row,
                    // selPatient is null and the assignment throws inside the handled lambda.
                    var selPatient = entities.DataAdditionPatientIdenfications.Where(a => a.ClinicPID == Definintions.Instance.CurrentPatientID).FirstOrDefault();
                    selPatient.SendByOpertor = Definintions.Instance.CurrentUserName;
                    // The receiver ID is stored as given. GetReceiverIndex subtracts 1 when
                    // reading it back.
                    selPatient.DINA4LabelsSend = dinA4ReceiverID;
                    entities.SaveChanges();
                    return true;
                }
            }, false);
        }

        /// <summary>
        /// Inserts a hospital and then reloads the cached centers in GarvedexRepository. The save
        /// methods look up the "local" center in that cache.
        /// </summary>
        public bool SaveHospital(LookupUniverstityHospitals hospital)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    entities.LookupUniverstityHospitals.Add(hospital);
                    entities.SaveChanges();
                    GarvedexRepository.Instance.LoadCenters();
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return false;
            }
        }

        /// <summary>
        /// Deletes the hospital with the same HospitalID and reloads the center cache. When none
        /// matches, Remove receives null and the method returns false.
        /// </summary>
        public bool RemoveHospital(LookupUniverstityHospitals hospital)
        {
            try
            {
                using (var entities = m_entityFactory.CreateEntities())
                {
                    var hosp = entities.LookupUniverstityHospitals.Where(h => h.HospitalID == hospital.HospitalID).FirstOrDefault();
                    entities.LookupUniverstityHospitals.Remove(hosp);
                    entities.SaveChanges();
                    GarvedexRepository.Instance.LoadCenters();
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Resolves a ClinicPID to its patient. This needs exactly one identification row: zero or
        /// several give null. First throws when the referenced patient row is missing.
        /// </summary>
        private static DataPatients GetPatientByClinicId(string value, IGarvedexEntities entities)
        {
            var idents = entities.DataAdditionPatientIdenfications.Where(x => x.ClinicPID == value).ToList();
            if (idents.Count() != 1)
            {
                return null;
            }
            // The ident's PatientID is converted to an int variable before the query, so the
            // comparison uses a plain int value.
            var id = Convert.ToInt32(idents[0].PatientID);
            return entities.DataPatients.Where(p => p.PatientID == id).First();
        }

        /// <summary>
        /// Returns who sent the DIN A4 labels for a ClinicPID, or an empty string when the
        /// ClinicPID is unknown.
        /// </summary>
        public string GetSendingOperator(string patientID)
        {
            using (var entities = m_entityFactory.CreateEntities())
            {
                var patient = entities.DataAdditionPatientIdenfications.Where(x => x.ClinicPID == patientID).FirstOrDefault();
                if (patient != null)
                    return patient.SendByOpertor;
                return string.Empty;
            }
        }

        /// <summary>
        /// Converts the stored receiver ID to a zero-based index; a stored 3 gives index 2. Without
        /// a stored value it returns 13. An unknown ClinicPID throws, because there is no null
        /// check or catch.
        /// </summary>
        public int GetReceiverIndex(string patientID)
        {
            using (var entities = m_entityFactory.CreateEntities())
            {
                var patient = entities.DataAdditionPatientIdenfications.Where(x => x.ClinicPID == patientID).FirstOrDefault();
                if (patient.DINA4LabelsSend.HasValue)
                    return patient.DINA4LabelsSend.Value - 1;
                return 13;
            }
        }

        /// <summary>
        /// Builds the short-list query for patients added with IsAddedViaGarvedex 1 or 2 that are
        /// not deleted. SampleAmount counts only non-deleted own-lab samples under the first
        /// DataBioRecords row for each ClinicPID. The LEFT JOIN keeps patients without an
        /// identification row, with null ID columns.
        /// </summary>
        public static string GetShortPatientInfoOwnLabQuery()
        {
            // The database name is bracketed and concatenated into a USE statement, so it must be
            // a plain database name.
            string query = @"use [" + Definintions.Instance.CurrentDatabase +
                    @"];
                    Select *
	                From (
		                SELECT   
			                [t1].[ClinicPID] AS [PatientID], 
			                [t0].[AdditionalInfo2], 
			                [t0].[AdditionalInfo1], 
			                [t0].[DateBirth] AS [Birthdate], 
			                [t1].[StudyPID] AS [StudyPatientID], 
                            isnull([t1].[PublicID],'') as [PublicID], 
			                [t1].[IDFromHiobs],
			                [t2].[Name] as PracticeName,
			                (select 
				                Count(dbs.BioSamplingID) 
			                    from 
				                dbo.DataBioSampling dbs
			                    where 
				                dbs.RecordID = 
					                (Select top(1) 
						                DxRec.[RecordID]
					                from 
						                dbo.[DataBioRecords] DxRec 
					                where 
						                DxRec.[ClinicPID] = [t1].ClinicPID) 
				                and	(dbs.IsDeleted != 1 OR dbs.IsDeleted is null)
				                and dbs.IsFromOwnLab = 1) as SampleAmount,
			                [t0].IsAddedViaGarvedex
		                FROM 
			                (Select 
				                * 
			                 From 
				                dbo.[DataPatients] DyPa
			                 where 
				                isnull(DyPa.IsAddedViaGarvedex,0) in (1,2)
				                and (isnull(DyPa.IsDeleted,0) != 1)
                            ) as t0
					                Left JOIN dbo.[DataAdditionPatientIdenfications] AS [t1] 
					                ON [t0].[PatientID] = [t1].[PatientID]
						                LEFT JOIN dbo.[LookupPractices] AS [t2] 
						                ON [t0].[PracticeID] = ([t2].[PracticeID])
		                ) patient
	                /*Where patient.SampleAmount > 0*/";
            return query;
        }

        /// <summary>
        /// Builds the query for current, non-deleted Hiobs patient versions with their external
        /// IDs, in the database named by CurrentHiobsDatabase. The external IDs become an equality
        /// or IN filter.
        /// </summary>
        public static string GetHiobsPatientsQuery(string[] ids)
        {
            // The Hiobs database name is inserted into the USE statement without brackets.
            var query = string.Format(@"use {0};
                    Select pv.[Id]
		                , [IdPatient]
		                , [Firstname]
		                , [Lastname]
		                , [Birthname]
		                , [Birthday]
		                , ep.ExternalId
                    from [Data].[PatientVersion] pv
                    INNER JOIN data.patient p ON pv.IdPatient = p.Id
                    LEFT JOIN data.PatientExternalId ep ON ep.GuidPatient = p.GuidPatient
                    where IsCurrent = 1
                    and IsDeleted != 1 
                    ", Definintions.Instance.CurrentHiobsDatabase);

            // With no IDs no filter is appended, and the query returns every current, non-deleted
            // patient version.
            if (ids.Count() > 0)
            {
                query += "and ep.ExternalId " + GetInClause(ids);
            }

            return query;
        }

        /// <summary>
        /// Turns values into a comparison suffix for "ep.ExternalId". One value gives "= 'A1'", two
        /// give "in ('A1','B''2')" for A1 and B'2, and none gives an empty string.
        /// </summary>
        private static string GetInClause(string[] parameters)
        {
            switch (parameters.Count())
            {
                case 0:
                    return string.Empty;
                case 1:
                    return "= '" + EscapeSqlValue(parameters[0]) + "'";
                default:
                    var arrparams = new string[parameters.Count()];
                    for (int i = 0; i < parameters.Count(); i++)
                    {
                        arrparams[i] = "'" + EscapeSqlValue(parameters[i]) + "'";
                    }
                    var concatparams = string.Join(",", arrparams);
                    return "in (" + concatparams + ")";
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a T-SQL string literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Kept as a name for the query without the Hiobs join; it returns GetPatientNoHiobsQuery
        /// unchanged.
        /// </summary>
        public static string GetPatientQuery(string practiceName = "", string patientid = "")
        {
            return GetPatientNoHiobsQuery(practiceName, patientid);
        }

        /// <summary>
        /// Builds the short patient query joined across databases to the current Hiobs patient
        /// version, matching ExternalId to ClinicPID under the database default collation. Optional
        /// filters narrow the result by practice name (substring) and PatientID.
        /// </summary>
        public static string GetPatientWithHiobsQuery(string practiceName = "", string patientid = "")
        {
            var query = string.Format(
                @"use {0}; 
                    SELECT   
		                [t1].[ClinicPID] AS [PatientID], 
		                [t0].[AdditionalInfo2], 
		                [t0].[AdditionalInfo1], 
		                [t0].[DateBirth] AS [Birthdate], 
		                [t1].[StudyPID] AS [StudyPatientID], 
		                [t1].[IDFromHiobs],
		                [t2].[Name] as PracticeName,
		                (select 
			                Count(dbs.BioSamplingID) 
		                 from 
			                dbo.DataBioSampling dbs
		                 where 
			                dbs.RecordID = 
				                (Select top(1) 
					                DxRec.[RecordID]
				                from 
					                dbo.[DataBioRecords] DxRec 
				                where 
					                DxRec.[ClinicPID] = [t1].ClinicPID) and
				                (dbs.IsDeleted = 0 OR dbs.IsDeleted is null)) as SampleAmount,
		                [t0].IsAddedViaGarvedex,
		                hiobs.Firstname as HiobsFirstName,
		                hiobs.Lastname as HiobsLastName,
                        hiobs.Birthname as HiobsBirthName,
		                hiobs.Birthday as HiobBirthdate,
		                hiobs.Sex as HiobsSex,
                        hiobs.Street as HiobsStreet,
		                hiobs.ZipCode as HiobsZipCode,
		                hiobs.State as HiobsState,
		                hiobs.Place as HiobsPlace,
                        hiobs.Phone as HiobsPhone,
		                hiobs.EthnicGroup as HiobsEthnicGroup,
		                hiobs.Nationality as HiobsNationality
	                FROM 
		                (Select 
			                * 
		                 From 
			                dbo.[DataPatients] DyPa
		                 where 
			                isnull(DyPa.IsAddedViaGarvedex,0) in (1,2)
			                and (isnull(DyPa.IsDeleted,0) != 1)) as t0
				                Left JOIN dbo.[DataAdditionPatientIdenfications] AS [t1] 
				                ON [t0].[PatientID] = [t1].[PatientID]
					                LEFT JOIN dbo.[LookupPractices] AS [t2] 
					                ON [t0].[PracticeID] = [t2].[PracticeID]
				                left join ( Select pv.[Id]
								                  ,[IdPatient]
								                  ,[VersionNo]
								                  ,[IsCurrent]
								                  ,[IsDeleted]
								                  ,[Firstname]
								                  ,[Lastname]
								                  ,[Birthname]
								                  ,[Birthday]
								                  ,[ImportSource]
										          , [Sex]
										          , [Street]
                                                  , [State]
										          , [ZipCode]
										          , [Place]
										          , [Phone]
										          , [EthnicGroup]
										          , [Nationality]
								                  , ep.ExternalId
							                from [{1}].[Data].[PatientVersion] pv
						                  INNER JOIN [{1}].data.patient p ON pv.IdPatient = p.Id
						                  LEFT JOIN [{1}].data.PatientExternalId ep ON ep.GuidPatient = p.GuidPatient
						                  where IsCurrent = 1) as [hiobs]
				                on hiobs.ExternalId collate DATABASE_DEFAULT = t1.[ClinicPID]	collate DATABASE_DEFAULT
                            ", 
                Definintions.Instance.CurrentDatabase, Definintions.Instance.CurrentHiobsDatabase);

            // WHERE is added only when at least one filter is given. AND joins the two conditions
            // when both are present.
            if (!String.IsNullOrEmpty(practiceName) || !String.IsNullOrEmpty(patientid))
                query += "where ";
            // The CASE gives -1 when the practice name contains the text. Quotes in the filter are
            // doubled before it is inserted.
            if (!String.IsNullOrEmpty(practiceName))
                query += string.Format(@"
		                case when t2.[Name] LIKE '%'+ '{0}' + '%'
			                 then -1
			                 else
				                case when '{0}' is null
					                 then -1
					                 else 0
				                end
		                end = -1 
                    ", practiceName.Replace("'", "''"));
            if (!String.IsNullOrEmpty(practiceName) && !String.IsNullOrEmpty(patientid))
                query += "AND ";
            if (!String.IsNullOrEmpty(patientid))
                query += string.Format(@"
		                case when t1.[PatientID] = '{0}'
			                 then -1
			                 else
				                case when '{0}' is null
					                 then -1
					                 else 0
				                end
		                end = -1 
                    ", patientid.Replace("'", "''"));

            return query;
        }

        /// <summary>
        /// Builds the short patient query used by GetShortPatientInfos. A CTE counts non-deleted
        /// samples per ClinicPID, and another selects non-deleted patients with IsAddedViaGarvedex
        /// 1 or 2. The INNER JOIN keeps only patients with an identification row. Patients without
        /// samples get a NULL SampleAmount.
        /// </summary>
        public static string GetPatientNoHiobsQuery(string practiceName = "", string patientid = "")
        {
            string query = $@"use {Definintions.Instance.CurrentDatabase};
                            with amountsamples as
                            (
	                            select 
		                            Count(dbs.BioSamplingID) as AmountSamples,
		                            DxRec.[ClinicPID]
	                            from  
		                            dbo.DataBioSampling dbs 
			                            inner join dbo.[DataBioRecords] DxRec 
			                            on DxRec.RecordID = dbs.RecordID and
				                            (dbs.IsDeleted != 1 OR dbs.IsDeleted is null)
	                            group by
		                            DxRec.[ClinicPID]
                            ),
                            patients as
                            (
	                            Select 
		                            * 
	                            From 
		                            dbo.[DataPatients] DyPa
	                            where 
		                            isnull(DyPa.IsAddedViaGarvedex,0) in (1,2) and (isnull(DyPa.IsDeleted,0) != 1)
                            )
                            SELECT   
	                            [t1].[ClinicPID] AS [PatientID], 
	                            [t0].[AdditionalInfo1], 
	                            [t0].[AdditionalInfo2],
	                            [t0].[DateBirth] AS [Birthdate], 
	                            [t1].[StudyPID] AS [StudyPatientID], 
                                isnull([t1].[PublicID],'') as [PublicID], 
	                            [t1].[IDFromHiobs],
	                            [t2].[Name] as PracticeName,
	                            (select 
		                            dbs.AmountSamples 
	                             from 
		                            amountsamples dbs
	                             where 
		                            dbs.[ClinicPID] = [t1].ClinicPID) as SampleAmount,
	                            [t0].IsAddedViaGarvedex
                            FROM 
	                            patients as t0
		                            INNER JOIN dbo.[DataAdditionPatientIdenfications] AS [t1] 
		                            ON [t0].[PatientID] = [t1].[PatientID]
			                            LEFT JOIN dbo.[LookupPractices] AS [t2] 
			                            ON [t0].[PracticeID] = [t2].[PracticeID]";
            // The same filter scheme as the Hiobs variant. The {1} placeholders receive 0, so the
            // inner null tests compare against '0' or 0.
            if (!String.IsNullOrEmpty(practiceName) || !String.IsNullOrEmpty(patientid))
                query += "where ";
            if (!String.IsNullOrEmpty(practiceName))
                query += string.Format(@"
		                case when t2.[Name] LIKE '%'+ '{0}' + '%'
			                 then -1
			                 else
				                case when '{1}' is null
					                 then -1
					                 else 0
				                end
		                end = -1 ", practiceName.Replace("'", "''"), 0);
            if (!String.IsNullOrEmpty(practiceName) && !String.IsNullOrEmpty(patientid))
                query += "AND ";
            // Matches the identification row's internal PatientID against the given text, with
            // quotes doubled.
            if (!String.IsNullOrEmpty(patientid))
                query += string.Format(@"case when t1.[PatientID] = '{0}'
			                     then -1
			                     else
				                    case when {1} is null
					                     then -1
					                     else 0
				                    end
		                end = -1", patientid.Replace("'", "''"), 0);
            return query;
        }

        /// <summary>
        /// Builds the full patient query used by GetFullPatients and GetPatient. It adds creator,
        /// change and gender columns plus every hospital (loun.*) and address (daad.*) column read
        /// by GetFullPatientFromRow. Its patients CTE keeps rows whose IsAddedViaGarvedex is 1 or
        /// 2.
        /// </summary>
        public static string GetPatientsNoHiobsQuery(string practice = "", string pId = "")
        {
            // t1.PatientID is returned as GarvedexID, and the ClinicPID takes the PatientID column
            // name that the row mappers read.
            string query = @"use " + Definintions.Instance.CurrentDatabase + @";
                with amountsamples as
                (
                    select

                        Count(dbs.BioSamplingID) as AmountSamples,
                        DxRec.[ClinicPID]

                    from
                        dbo.DataBioSampling dbs

                            inner
                    join dbo.[DataBioRecords] DxRec

                on DxRec.RecordID = dbs.RecordID and
                  (dbs.IsDeleted != 1 OR dbs.IsDeleted is null)
                    group by
                        DxRec.[ClinicPID]
                ),
                patients as
                (
                    Select
                        DyPa.*
                     From
                        dbo.[DataPatients] DyPa
                     where
                        DyPa.IsAddedViaGarvedex = 1 OR DyPa.IsAddedViaGarvedex = 2
                )
                SELECT
                    [t1].[ClinicPID] AS[PatientID],
	                t1.PatientID AS GarvedexID,

                    [t1].[StudyPID] AS[StudyPatientID], 
	                t1.PublicID,
	                [t1].[IDFromHiobs],
	                loun.*,
	                t1.DINA4LabelsSend,
	                t1.SendByOpertor,

	                [t0].[AdditionalInfo2], 
	                [t0].[AdditionalInfo1], 
	                t0.AdditionalInfo3,
	                [t0].[DateBirth] AS[Birthdate], 

	                t0.Comment,
	                t0.CreatorID,
	                t0.LastChangedDate,
	                t0.IsAddedViaGarvedex,
	                t0.OperatorID as PatientOperatorID,
		
	                loge.GenderID,
	                loGe.English as GenderEnglish,
	                loge.German as GenderGerman,

	                daad.*,	

	                t2.[Name] as PracticeName,
	                t2.PracticeID,
	                t2.[Address] as PracticeAddress,
	                t2.PostalCode as PracticePostalCode,
	                t2.Country as PracticeCountry,
	                t2.City as PracticeCity,
	                t2.ContactPerson as PracticeContactPerson,					

	                (select
                        dbs.AmountSamples
                     from
                        amountsamples dbs
                     where
                        dbs.ClinicPID = [t1].ClinicPID) as SampleAmount
                FROM
                    patients as t0
                        INNER JOIN dbo.[DataAdditionPatientIdenfications] AS[t1]
                        ON[t0].[PatientID] = [t1].[PatientID]
                            LEFT JOIN dbo.[LookupPractices] AS[t2]
                            ON[t0].[PracticeID] = [t2].[PracticeID]
                                left join dbo.LookupGender as loGe
                                on t0.GenderID = loge.GenderID
                                    left join dbo.DataAdresses as Daad
                                    on t0.AdressID = daad.AdressID
                                        left join dbo.LookupUniverstityHospitals loun
                                        on t0.HospitalID = loun.HospitalID ";

            // The filters are joined the same way as in the other builders, with spaces on both
            // sides of WHERE and AND.
            if (!String.IsNullOrEmpty(practice) || !String.IsNullOrEmpty(pId))
                query += " where ";

            // The format arguments are swapped compared with the other builders: {1} is the
            // escaped practice name and {0} is 0.
            if (!String.IsNullOrEmpty(practice))
                query += string.Format(
                    @"
                        case when t2.[Name] LIKE '%'+ '{1}' + '%'
		                        then -1
		                        else
		                            case when '{0}' is null
			                         then -1
			                         else 0
		                            end
                        end = -1",
                    0, practice.Replace("'", "''"));
            if (!String.IsNullOrEmpty(practice) && !String.IsNullOrEmpty(pId))
                query += " AND ";
            // The patient filter compares ClinicPID, not the internal PatientID. An empty pId
            // after isnull never matches, and quotes are doubled in both places where it is
            // inserted.
            if (!String.IsNullOrEmpty(pId))
                query += "isnull('" + pId.Replace("'", "''") + "','') != '' and t1.[ClinicPID] = isnull('" + pId.Replace("'", "''") + "','')";

            return query;
        }
    }
}
