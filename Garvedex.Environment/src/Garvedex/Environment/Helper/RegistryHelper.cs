/*
 * Reads and writes application settings under one root key in the current user's registry hive.
 * The short section names "sql", "set" and "print" are turned into subkey paths, and ReadKey is
 * the single read path that ReadIntKey and ReadStringKey convert from. ReadRegistry copies
 * general, database and print settings into the shared Definintions instance.
 * GetPrinterParameterFromReg fills the static printer settings and splits composite values such as
 * "x;y" offsets. ReadKey logs failures and returns null, but conversions done by callers can still
 * throw.
 */
using System;
using System.Text.RegularExpressions;
using Garvedex.Environment.Utilities;
using Microsoft.Win32;

namespace Garvedex.Environment.Helper
{
    public class RegistryHelper
    {
        /// <summary>
        /// The registry calls take a full key name that starts with the hive name, so the section
        /// subkey is appended to this root.
        /// </summary>
        private const string rRoot = @"HKEY_CURRENT_USER\Software\GalvaRix\GarveDex\";
        private const string Versioning = @"09.02.2017 V.1.0.0.004";

        private static string PathDecode(string ReqValue = "")
        {
            var rPath = string.Empty;

            // Empty or unknown section names produce an empty path. Registry.GetValue and SetValue
            // reject such a name with an ArgumentException, which ReadKey and WriteKey catch and
            // log.
            if (string.IsNullOrEmpty(ReqValue) || ReqValue.Length < 3) return rPath;

            switch (ReqValue.ToLower().Trim())
            {
                case "sql":
                    rPath = rRoot + @"SqlConnection\";
                    break;
                case "set":
                    rPath = rRoot + @"Settings\";
                    break;
                case "print":
                    rPath = rRoot + @"Settings\Print\";
                    break;
            }

            return rPath;
        }
        

        public static void ReadRegistry()
        {
            // A single try covers every assignment, so the first conversion that throws stops the
            // rest, and later settings keep their previous values.
            try
            {
                // A missing language value, or one stored as something other than a string, falls
                // back to "en-GB".
                Global.Definintions.Instance.CurrentLanguage = ReadStringKey("set", "Language") ?? "en-GB";
                var rLastUpdate = ReadKey("set", "LastUpdateDate") as string;
                if (!string.IsNullOrEmpty(rLastUpdate))
                {
                    var cLastUpdate = DateStringConverter.ToGarvedexDateTime(rLastUpdate, "mm/dd/yyyy");
                    Global.Definintions.Instance.LastUpdateDate = cLastUpdate;
                }

                Global.Definintions.Instance.CurrentHiobsSqlConnection = ReadStringKey("sql", "HiobsSqlConnection");
                Global.Definintions.Instance.CurrentSqlConnection = ReadStringKey("sql", "SqlConnection");
                Global.Definintions.Instance.CurrentDatabase = ReadStringKey("sql", "Database");
                Global.Definintions.Instance.CurrentServer = ReadStringKey("sql", "Server");
                Global.Definintions.Instance.CurrentSpool = ReadStringKey("sql", "Spool");
                Global.Definintions.Instance.CurrentHiobsDatabase = ReadStringKey("sql", "HiobsDatabaseName");
                Global.Definintions.Instance.CurrentHiobsServer = ReadStringKey("sql", "HiobsServer");
                // Convert.ToBoolean on a null string gives false, so a missing value means false.
                // Text other than "true" or "false" in any case throws a FormatException and ends
                // the method.
                Global.Definintions.Instance.HiobsIntegratedSecurity = Convert.ToBoolean(ReadStringKey("sql", "HiobsIntSecurity"));
                // ReadIntKey turns a missing value into 0, because Convert.ToInt32 on a null
                // object returns 0.
                Global.Definintions.Instance.SendingShippingAddress = ReadIntKey("set", "ShippingAddress");
                Global.Definintions.Instance.CurrentCenter = ReadStringKey("set", "CurrentCenter");
                Global.Definintions.Instance.CurrentDomain = ReadStringKey("set", "Domain");
                // Integrated security stays on unless LoginType is exactly the string "1". A
                // missing value or a non-string value counts as integrated.
                Global.Definintions.Instance.IntegratedSecurity = ReadStringKey("set", "LoginType") != "1";
                Global.Definintions.Instance.EmailPort = ReadIntKey("set", "EmailPort");
                Global.Definintions.Instance.EmailHost = ReadStringKey("set", "EmailHost");
                Global.Definintions.Instance.DefaultLabel = ReadIntKey("print", "Default Label");
                // The object overload of Convert.ToBoolean accepts a DWORD (non-zero means true)
                // as well as "True" or "False" text, and treats a missing value as false.
                Global.Definintions.Instance.PatientIDPrint = Convert.ToBoolean(ReadKey("print", "PatientIDPrint"));
                Global.Definintions.Instance.LargeLabel = Convert.ToBoolean(ReadKey("print", "LargeLabel"));
                Global.Definintions.Instance.PatientStudyIDEncoded = Convert.ToBoolean(ReadKey("print", "PatientStudyIDEncoded"));
                Global.Definintions.Instance.PrinterName = ReadStringKey("print", "PrinterName");
                Global.Definintions.Instance.CloseAfterPrinting = Convert.ToBoolean(ReadKey("print", "CloseAfterPrinting"));
                Global.Definintions.Instance.LabelTemplateName = ReadStringKey("print", "DefaultPrintingTemplate");
                var boxType = ReadIntKey("set", "DefaultBoxType");
                // A missing or zero box type is stored as 1.
                Global.Definintions.Instance.DefaultBoxType = boxType == 0 ? 1 : boxType;
                Global.Definintions.Instance.ShowSpecialTypes = ReadIntKey("set", "ShowSpecialTypes");
            }
            catch (Exception e)
            {
                Logger.Log(e.ToString());
            }
        }

        public static bool WriteKey(string pKey, string sKey, string value)
        {
            try {
                // SetValue creates the subkey if it does not exist and stores the value as a
                // string. False tells the caller the write did not happen.
                Registry.SetValue(PathDecode(pKey), sKey, value);
            } catch(Exception err)
            {
                Logger.Log(err);
                return false;
            }
            return true;
        }

        public static int ReadIntKey(string pKey, string sKey, string value = null)
        {
            // A missing value gives 0, and text that is not a number throws a FormatException,
            // which this method does not catch.
            return Convert.ToInt32(ReadKey(pKey, sKey));
        }

        public static string ReadStringKey(string pKey, string sKey, string value = null)
        {
            // The `as` cast yields null both for a missing value and for a value stored with a
            // non-string type such as a DWORD.
            return ReadKey(pKey, sKey) as string;
        }

        public static object ReadKey(string pKey, string sKey, string value = null)
        {
            if (string.IsNullOrEmpty(pKey) || string.IsNullOrEmpty(sKey))
            {
                Logger.Log("Missing Key: " + pKey + " - " + sKey);
                return null;
            }

            try
            {
                // GetValue returns null when the subkey is missing and returns the given default
                // when only the value name is missing. With the default null, both cases are
                // logged as not found.
                var obj = Registry.GetValue(PathDecode(pKey), sKey, value);
                if (obj == null)
                {
                    Logger.Log("No Registry Entry Found: " + pKey + " - " + sKey);
                }
                return obj;
            }
            catch(Exception err)
            {
                Logger.Log(err);
                return null;
            }
        }

        public static void GetPrinterParameterFromReg()
        {
            // Every value read here with ToString must exist, because a missing one throws a
            // NullReferenceException; this method catches nothing, so the exception reaches its
            // caller.
            CurrentStaticPrinterSettings.p_PrinterName = ReadKey("print", "PrinterName").ToString();
            CurrentStaticPrinterSettings.p_CurrentPrinterName = ReadKey("print", "PrinterName").ToString();
            CurrentStaticPrinterSettings.p_PrinterIP = ReadKey("print", "PrinterIP").ToString();
            CurrentStaticPrinterSettings.p_PrinterPort = ReadKey("print", "PrinterPort").ToString();
            CurrentStaticPrinterSettings.PrintSpeed = ReadKey("print", "PrintSpeed").ToString();
            string IsNetPrinter = ReadKey("print", "IsNetPrinter").ToString();
            // "true" in any case or "1" turns on network printing, and any other text turns it
            // off.
            if ((IsNetPrinter.ToLower() == "true") || (IsNetPrinter != null && IsNetPrinter.ToString() == "1"))
                CurrentStaticPrinterSettings.p_IsNetPrinter = true;
            else
                CurrentStaticPrinterSettings.p_IsNetPrinter = false;
            // The darkness text holds both settings: its first run of digits becomes Darkness and
            // its first letter becomes Printingmode, so "12B" gives 12 and "B". Text without any
            // digit makes Convert.ToInt32 fail on an empty match.
            string DarknessString = ReadKey("print", "Darkness").ToString();
            Regex re = new Regex(@"\d+", RegexOptions.IgnoreCase);
            CurrentStaticPrinterSettings.Darkness = Convert.ToInt32(re.Match(DarknessString).ToString());
            CurrentStaticPrinterSettings.Timer = ReadIntKey("print", "Timer");
            // A missing or zero timer is stored as 1.
            if (CurrentStaticPrinterSettings.Timer == 0) CurrentStaticPrinterSettings.Timer = 1;
            CurrentStaticPrinterSettings.Rotation = ReadIntKey("print", "Rotation");
            CurrentStaticPrinterSettings.Linespacing = ReadIntKey("print", "Linespacing");

            re = new Regex(@"[A-Z]", RegexOptions.IgnoreCase);
            string printingmode = re.Match(DarknessString).ToString();
            CurrentStaticPrinterSettings.Printingmode = printingmode;

            CurrentStaticPrinterSettings.Fontsize = ReadIntKey("print", "Fontsize");


            // The value is read once to test whether it exists and again to convert it. When it is
            // missing, the delta is 0.
            if (ReadKey("print", "FontsizeDelta") != null)
            {
                int FontsizeDiff = ReadIntKey("print", "FontsizeDelta");
                CurrentStaticPrinterSettings.FontsizeDiff = FontsizeDiff;
            }
            else CurrentStaticPrinterSettings.FontsizeDiff = 0;

            if (ReadKey("print", "UseDelta") != null)
            {
                // Any non-zero number turns the delta on.
                Boolean UseDelta = ReadIntKey("print", "UseDelta") == 0 ? false : true;
                CurrentStaticPrinterSettings.UseDelta = UseDelta;
            }
            else CurrentStaticPrinterSettings.UseDelta = false;

            CurrentStaticPrinterSettings.Codepage = ReadKey("print", "Codepage").ToString();

            string offset = ReadKey("print", "Offset_PrintArea").ToString();
            // Offsets are stored as "x;y". For example, "5;-3" sets X to 5 and Y to -3, extra
            // parts are ignored, and a value without ';' leaves the previous offsets unchanged.
            string[] offsets = offset.Split(';');
            if (offset.Split(';').Length > 1)
            {
                CurrentStaticPrinterSettings.XOffsetLabel = Convert.ToInt32(offsets[0]);
                CurrentStaticPrinterSettings.YOffsetLabel = Convert.ToInt32(offsets[1]);
            }

            string offsetCode = ReadKey("print", "Offset_QRCode").ToString();
            string[] offsetsCode = offsetCode.Split(';');
            if (offsetCode.Split(';').Length > 1)
            {
                CurrentStaticPrinterSettings.XOffsetQR = Convert.ToInt32(offsetsCode[0]);
                CurrentStaticPrinterSettings.YOffsetQR = Convert.ToInt32(offsetsCode[1]);
            }

            string offsetText = ReadKey("print", "Offset_TextArea").ToString();
            string[] offsetsText = offsetText.Split(';');
            if (offsetText.Split(';').Length > 1)
            {
                CurrentStaticPrinterSettings.XOffsetText = Convert.ToInt32(offsetsText[0]);
                CurrentStaticPrinterSettings.YOffsetText = Convert.ToInt32(offsetsText[1]);
            }
        }
    }
}
