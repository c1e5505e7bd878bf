/*
 * Appends timestamped entries for exceptions and text messages to one log file whose path comes
 * from Definintions.Instance. ExistsFile is meant to run first, so the file exists and starts
 * empty. After that, each Log call opens the file, appends to it and closes it on its own.
 */
using System;
using System.IO;
using Garvedex.Global;

namespace Garvedex.Environment
{
    public static class Logger
    {
        public static void ExistsFile()
        {
            try
            {
                if (!File.Exists(Definintions.Instance.LogFileFolderPathOwnLogger))
                {
                    // File.Create returns an open stream, and closing it at once releases the
                    // handle so the later AppendText calls can open the file.
                    var f = File.Create(Definintions.Instance.LogFileFolderPathOwnLogger);
                    f.Close();
                }
                else
                {
                    // An existing file is emptied rather than kept, so entries from earlier runs
                    // are dropped.
                    ClearFile();
                }
            }
            catch (Exception )
            {
                throw;
            }
        }

        public static bool ClearFile()
        {
            try
            {
                File.WriteAllText(Definintions.Instance.LogFileFolderPathOwnLogger, string.Empty);
                return true;
            }
            catch (Exception )
            {
                throw;
            }
        }

        public static bool CloseLogFile()
        {
            try
            {
                // AppendText creates the file if it is missing, so this returns true without
                // writing anything.
                using (var writer = File.AppendText(Definintions.Instance.LogFileFolderPathOwnLogger))
                {
                    writer.Close();
                    return true;
                }
            }
            catch (Exception )
            {
                throw;
            }
        }

        public static void Log(Exception ex)
        {
            using (var writer = File.AppendText(Definintions.Instance.LogFileFolderPathOwnLogger))
            {
                writer.WriteLine(DateTime.Now);
                writer.WriteLine("Source        - " + ex.Source);
                writer.WriteLine("Message       - " + ex.Message);
                writer.WriteLine("Inner Message - " + ex.InnerException?.Message);
                writer.WriteLine("StackTrace    - " + ex.StackTrace);
                writer.WriteLine("-------------");
                writer.Close();
            }
            // Recursing on the inner exception writes one block per exception in the chain, so an
            // exception with two nested inner ones gives three blocks.
            if (ex.InnerException != null) Log(ex.InnerException);
        }

        public static void Log(string message)
        {
            using (var writer = File.AppendText(Definintions.Instance.LogFileFolderPathOwnLogger))
            {
                writer.WriteLine(DateTime.Now);
                writer.WriteLine(message);
                writer.WriteLine("-------------");
                writer.Close();
            }
        }
    }
}
