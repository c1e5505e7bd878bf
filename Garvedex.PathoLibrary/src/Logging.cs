/*
 * Appends plain-text entries to a log file, each starting with a local timestamp and ending with a
 * dashed line. One overload records an exception and the other a message.
 */
using System;
using System.IO;

namespace Garvedex.PathoLibrary
{
    public static class Logging
    {
        /// <summary>
        /// Appends one dated entry for an exception to the file at logFilePath, or else at
        /// Commons.LogFilePath; that path must be set before the first call or the StreamWriter
        /// constructor throws.
        /// </summary>
        public static void Log(string SendingMethode, Exception ex, string logFilePath = null)
        {

            using (StreamWriter sw = new StreamWriter(logFilePath ?? GetLogFilePath(), true))
            {

                sw.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                sw.WriteLine("Source        - " + ex.Source);
                sw.WriteLine("SourceMethode - " + SendingMethode);
                sw.WriteLine("Message       - " + ex.Message);
                // The null-conditional leaves this line's text empty when there is no inner
                // exception.
                sw.WriteLine("Inner Message - " + ex.InnerException?.Message);
                sw.WriteLine("StackTrace    - " + ex.StackTrace);
                sw.WriteLine("-------------");
                sw.Close();

            }
        }

        /// <summary>
        /// Writes the same entry shape as the exception overload, with only the sending method and
        /// the message. The file is opened in append mode once per call and created if missing.
        /// </summary>
        public static void Log(string SendingMethode, string Message, string logFilePath = null)
        {

            using (StreamWriter sw = new StreamWriter(logFilePath ?? GetLogFilePath(), true))
            {

                sw.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                sw.WriteLine("SourceMethode - " + SendingMethode);
                sw.WriteLine("Message       - " + Message);
                sw.WriteLine("-------------");
                sw.Close();

            }
        }

        /// <summary>
        /// Reads Commons.LogFilePath at every call, so a later change takes effect on the next
        /// entry.
        /// </summary>
        private static string GetLogFilePath()
        {
            string ToReturn = string.Empty;

            ToReturn = Commons.LogFilePath;
            return ToReturn;
        }

    }
}
