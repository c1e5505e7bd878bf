/*
 * Backs up a SQL Server database to a .bak file, but only after a query confirms that the current
 * login is a sysadmin. It also tests whether a directory's access rules grant write access. BackUp
 * sends both statements through the shared SqlExecuter.SqlExec instance, while
 * HasWritePermissionOnDir reads only the file system ACL.
 */
using System;
using System.IO;
using System.Security.Principal;
using Garvedex.Environment;
using Garvedex.Global;
using System.Security.AccessControl;

namespace Garvedex.Models.Export
{
    public static class BackupHelper
    {
        public static void BackUp(string dbName,string folderPath)
        {
            // For a database Sales the name is Sales_ followed by milliseconds, day, month and
            // year joined by underscores, then .bak. No hours or minutes are included, so two
            // backups with the same name overwrite each other under WITH INIT.
            string fileName = dbName + "_" + System.DateTime.Now.ToString("fff_dd_MM_yyyy") + ".bak";
            SqlExecuter sqlExec = SqlExecuter.SqlExec;
            // Yields 1 only when system_user is a server principal that IS_SRVROLEMEMBER reports
            // as a sysadmin member; otherwise the query returns no row.
            object o = sqlExec.ExecuteScalar(@"SELECT top 1 1
	                                                            -- NAME
	                                                            --,type_desc
	                                                            --,is_disabled
                                                            FROM master.sys.server_principals
                                                            WHERE IS_SRVROLEMEMBER('sysadmin', NAME) = 1
	                                                            AND NAME = (
		                                                            SELECT system_user
		                                                            );");
            int r;
            if(o!=null && int.TryParse(o.ToString(),out r) && r==1)//means user have right to run backup
            {                     
                // The target is folderPath, a backslash and fileName. Single quotes in the path
                // parts are doubled for the string literal, ] in the name is doubled for the
                // bracketed identifier, and a null folder or name becomes empty. WITH INIT
                // replaces backup sets already in that file.
                sqlExec.ExecuteNonQuery(string.Format(@"BACKUP DATABASE [{1}]
                                                      TO DISK = '{2}\{0}' 
                                                      WITH INIT;", fileName.Replace("'", "''"), (dbName ?? string.Empty).Replace("]", "]]"), (folderPath ?? string.Empty).Replace("'", "''")));
            }
            else
            {
                throw new Exception("Backup: User does not have right to run.User need to be database system admin to take backup.");
            }


        }

        /// <summary>
        /// Returns true when at least one explicit or inherited Allow rule covers the full Write
        /// right and no Deny rule does. An UnauthorizedAccessException while reading the ACL yields
        /// false, and other exceptions from GetAccessControl propagate.
        /// </summary>
        public static bool HasWritePermissionOnDir(string path)
        {
            bool allow = false;
            bool deny = false;
            DirectorySecurity security= null;
            try
            {
                security = Directory.GetAccessControl(path);
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }

            if (security==null)
                return false;
            var accessRules = security.GetAccessRules(true, true,typeof(SecurityIdentifier));
            if (accessRules == null)
                return false;

            foreach (FileSystemAccessRule rule in accessRules)
            {
                // FileSystemRights.Write combines several write bits, so a rule that grants or
                // denies only some of them, such as WriteData alone, is skipped.
                if ((FileSystemRights.Write & rule.FileSystemRights) != FileSystemRights.Write)
                {
                    continue;
                }

                if (rule.AccessControlType == AccessControlType.Allow)
                    allow= true;

                else if (rule.AccessControlType == AccessControlType.Deny)
                    deny= true;
            }

            return allow && !deny;
        }
    }
}
