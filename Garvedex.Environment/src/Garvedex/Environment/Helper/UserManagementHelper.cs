/*
 * Manages application users and login state against the database. Instance methods create and
 * dispose their own entity context on each call, and a few checks run hand-built SQL through
 * SqlExecuter. Login copies the matched user's rights and view flags into the shared Definintions
 * singleton, and other methods read CurrentUserId from it or write back into it. Removal only
 * clears IsActive, and the user lists and login queries skip inactive rows. Every method except
 * the private DbExists catches and logs its own exceptions and returns a fallback value instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using Garvedex.Data;
using Garvedex.Environment.Helper.EncryptionHelper;
using Garvedex.Global;

namespace Garvedex.Environment.Helper
{
    public class UserManagementHelper
    {
        /// <summary>
        /// Factory for the instance methods. Each call builds and disposes its own context, so no
        /// entity stays tracked between calls. The static methods cannot reach this field and
        /// create their own EntityFactory.
        /// </summary>
        private readonly IEntityFactory m_entityFactory;

        public UserManagementHelper()
        {
            m_entityFactory = new EntityFactory();
        }

        public void CheckTopHIV()
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = m_entityFactory.CreateEntities())
                {
                    // The global setting is looked up by the key "istophiv". When the row is
                    // missing, the singleton flag keeps whatever value it already had. When Value
                    // cannot be converted to a boolean, the exception is logged and the flag is
                    // likewise left unchanged.
                    SystemSettings systemSetting = garvedexEntities.SystemSettings.Where(u => u.Setting == "istophiv").FirstOrDefault();

                    if (systemSetting != null)
                    {
                        Definintions.Instance.IsTopHiv = Convert.ToBoolean(systemSetting.Value);
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }


        /// <summary>
        /// Returns an empty string both for an unknown id and for a database error, so callers
        /// cannot tell the two cases apart.
        /// </summary>
        public string GetCurrentUsername(int currentuserID)
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = m_entityFactory.CreateEntities())
                {
                    DataUsers du = garvedexEntities.DataUsers.Where(u => u.UserID == currentuserID).FirstOrDefault();
                    if (du != null)
                    {
                        return du.Username;
                    }
                    return string.Empty;
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return string.Empty;
            }
        }

        

        /// <summary>
        /// Builds an unsaved user for the edit form. The returned entity is not tracked, because
        /// the context is disposed on return; SaveUser attaches it later.
        /// </summary>
        public DataUsers AddNewUser()
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = m_entityFactory.CreateEntities())
                {
                    DataUsers du = garvedexEntities.DataUsers.Create();
                    // -1 is the marker that SaveUser checks to pick its insert path instead of its
                    // update path.
                    du.UserID = -1;
                    du.IsActive = 1;
                    return du;
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return null;
            }
        }

        /// <summary>
        /// Checks that the server and credentials held in the singleton can be reached. On success
        /// it sets errorMessage to empty and stores the working connection string back in the
        /// singleton. On failure it returns the exception text in errorMessage.
        /// </summary>
        public bool TestConnection(out string errorMessage)
        {
            try
            {
                string currentServer = Definintions.Instance.CurrentServer;
                string currentDatabase = Definintions.Instance.CurrentDatabase;
                string currentuserName = Definintions.Instance.CurrentUserName;
                string currentUserPassword = Definintions.Instance.CurrentUserPassword;
                

                errorMessage = string.Empty;
                string connectionString = string.Empty;
                if (!string.IsNullOrEmpty(currentServer) && !string.IsNullOrEmpty(currentDatabase))
                {
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                    builder.DataSource = currentServer;
                    builder.InitialCatalog = currentDatabase;
                    builder.UserID = currentuserName;
                    // A non-empty password selects SQL authentication. An empty or null password
                    // selects Windows integrated security.
                    builder.IntegratedSecurity = !string.IsNullOrEmpty(currentUserPassword) ? false : true;
                    builder.MultipleActiveResultSets = true;
                    builder.ApplicationName = "EntityFramework";

                    if (!string.IsNullOrEmpty(currentUserPassword))
                        builder.Password = currentUserPassword;

                    connectionString = builder.ToString();
                }
                else
                {
                    // Without both a server and a database name, the string names no catalog and
                    // always uses integrated security, so the login's default database is used.
                    connectionString = "data source=" + currentServer + ";integrated security=True;MultipleActiveResultSets=True;App=EntityFramework";
                }
                                

                // Opening and closing the connection only proves that it can be reached. A failure
                // at Open lands in the catch, and the stored connection string is then left
                // unchanged.
                SqlConnection connection = new SqlConnection(connectionString);
                connection.Open();
                connection.Close();

                // This is reached only after a successful Open, so the singleton never receives a
                // string that failed to connect here.
                Definintions.Instance.CurrentSqlConnection = connectionString;

                return true;
            }
            catch (Exception e )
            {
                Logger.Log(e);
                errorMessage = e.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the database named in CurrentHiobsDatabase exists and its
        /// Data.PatientVersion table has at least one row. A missing table makes the query throw,
        /// which ends in the catch and returns false.
        /// </summary>
        public bool GetHiobsDB()
        {
            try
            {
                // check if db exists
                if (DbExists(Definintions.Instance.CurrentHiobsDatabase))
                {
                    // Doubling ']' keeps the name inside the bracketed identifier. For example,
                    // a]b becomes [a]]b].
                    string sql = string.Format("use [{0}]; select top(1) * from Data.PatientVersion", (Definintions.Instance.CurrentHiobsDatabase ?? string.Empty).Replace("]", "]]"));
                    System.Data.DataTable lt = SqlExecuter.SqlExec.ExecuteQuery(sql, true);

                    if (lt != null && lt.Rows.Count > 0)
                        return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);

            }

            return false;
        }

        // Checks via SQL query if the entered DB exists in the underlying MSSQL server
        private bool DbExists(string dbname) 
        {
            string sql = string.Empty;

            // Doubling single quotes keeps the name inside the string literal. For example, O'Neil
            // becomes 'O''Neil'. With the else branch commented out, a missing database yields no
            // rows rather than a 0, so the row count alone decides the result.
            sql = @"declare @dbname nvarchar(255) = '" + (dbname ?? string.Empty).Replace("'", "''") +
                    @"'
                    IF DB_ID(@dbname) IS NOT NULL
	                    begin Select 1 as bresult end --else begin Select 0 as bresult end";

            // DbExists has no catch of its own, so a failing query propagates to the caller's
            // handler.
            System.Data.DataTable lt = SqlExecuter.SqlExec.ExecuteQuery(sql, true);

            if (lt != null && lt.Rows.Count > 0)
                    return true;
                
                return false;    
        }

        /// <summary>
        /// Deactivates a user instead of deleting the row. It returns 0 when the user was found and
        /// saved, 11 when the id is unknown, and 1 on an error.
        /// </summary>
        public int RemoveUser(int Id)
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = m_entityFactory.CreateEntities())
                {
                    DataUsers du = garvedexEntities.DataUsers.Where(u => u.UserID == Id).FirstOrDefault();
                    if (du != null)
                    {
                        du.IsActive = 0;
                        garvedexEntities.SaveChanges();
                        return 0;
                    }
                    return 11;
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return 1;
            }
        }

        /// <summary>
        /// Makes sure a LookupBioResponsibles row exists for the user, with the user's current name
        /// and surname. It returns -2 when a row was created, 0 when one already existed, 11 for a
        /// null user and 1 on an error.
        /// </summary>
        public int CreateResponsible(DataUsers user)
        {
            if (user == null)
                return 11;

            try
            {
                using (IGarvedexEntities garvedexEntities = m_entityFactory.CreateEntities())
                {
                    LookupBioResponsibles responsible = garvedexEntities.LookupBioResponsibles.Where(r => r.UserId == user.UserID).FirstOrDefault();

                    if (responsible == null)
                    {
                        responsible = new LookupBioResponsibles();
                        responsible.UserId = user.UserID;
                        responsible.Name = user.Name;
                        responsible.Surname = user.Surname;

                        // Add on an entity that Attach has already put in the context changes its
                        // state to Added, so SaveChanges inserts the row.
                        garvedexEntities.LookupBioResponsibles.Attach(responsible);
                        garvedexEntities.LookupBioResponsibles.Add(responsible);
                        garvedexEntities.SaveChanges();

                        // Reloads the repository's responsibles after the insert, so the new entry
                        // appears there.
                        GarvedexRepository.Instance.LoadResponsibles();
                        return -2;
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {

                Logger.Log(ex);
                return 1;
            }
        }


        public List<DataUsers> GetUsers()
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = m_entityFactory.CreateEntities())
                {

                    // Returns only active users. On an error it returns an empty list rather than
                    // null, so callers can enumerate the result directly.
                    List<DataUsers> users = garvedexEntities.DataUsers.Where(u => u.IsActive != 0).ToList();

                    return users;
                }

            }
            catch (Exception ex)
            {

                Logger.Log(ex);
                return new List<DataUsers>();
            }
        }

        /// <summary>
        /// Inserts or updates a user, depending on the -1 marker set by AddNewUser. It returns -2
        /// after an insert, 0 after an update, 11 for a null user, 12 when the username is already
        /// taken and 1 on an error.
        /// </summary>
        public int SaveUser(DataUsers user)
        {
            if (user == null)
                return 11;

            try
            {
                using (IGarvedexEntities garvedexEntities = m_entityFactory.CreateEntities())
                {
                    if (user.UserID == -1)
                    {
                        // check if username exist already
                        List<DataUsers> existingUser = garvedexEntities.DataUsers.Where(u => u.Username == user.Username).ToList();
                        // The username comparison runs in the database, so whether case matters
                        // depends on the column's collation.
                        if (existingUser.Count != 0)
                            return 12;

                        // Replaces a non-empty plain password with its uppercased MD5 hash before
                        // the insert. An empty password is stored as it is.
                        EncryptPassword(user);

                        garvedexEntities.DataUsers.Attach(user);
                        garvedexEntities.DataUsers.Add(user);
                        garvedexEntities.SaveChanges();
                        return -2;

                    }
                    else
                    {
                        DataUsers updateUser = garvedexEntities.DataUsers.Where(u => u.UserID == user.UserID).FirstOrDefault();
                        
                        // The incoming object's Password is overwritten with the hash here, and
                        // the hash is then copied to the stored row below. This happens even when
                        // the username check that follows returns 12.
                        EncryptPassword(user);

                        // The duplicate check runs only when the username actually changes, so a
                        // user who keeps the same name never matches their own row.
                        if (updateUser.Username != user.Username)
                        {
                            // check if username exist already
                            List<DataUsers> existingUser = garvedexEntities.DataUsers.Where(u => u.Username == user.Username).ToList();
                            if (existingUser.Count != 0)
                                return 12;
                        }
                        // Copies the rights and flags from the incoming user. Name and Surname are
                        // handled separately below. IsActive is forced to 1, so saving a removed
                        // user makes that user active again.
                        updateUser.Username = user.Username;
                        updateUser.Password = user.Password;
                        updateUser.AddRight = user.AddRight;
                        updateUser.IsResponsible = user.IsResponsible;
                        updateUser.IsActive = 1;
                        updateUser.AdminRight = user.AdminRight;
                        updateUser.EditRight = user.EditRight;
                        updateUser.RemoveRight = user.RemoveRight;
                        updateUser.SelectRight = user.SelectRight;
                        updateUser.UpdateRight = user.UpdateRight;
                        updateUser.IsGarvedexTeamMember = user.IsGarvedexTeamMember;
                        updateUser.IsStudyAdmin = user.IsStudyAdmin;
                        updateUser.IsPractitioner = user.IsPractitioner;
                        updateUser.IsMilk = user.IsMilk;
                        updateUser.MilkIssue = user.MilkIssue;
                        updateUser.IsTopHiv = user.IsTopHiv;
                        // When the logged-in user edits their own account, the session flags are
                        // updated at once rather than at the next login.
                        if (user.UserID == Definintions.Instance.CurrentUserId)
                        {
                            Definintions.Instance.IsTopHiv = Convert.ToBoolean(user.IsTopHiv);
                            Definintions.Instance.IsMilkIssue = Convert.ToBoolean(user.MilkIssue);
                            Definintions.Instance.IsPractitioner = Convert.ToBoolean(user.IsPractitioner);
                            Definintions.Instance.IsPractitioner = (user.IsPractitioner != null && user.IsPractitioner != 0);
                        }
                        garvedexEntities.SaveChanges();


                        // The tracked row still holds the stored name at this point, so this
                        // detects a name change. The new name is then written to the user and to
                        // the matching responsible entry, if there is one, so both tables show the
                        // same name.
                        if (updateUser.Name != user.Name || updateUser.Surname != user.Surname)
                        {
                            updateUser = garvedexEntities.DataUsers.Where(u => u.UserID == user.UserID).FirstOrDefault();
                            updateUser.Name = user.Name;
                            updateUser.Surname = user.Surname;
                            garvedexEntities.SaveChanges();

                            LookupBioResponsibles responsible = garvedexEntities.LookupBioResponsibles.Where(r => r.UserId == user.UserID).FirstOrDefault();

                            if (responsible != null)
                            {
                                responsible.Name = user.Name;
                                responsible.Surname = user.Surname;
                                garvedexEntities.SaveChanges();
                            }
                        }
                        return 0;
                    }
                }

            }
            catch (Exception ex)
            {

                Logger.Log(ex);
                return 1;
            }
        }

        /// <summary>
        /// Hashes a user's password in place. An empty or null password is skipped, so such a user
        /// keeps an empty Password.
        /// </summary>
        private static void EncryptPassword(DataUsers user)
        {
            if (!string.IsNullOrEmpty(user.Password))
            {
                using (MD5 md5Hash = MD5.Create())
                {
                    string passwordMD5 = StringCipher.GetMd5Hash(md5Hash, user.Password);
                    user.Password = passwordMD5.ToUpper();
                }
            }
        }
        /// <summary>
        /// Uses the same hashing and uppercasing as the overload above, so stored and compared
        /// values share one format. This overload has no empty check, so callers decide whether an
        /// empty password is hashed.
        /// </summary>
        private static string EncryptPassword(string password)
        {
            using (MD5 md5Hash = MD5.Create())
            {
                
                password = StringCipher.GetMd5Hash(md5Hash, password).ToUpper();
               
            }
            return password;
        }

        


        /// <summary>
        /// Reads the current user's stored view and sets the matching singleton flags. It only ever
        /// sets flags to true, so a flag that was already true stays true even when the stored view
        /// differs.
        /// </summary>
        public void GetViewSettings()
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = m_entityFactory.CreateEntities())
                {
                    DataUsers du = garvedexEntities.DataUsers.Where(x => x.UserID == Definintions.Instance.CurrentUserId).FirstOrDefault();
                    if (du != null)
                    {
                        if (du.IsCellline == 1)
                        {
                            Definintions.Instance.IsCell = true;
                        }
                        if (du.IsAnimal == 1)
                        {
                            Definintions.Instance.IsAnimal = true;
                        }
                        if (du.IsMilk == 1)
                        {
                            Definintions.Instance.IsMilk = true;
                        }

                    }
                    return;
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }


        /// <summary>
        /// The four Save*View methods store exactly one view by writing all three flags. The
        /// patient view is the case where all three are 0. They return true even when no user
        /// matches, and they leave the singleton unchanged; GetViewSettings reads the stored view
        /// back.
        /// </summary>
        public bool SaveAnimalView()
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = m_entityFactory.CreateEntities())
                {
                    DataUsers du = garvedexEntities.DataUsers.Where(x => x.UserID == Definintions.Instance.CurrentUserId).FirstOrDefault();
                    if (du != null)
                    {
                        du.IsAnimal = 1;
                        du.IsCellline = 0;
                        du.IsMilk = 0;
                        garvedexEntities.SaveChanges();
                    }
                    return true;
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        public bool SavePatientView()
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = m_entityFactory.CreateEntities())
                {
                    DataUsers du = garvedexEntities.DataUsers.Where(x => x.UserID == Definintions.Instance.CurrentUserId).FirstOrDefault();
                    if (du != null)
                    {
                        du.IsAnimal = 0;
                        du.IsCellline = 0;
                        du.IsMilk = 0;
                        garvedexEntities.SaveChanges();
                    }
                    return true;
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }


        public bool SaveCellView()
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = m_entityFactory.CreateEntities())
                {
                    DataUsers du = garvedexEntities.DataUsers.Where(x => x.UserID == Definintions.Instance.CurrentUserId).FirstOrDefault();
                    if (du != null)
                    {
                        du.IsCellline = 1;
                        du.IsAnimal = 0;
                        du.IsMilk = 0;
                        garvedexEntities.SaveChanges();
                    }
                    return true;
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        public bool SaveMilkView()
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = m_entityFactory.CreateEntities())
                {
                    DataUsers du = garvedexEntities.DataUsers.Where(x => x.UserID == Definintions.Instance.CurrentUserId).FirstOrDefault();
                    if (du != null)
                    {
                        du.IsCellline = 0;
                        du.IsAnimal = 0;
                        du.IsMilk = 1;
                        garvedexEntities.SaveChanges();
                    }
                    return true;
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns false for an unknown id, a flag other than 1, or an error, so callers cannot
        /// tell these cases apart.
        /// </summary>
        public static bool IsUserGarvedexTeamMember(int userID)
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = new EntityFactory().CreateEntities())
                {
                    DataUsers du = garvedexEntities.DataUsers.Where(u => u.UserID == userID).FirstOrDefault();
                    return (du != null && du.IsGarvedexTeamMember == 1);
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Has the same lookup and fallback as IsUserGarvedexTeamMember, checking IsStudyAdmin
        /// instead.
        /// </summary>
        public static bool IsUserStudyAdmin(int userID)
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = new EntityFactory().CreateEntities())
                {
                    DataUsers du = garvedexEntities.DataUsers.Where(u => u.UserID == userID).FirstOrDefault();
                    return (du != null && du.IsStudyAdmin == 1);
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        public string GetDBVersion()
        {
            Logger.Log("UserManagementHelper dbn version");

            try
            {
                using (IGarvedexEntities garvedexEntities = m_entityFactory.CreateEntities())
                {
                    // Takes the first row of SystemDBVersion with no ordering. If the table is
                    // empty, reading DBVersion throws, which ends in the catch and returns null.
                    SystemDBVersion dbVer = garvedexEntities.SystemDBVersion.FirstOrDefault();
                    return dbVer.DBVersion;
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns every row. On an error it returns null rather than an empty list, unlike
        /// GetUsers.
        /// </summary>
        public List<SystemEmailAddresses> LoadSupportEmailAddresses()
        {
            try
            {
                using (IGarvedexEntities garvedexEntities = m_entityFactory.CreateEntities())
                {
                    return garvedexEntities.SystemEmailAddresses.ToList();
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return null;
            }
        }

        /// <summary>
        /// Logs in a user. The raw credentials are stored in the singleton before the lookup, and
        /// TestConnection builds its connection string from them. On a match, the user's id, name,
        /// rights and view flags are copied into the singleton and the method returns true. No
        /// match or an error returns false.
        /// </summary>
        public bool ExistsUser(string username, string password)
        {
            Logger.Log("UserManagementHelper ExistsUser");

            try
            {
                using (IGarvedexEntities garvedexEntities = m_entityFactory.CreateEntities())
                {
                    Definintions.Instance.CurrentUserName = username;
                    Definintions.Instance.CurrentUserPassword = password;

                    Logger.Log("UserManagementHelper ExistsUser using passed");
                    // Checks whether password field is not empty
                    string passwordMD5 = string.Empty;

                    Logger.Log("UserManagementHelper ExistsUser check password");

                    // With an empty password, the hash stays an empty string, so only an active
                    // row whose Password is empty can match.
                    if (!string.IsNullOrEmpty(password))
                    {
                        passwordMD5 = EncryptPassword(password);
                        Logger.Log("UserManagementHelper ExistsUser password");
                    }

                    // Both sides of the username are lowercased and the hash is compared ignoring
                    // case, so "Admin" with the right password matches a stored "admin".
                    DataUsers du = garvedexEntities.DataUsers.Where(u => u.Username.ToLower() == username.ToLower() && u.Password.Equals(passwordMD5, StringComparison.OrdinalIgnoreCase) && u.IsActive != 0).FirstOrDefault();

                    if (du != null)
                    {
                        // Flags are tested through their text. A value of 1 gives "1" and passes,
                        // 0 gives "0" and fails, and a null nullable value gives "" and fails.
                        // These checks only ever set flags to true, so they add to whatever the
                        // singleton already holds. Admin rights are withheld during a command-line
                        // call.
                        if (du.AdminRight.ToString().Contains('1') && !Definintions.Instance.IsCommandLineCall)
                        {
                            Definintions.Instance.IsAdmin = true;
                            Logger.Log("UserManagementHelper ExistsUser is admin");
                        }

                        if (du.UpdateRight.ToString().Contains('1'))
                        {
                            Definintions.Instance.IsUpdate = true;
                            Logger.Log("UserManagementHelper ExistsUser is update");
                        }

                        if ((du.IsPractitioner).ToString().Contains('1'))
                        {
                            Definintions.Instance.IsPractitioner = true;
                            Logger.Log("UserManagementHelper ExistsUser is practitioner");
                        }

                        if (du.IsGarvedexTeamMember.ToString().Contains('1'))
                        {
                            Definintions.Instance.IsGarvedexTeamMember = true;
                            Logger.Log("UserManagementHelper IsGarvedexTeamMember");
                        }

                        if (du.IsResponsible.ToString().Contains('1'))
                        {
                            Definintions.Instance.IsLabTeam = true;
                            Logger.Log("UserManagementHelper IsLabTeamMember");
                        }

                        if (du.IsStudyAdmin.ToString().Contains('1'))
                        {
                            Definintions.Instance.IsStudyAdmin = true;
                            Logger.Log("UserManagementHelper IsStudyAdmin");
                        }

                        if (du.AddRight.ToString().Contains('1'))
                        {
                            Definintions.Instance.AddRight = true;
                            Logger.Log("UserManagementHelper AddRight");
                        }

                        if (du.EditRight.ToString().Contains('1'))
                        {
                            Definintions.Instance.EditRight = true;
                            Logger.Log("UserManagementHelper EditRight");
                        }

                        if (du.IsTopHiv.ToString().Contains('1'))
                        {
                            Definintions.Instance.IsTopHiv = true;
                            Logger.Log("UserManagementHelper IsTopHiv");
                        }


                        // CurrentUserName is replaced with the spelling stored in the database, in
                        // place of the text that was typed.
                        Definintions.Instance.CurrentUserId = du.UserID;
                        Definintions.Instance.CurrentUserName = du.Username;
                        // IsNotMilk starts as true and is cleared only when the stored view is
                        // milk.
                        Definintions.Instance.IsNotMilk = true;

                        if (du.IsAnimal == 1)
                        {
                            Definintions.Instance.IsAnimal = true;
                            Definintions.Instance.IsNotMilk = true;
                        }
                        if (du.IsCellline == 1)
                        {
                            Definintions.Instance.IsCell = true;
                            Definintions.Instance.IsNotMilk = true;
                        }
                        if (du.IsCellline == 1)
                        {
                            Definintions.Instance.IsCell = true;
                            Definintions.Instance.IsNotMilk = true;
                        }
                        if (du.IsMilk == 1)
                        {
                            Definintions.Instance.IsMilk = true;
                            Definintions.Instance.IsNotMilk = false;
                        }
                        if (du.MilkIssue == 1)
                        {
                            Definintions.Instance.IsMilkIssue = true;
                            Logger.Log("UserManagementHelper IsMilkIssue");
                        }

                        Logger.Log("UserManagementHelper ExistsUser CurrentUserId" + Definintions.Instance.CurrentUserId);

                        return true;
                    }
                    return false;
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Performs the same credential check as ExistsUser through raw SQL. It returns only true
        /// or false and sets no user id, rights or view flags. It hashes the password even when it
        /// is empty, and it returns false on any error.
        /// </summary>
        public bool ExistsUser_New(string username, string password)
        {
            bool result = false;

            Logger.Log("UserManagementHelper ExistsUser");

            try
            {
                Definintions.Instance.CurrentUserName = username;
                Definintions.Instance.CurrentUserPassword = password;

                Logger.Log("UserManagementHelper ExistsUser using passed");

                string passwordMD5 = string.Empty;
                passwordMD5 = EncryptPassword(password);

                Logger.Log("UserManagementHelper ExistsUser check password");

                // The database name is bracket-escaped and the username quote-escaped. The
                // uppercased hash is inserted as is. Whether case matters in the comparison
                // depends on the column collation, as the inline notes say.
                string sql = @"use [" + (Definintions.Instance.CurrentDatabase ?? string.Empty).Replace("]", "]]") + @"]; SELECT 
                                               case when count(*)>0 then 1 else 0 end as [IsExisting] 
                                               FROM [dbo].[DataUsers] du
                                               where du.[Username] = '" + (username ?? string.Empty).Replace("'", "''") + @"' and    /* not casesensitive */
	                                                 du.[Password] = '" + passwordMD5 + @"' and /* not casesensitive */
                                                     isnull(du.[IsActive], 0) != 0";


                System.Data.DataTable lt = SqlExecuter.SqlExec.ExecuteQuery(sql, true);

                if (lt != null && lt.Rows.Count > 0)
                {
                    // A count(*) query always returns one row, holding 1 or 0. The value is
                    // compared as the text "1".
                    string res = lt.Rows[0]["IsExisting"].ToString();
                    if (res == "1")
                        result = true;
                }         
            }
            catch (Exception ex)
            {
                Logger.Log(ex);

            }

            return result;
        }

    }
}
