/*
 * Holds process-wide static settings shared across the library. Database builds its connection
 * string from the server, user, password and timeout values and keeps its one live connection in
 * sCon, and Logging writes to LogFilePath.
 */
using System;
using System.Data.SqlClient;

namespace Garvedex.PathoLibrary
{
    public class Commons
    {
        public static string Version { get; set; } = "1.0000";
        public static string SettingFileName { get; set; } = "Setting.config.xml";
        public static string LogFilePath { get; set; }
        public static string ServerName { get; set; }
        public static string DatabaseName { get; set; }
        public static string TableScheme { get; set; }
        public static string TableName { get; set; }
        public static string UserID { get; set; }
        public static string UserPwd { get; set; }
        public static SqlConnection sCon { get; set; }
        public static string ConnectionTimeOut { get; set; } = "120";
    }
}
