namespace Garvedex.NortaDor
{
    using System;

    /// <summary>
    /// The log of the registry export: entries in the layout of the pathology import's log,
    /// written to this library's Commons.LogFilePath.
    /// </summary>
    public static class Logging
    {
        public static void Log(string SendingMethode, Exception ex) => PathoLibrary.Logging.Log(SendingMethode, ex, Commons.LogFilePath);

        public static void Log(string SendingMethode, string Message) => PathoLibrary.Logging.Log(SendingMethode, Message, Commons.LogFilePath);
    }
}
