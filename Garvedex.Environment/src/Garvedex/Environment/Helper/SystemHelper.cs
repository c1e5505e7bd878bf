/*
 * Answers questions about the local system: the current Windows account name, whether any network
 * is up, which SQL Server instances are installed and which databases a chosen server holds.
 * GetServerslist reads installed instance names from the registry and turns to network enumeration
 * only when the registry yields none. The listing methods log and swallow every exception, so
 * callers get a possibly empty list instead of an error. GetDatabaselist takes a server name in
 * the same form GetServerslist builds and connects with Windows integrated security.
 */
namespace Garvedex.Environment.Helper
{
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Sql;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Net.NetworkInformation;
    using System.Security.Principal;

    /// <summary>
    /// Provides Methods for Windows, Registry, SQL
    /// </summary>
    public static class SystemHelper
    {
        /// <summary>
        /// Gets the currrent user name on windows.
        /// </summary>
        /// <returns>The user name</returns>
        public static string GetCurrrentUser()
        {
            return WindowsIdentity.GetCurrent().Name;
        }

        /// <summary>
        /// Determines whether a network connection is available.
        /// </summary>
        /// <returns><c>true</c> if a network is available; otherwise, <c>false</c></returns>
        public static bool CheckInternetConnection()
        {
            // GetIsNetworkAvailable is true when any interface other than loopback or tunnel is
            // up.
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// A list of server instances running on the local machine
        /// </summary>
        /// <returns>The server instances list</returns>
        public static List<string> GetServerslist()
        {
            var serverNameList = new List<string>();

            try
            {
                // On a 64-bit OS, 64-bit and 32-bit SQL Server installs register under separate
                // registry views, so both are read, and an instance listed in both appears twice.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    using (var localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                    {
                        foreach (var instance in ListLocalSqlInstances(localKey))
                        {
                            serverNameList.Add(instance);
                        }  
                    }

                    using (var localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                    {
                        foreach (var instance in ListLocalSqlInstances(localKey))
                        {
                            serverNameList.Add(instance);
                        }
                    }
                }
                else
                {
                    // On a 32-bit OS the default view is the only one there is.
                    foreach (var instance in ListLocalSqlInstances(Registry.LocalMachine))
                    {
                        serverNameList.Add(instance);
                    }
                }

                // The slower network enumeration runs only when the registry gave no instance at
                // all.
                if (serverNameList == null || serverNameList.Count == 0)
                {
                    serverNameList = GetAlternativServerslist();
                }
            }
            catch (Exception ex)
            {
                // Instances added before the exception are kept, and they are still sorted and
                // returned.
                Logger.Log(ex.Message);
            }

            // Uses the default string comparer, so for example PC1 sorts before PC1\SQLEXPRESS.
            var output = serverNameList.OrderBy(x => x).ToList();

            return output;
        }

        /// <summary>
        /// Asks SqlDataSourceEnumerator for the SQL Server instances visible on the network, and
        /// returns an empty list when it finds none or throws.
        /// </summary>
        private static List<string> GetAlternativServerslist()
        {
            var serverNameList = new List<string>();
            try
            {
                var instance = SqlDataSourceEnumerator.Instance;
                var table = instance.GetDataSources();
                if (table != null && table.Rows.Count > 0)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        // Joins server and instance with a backslash only when the instance column
                        // is non-empty: DBHOST with SQLEXPRESS gives DBHOST\SQLEXPRESS, and DBHOST
                        // with an empty instance gives DBHOST.
                        serverNameList.Add(row[table.Columns["ServerName"]].ToString() + (!string.IsNullOrEmpty(row[table.Columns["InstanceName"]].ToString()) ? "\\" : string.Empty) + row[table.Columns["InstanceName"]].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex.Message);
            }

            return serverNameList;
        }

        /// <summary>
        /// Returns an empty sequence when the SQL Server key or its InstalledInstances value is
        /// absent.
        /// </summary>
        private static IEnumerable<string> ListLocalSqlInstances(RegistryKey hive)
        {
            using (var instanceKey = hive.OpenSubKey(@"Software\Microsoft\Microsoft SQL Server", false))
            {
                if (instanceKey == null)
                    return Enumerable.Empty<string>();

                // InstalledInstances is a multi-string value, and the 'as' cast yields null if the
                // value has any other type.
                var instances = instanceKey.GetValue("InstalledInstances") as string[];

                if (instances == null)
                    return Enumerable.Empty<string>();

                for (var i = 0; i < instances.Length; i++)
                {
                    // The default instance is addressed by machine name alone and named instances
                    // as MACHINE\NAME, so on PC1 the values {MSSQLSERVER, SQLEXPRESS} become {PC1,
                    // PC1\SQLEXPRESS}.
                    if (string.Equals(instances[i], "MSSQLSERVER", StringComparison.OrdinalIgnoreCase))
                        instances[i] = Environment.MachineName;
                    else
                        instances[i] = Environment.MachineName + @"\" + instances[i];
                }

                // The array was rewritten in place and is fully built, so it stays usable after
                // the key is disposed.
                return instances;
            }
        }

        /// <summary>
        /// Gets the databaselist.
        /// </summary>
        /// <param name="selectedServer">The selected server.</param>
        /// <returns>List of Datanames</returns>
        public static List<string> GetDatabaselist(string selectedServer)
        {
            var output = new List<string>();

            try
            {
                // A null or empty server name returns an empty list without connecting.
                if (!string.IsNullOrEmpty(selectedServer))
                {
                    // Connection string
                    var connectionString = new SqlConnectionStringBuilder { DataSource = selectedServer, IntegratedSecurity = true }.ConnectionString;

                    // instantiate SqlConnection
                    SqlConnection connection = new SqlConnection(connectionString);

                    // open SqlConnection
                    connection.Open();

                    // Get all databases
                    DataTable databases = connection.GetSchema("Databases");

                    // load database names into Select Control
                    foreach (DataRow database in databases.Rows)
                        output.Add(database[databases.Columns["database_name"]].ToString() ?? "");

                    // close SqlConnection
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                // A failed connection or login is only logged, and the names read before the
                // failure are still returned.
                Logger.Log(ex.Message);
            }

            return output;
        }
    }
}
