/*
 * Holds static state shared across the process, a SqlConnection and two name strings that start as
 * null. It also tests the current Windows account name for fixed substrings.
 */
using System;
using System.Security.Principal;
using System.Windows;
using System.Data.SqlClient;
using System.Collections.Concurrent;
using Ude;

namespace Garvedex.TIARAextension
{
    public partial class Commons
    {
        public static SqlConnection sCon { get; set; }
        public static string GarvedexTPHivName { get; set; } = null;
        public static string GarvedexTiaraName { get; set; } = null;
        public static bool IsUni()
        {
            bool ret = false;
            string username = WindowsIdentity.GetCurrent().Name;
            ret = !string.IsNullOrEmpty(username) && username.IndexOf(@"mek\",StringComparison.OrdinalIgnoreCase) >= 0;
            return ret;
        }
        public static bool IsLocal()
        {
            bool ret = false;
            string username = WindowsIdentity.GetCurrent().Name;
            // Same test as IsUni, with a different substring.
            ret = !string.IsNullOrEmpty(username) && username.IndexOf(@"522\",StringComparison.OrdinalIgnoreCase) >= 0;
            return ret;
        }
    }
}
