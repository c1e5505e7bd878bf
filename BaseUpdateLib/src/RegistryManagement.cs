/*
 * Writes per-user registry values under HKCU from a list of entries, choosing each value by the
 * entry's context: a mapped database name, the server name, a rebuilt connection string or the
 * user name, all taken from CommonData. ManageRegistry opens the HKCU root into the RegKey field,
 * which CreateSubKeyValue and GetValueFromSubKey both use, so those helpers only work while a
 * ManageRegistry call is running. BackupRegistry separately exports HKCU\Software\BaseUpdateLib to
 * a .reg file on the desktop by running reg.exe.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace BaseUpdateLib
{
    public class RegistryManagement
    {
        public void ManageRegistry(List<RegEntries> lRegen)
        {
            List<RegEntries> nReg = new List<RegEntries>();

            // Opens the HKCU root when not already open; it is closed and reset to null at the end
            // of the call, so a second call on the same instance opens it again.
            if (RegKey is null)
                RegKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default);
            // Each attribute of each entry is handled by its Context, compared without case; the
            // four checks are separate ifs, and a context matching none of them writes nothing.
            // Failures are caught per attribute, so one bad entry does not stop the rest.
            foreach (RegEntries regEntry in lRegen)
            {
                foreach (RegistryAttributes r in regEntry.Entries)
                {
                    if (r.Context.Equals("Db", System.StringComparison.OrdinalIgnoreCase))
                    {
                        try
                        {
                            // Maps the XML database name in r.Value to its new name; no match
                            // gives null, and more than one match makes SingleOrDefault throw,
                            // which the catch swallows so that attribute is skipped.
                            var srcBase = CommonData.SourceDataBases.Where(x => x.DatabaseNameFromXML.Equals(r.Value, StringComparison.OrdinalIgnoreCase))
                                .Select(x => x.DatabaseNameNew).SingleOrDefault();
                            CreateSubKeyValue(r, r.Key, srcBase);
                        }
                        catch(Exception e)
                        {
                            string str = e.Message;
                        }
                    }
                    if (r.Context.Equals("SRV", System.StringComparison.OrdinalIgnoreCase))
                    {
                        try
                        {
                            CreateSubKeyValue(r, r.Key, CommonData.ServerName);
                        }
                        catch (Exception e)
                        {
                            string str = e.Message;
                        }
                    }
                    if (r.Context.Equals("ConStr", System.StringComparison.OrdinalIgnoreCase))
                    {
                        string check = string.Empty;
                        // Reads the connection string already stored at the same path and key so
                        // its other settings are kept; an absent subkey or value yields an empty
                        // string, which gives an empty builder.
                        check = GetValueFromSubKey(r.RegistryPath, r.Key);
                        SqlConnectionStringBuilder scsb = new SqlConnectionStringBuilder(check);
                        try
                        {
                            // Only catalog, server and user ID are replaced; for example, a stored
                            // value that carries a password keeps it, while Data Source and
                            // Initial Catalog take the current server and the new database name.
                            scsb.InitialCatalog = CommonData.SourceDataBases.Where(x => x.DatabaseNameFromXML.Equals(r.Value, StringComparison.OrdinalIgnoreCase))
                                .Select(x => x.DatabaseNameNew).SingleOrDefault();
                            scsb.DataSource = CommonData.ServerName;
                            scsb.UserID = CommonData.UserName;
                            CreateSubKeyValue(r, r.Key, scsb.ConnectionString);
                            scsb = null;
                        }
                        catch (Exception e)
                        {
                            string str = e.Message;
                        }
                    }
                    if (r.Context.Equals("CLIG", System.StringComparison.OrdinalIgnoreCase))
                    {
                        // Needs no try of its own, because CreateSubKeyValue already swallows its
                        // errors.
                        CreateSubKeyValue(r, r.Key, CommonData.UserName);
                    }
                }
            }

            RegKey.Close();
            RegKey = null;
        }

        /// <summary>
        /// CreateSubKey opens the path relative to the HKCU root in RegKey, creating any missing
        /// levels; the value is always written as a string, and any failure, such as a null value,
        /// is ignored, so nothing is written.
        /// </summary>
        private void CreateSubKeyValue(RegistryAttributes r, string key, string value)
        {
            try
            {
                RegistryKey sk = RegKey.CreateSubKey(r.RegistryPath);
                sk.SetValue(key, value, RegistryValueKind.String);
                sk.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the stored value as text, or an empty string when the subkey or value is missing
        /// or the read fails; a missing value makes GetValue return null, and ToString then throws
        /// into the catch.
        /// </summary>
        private string GetValueFromSubKey(string subKeyPath, string value)
        {
            string str = string.Empty;

            #region Registry
            try
            {
                RegistryKey rs = RegKey.OpenSubKey(subKeyPath);
                str = rs.GetValue(value).ToString();
                rs.Close();
            }
            catch (Exception)
            {
            }
            #endregion

            return str;
        }

        public void BackupRegistry()
        {
            string Desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);//Gets the desktop path

            // A separate instance runs the export, so this instance's registry root and process
            // fields are left as they are.
            RegistryManagement ru = new RegistryManagement();

            // The timestamp, down to the second, keeps successive backups apart; two calls within
            // the same second share one file name, and /y lets reg.exe overwrite it.
            ru.RegistryManagementExport(@"HKCU\Software\BaseUpdateLib", Path.Combine(Desktop, "BaseUpdateLib_Registry_export_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".reg"));
        }
        private void RegistryManagementExport(String sRegistryKey, String sFileName)
        {
            try
            {
                // The new process is stored both in the RegistryProc field and in the using
                // variable, so it replaces the one the constructor created, and the using block
                // disposes it.
                using (Process RegistryProcess = RegistryProc = new Process())
                {
                    RegistryProc.StartInfo.FileName = "reg.exe";
                    RegistryProc.StartInfo.UseShellExecute = false;
                    RegistryProc.StartInfo.RedirectStandardOutput = true;
                    RegistryProc.StartInfo.RedirectStandardError = true;
                    RegistryProc.StartInfo.CreateNoWindow = true;
                    // Quotes around the key and the file name keep paths that contain spaces as
                    // single arguments; /y answers the overwrite prompt.
                    RegistryProc.StartInfo.Arguments = " EXPORT " + "\"" + sRegistryKey + "\" \"" + sFileName + "\" /y";
                    RegistryProc.Exited += new EventHandler(p_Exited); ;
                    RegistryProc.Start();

                    // Output and error text are read to the end before waiting and are then
                    // discarded; any failure to start or run reg.exe is swallowed, so the caller
                    // gets no sign of a failed export.
                    string output = RegistryProc.StandardOutput.ReadToEnd();
                    string error = RegistryProc.StandardError.ReadToEnd();

                    RegistryProc.WaitForExit();
                    RegistryProc.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        private void p_Exited(object sender, EventArgs e)
        {

        }
        public RegistryManagement()
        {
            RegistryProc = new Process();
        }

        private RegistryKey RegKey;
        private Process RegistryProc;
}
}
