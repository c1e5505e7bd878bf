/*
 * Holds process-wide printer and label settings as static properties, each backed by a private
 * static field, and raises the static PropertyChanged event only when a setter receives a value
 * that differs from the stored one. Because the class is static, the event sender is the class's
 * Type rather than an instance, so handlers should not expect an object sender. A few helpers turn
 * stored values into text: the darkness and offset helpers read Darkness, XOffsetLabel and
 * YOffsetLabel, while the two font helpers map Fontsize through fixed tables. No setter validates
 * its input, so any int or string, including null, can be stored.
 */
using System;
using System.ComponentModel;


namespace Garvedex.Environment
{
    public static class CurrentStaticPrinterSettings
    {
        /// <summary>
        /// Subscribers receive the property name as the string literal written in each setter, so
        /// renaming a property without changing its literal would leave handlers matching the old
        /// name.
        /// </summary>
        public static event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter calls this only after updating its backing field, so a handler that reads
        /// the property sees the new value; with no subscribers nothing is raised.
        /// </summary>
        static void NotifyPropertyChanged(string propertyName)
        {
            if(PropertyChanged != null)
                PropertyChanged(typeof(CurrentStaticPrinterSettings), new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Backing fields for the p_ printer properties; they start as null, false or zero until a
        /// setter runs.
        /// </summary>
        private static string _p_currentPrinterName;
        private static string _p_PrinterName;
        private static string _p_PrinterPort;
        private static string _p_PrinterIP;
        private static bool _p_IsNetPrinter;
        private static int _p_LabelxOffset;
        private static int _p_LabelyOffset;
        private static int _p_LabelDarkness;

        public static String p_PrinterName
        {
            get
            {
                return _p_PrinterName;
            }
            set {
                // The string != operator compares by value, so assigning an equal string raises no
                // event, while changing between null and a non-null value does.
                if (_p_PrinterName != value) {
                    _p_PrinterName = value;
                    NotifyPropertyChanged("p_PrinterName");
                }
            }
        }

        public static string p_CurrentPrinterName
        {
            get
            {
                return _p_currentPrinterName;
            }
            set
            {
                if (_p_currentPrinterName != value)
                {
                    _p_currentPrinterName = value;
                    NotifyPropertyChanged("p_CurrentPrinterName");
                }
            }
        }

        public static String p_PrinterIP
        {
            get
            {
                return _p_PrinterIP;
            }
            set
            {
                if (_p_PrinterIP != value)
                {
                    _p_PrinterIP = value;
                    NotifyPropertyChanged("p_PrinterIP");
                }
            }
        }

        public static String p_PrinterPort
        {
            get
            {
                return _p_PrinterPort;
            }
            set
            {
                if (_p_PrinterPort != value)
                {
                    _p_PrinterPort = value;
                    NotifyPropertyChanged("p_PrinterPort");
                }
            }
        }

        public static bool p_IsNetPrinter
        {
            get
            {
                return _p_IsNetPrinter;
            }
            set
            {
                if (_p_IsNetPrinter != value)
                {
                    _p_IsNetPrinter = value;
                    NotifyPropertyChanged("p_IsNetPrinter");
                }
            }
        }

        /// <summary>
        /// These p_Label offsets and p_LabelDarkness are separate from XOffsetLabel, YOffsetLabel
        /// and Darkness; the Add helpers below read only the latter, so setting these does not
        /// change their output.
        /// </summary>
        public static int p_LabelxOffset
        {
            get { return _p_LabelxOffset; }
            set { if (_p_LabelxOffset != value) { _p_LabelxOffset = value; NotifyPropertyChanged("p_LabelxOffset"); } }
        }

        public static int p_LabelyOffset
        {
            get { return _p_LabelyOffset; }
            set { if (_p_LabelyOffset != value) { _p_LabelyOffset = value; NotifyPropertyChanged("p_LabelyOffset"); } }
        }

        public static int p_LabelDarkness
        {
            get { return _p_LabelDarkness; }
            set { if (_p_LabelDarkness != value) { _p_LabelDarkness = value; NotifyPropertyChanged("p_LabelDarkness"); } }
        }

        /// <summary>
        /// Builds "^H" followed by the Darkness value and a newline; Darkness 15 gives "^H15\n",
        /// and the default 0 gives "^H0\n".
        /// </summary>
        public static string AddDarkness()
        {
            string darknessconfig = "^H" + Darkness.ToString() + "\n";
            return darknessconfig;
        }

        /// <summary>
        /// Adds the stored XOffsetLabel to the caller's default and returns the sum as text:
        /// XOffsetLabel 5 with xDefault 100 gives "105"; a negative offset can make the result
        /// negative.
        /// </summary>
        public static string AddxOffset(int xDefault)
        {
            return (XOffsetLabel + xDefault).ToString();
        }

        /// <summary>
        /// Works like AddxOffset but with YOffsetLabel: YOffsetLabel -3 with yDefault 40 gives
        /// "37".
        /// </summary>
        public static string AddyOffset(int yDefault)
        {
            return (YOffsetLabel + yDefault).ToString();
        }

        /// <summary>
        /// Maps an angle in degrees to an index string: 0 and 360 give "0", 90 gives "1", 180 gives
        /// "2", 270 gives "3". Any other value, such as 45 or -90, matches no case and returns an
        /// empty string.
        /// </summary>
        public static string GetRotationIndex(int Angel)
        {
            string result = string.Empty;

            switch (Angel)
            {
                case 0:
                    {
                        result = "0";
                        break;
                    }

                case 90:
                    {
                        result = "1";
                        break;
                    }

                case 180:
                    {
                        result = "2";
                        break;
                    }

                case 270:
                    {
                        result = "3";
                        break;
                    }

                case 360:
                    {
                        result = "0";
                        break;
                    }
            }

            return result;
        }

        private static bool _p_IsThermoDirect;

        public static bool p_IsThermoDirect
        {
            get { return _p_IsThermoDirect; }
            set { if (_p_IsThermoDirect != value) { _p_IsThermoDirect = value; NotifyPropertyChanged("p_IsThermoDirect"); } }
        }

        /// <summary>
        /// The only backing field here with a non-zero start value, so p_PrinterSpeed reads 7 until
        /// it is set.
        /// </summary>
        private static int _p_PrinterSpeed = 7;

        public static int p_PrinterSpeed
        {
            get { return _p_PrinterSpeed; }
            set { if (_p_PrinterSpeed != value) { _p_PrinterSpeed = value; NotifyPropertyChanged("p_PrinterSpeed"); } }
        }

        private static int _p_LabelRotation = 0;

        public static int p_LabelRotation
        {
            get { return _p_LabelRotation; }
            set { if (_p_LabelRotation != value) { _p_LabelRotation = value; NotifyPropertyChanged("p_LabelRotation"); } }
        }

        /// <summary>
        /// Maps Fontsize to one letter, from 6 giving "A" up to 30 giving "H" across eight listed
        /// sizes; any other size, including the default 0, returns an empty string. FontsizeDiff is
        /// not applied here.
        /// </summary>
        public static string p_LabelFontSize()
        {
            string p_LabelFontSize = string.Empty;

            switch (Fontsize)
            {
                case 6: { p_LabelFontSize = "A"; break; }
                case 8: { p_LabelFontSize = "B"; break; }
                case 10: { p_LabelFontSize = "C"; break; }
                case 12: { p_LabelFontSize = "D"; break; }
                case 14: { p_LabelFontSize = "E"; break; }
                case 18: { p_LabelFontSize = "F"; break; }
                case 24: { p_LabelFontSize = "G"; break; }
                case 30: { p_LabelFontSize = "H"; break; }
            }

            return p_LabelFontSize;
        }

        /// <summary>
        /// Looks up a base size for Fontsize, adds FontsizeDiff and returns that sum twice,
        /// separated by a comma: Fontsize 12 with FontsizeDiff 2 gives "45,45". An unlisted
        /// Fontsize leaves the base at 0, so the result is FontsizeDiff twice, for example "0,0".
        /// </summary>
        public static string p_LabelTTFSize()
        {
            int TTFSize = 0;

            switch (Fontsize)
            {
                case 6: { TTFSize = 20; break; }
                case 8: { TTFSize = 29; break; }
                case 10: { TTFSize = 36; break; }
                case 12: { TTFSize = 43; break; }
                case 14: { TTFSize = 50; break; }
                case 18: { TTFSize = 67; break; }
                case 24: { TTFSize = 86; break; }
                case 30: { TTFSize = 110; break; }
            }

            return (TTFSize + FontsizeDiff).ToString() + "," + (TTFSize + FontsizeDiff).ToString();
        }

        /// <summary>
        /// Backing fields for the unprefixed properties further down; like the p_ fields they start
        /// at zero, false or null.
        /// </summary>
        private static int m_xOffsetLabel;
        private static int m_yOffsetLabel;
        private static int m_xOffsetQr;
        private static int m_yOffsetQr;
        private static int m_xOffsetText;
        private static int m_yOffsetText;

        private static int m_timer;
        private static int m_linespacing;
        private static int m_rotation;
        private static int m_darkness;
        private static String m_printingmode;
        private static int m_fontsize;
        private static int m_fontsizediff;
        private static int _p_DeltaQR_x = 0;

        public static int p_DeltaQR_x
        {
            get { return _p_DeltaQR_x; }
            set { if (_p_DeltaQR_x != value) { _p_DeltaQR_x = value; NotifyPropertyChanged("p_DeltaQR_x"); } }
        }

        private static int _p_DeltaQR_y = 0;

        public static int p_DeltaQR_y
        {
            get { return _p_DeltaQR_y; }
            set { if (_p_DeltaQR_y != value) { _p_DeltaQR_y = value; NotifyPropertyChanged("p_DeltaQR_y"); } }
        }

        private static int _p_TextRowDistance = 0;

        public static int p_TextRowDistance
        {
            get { return _p_TextRowDistance; }
            set { if (_p_TextRowDistance != value) { _p_TextRowDistance = value; NotifyPropertyChanged("p_TextRowDistance"); } }
        }

        private static bool m_usedelta;
        private static String m_codepage;
        private static String m_printspeed;

        /// <summary>
        /// XOffsetLabel and YOffsetLabel are the values added by AddxOffset and AddyOffset.
        /// </summary>
        public static int XOffsetLabel
        {
            get { return m_xOffsetLabel; }
            set { if (m_xOffsetLabel != value) { m_xOffsetLabel = value; NotifyPropertyChanged("XOffsetLabel"); } }
        }

        public static int YOffsetLabel
        {
            get { return m_yOffsetLabel; }
            set { if (m_yOffsetLabel != value) { m_yOffsetLabel = value; NotifyPropertyChanged("YOffsetLabel"); } }
        }

        public static int XOffsetQR
        {
            get { return m_xOffsetQr; }
            set { if (m_xOffsetQr != value) { m_xOffsetQr = value; NotifyPropertyChanged("XOffsetQR"); } }
        }

        public static int YOffsetQR
        {
            get { return m_yOffsetQr; }
            set { if (m_yOffsetQr != value) { m_yOffsetQr = value; NotifyPropertyChanged("YOffsetQR"); } }
        }

        public static int XOffsetText
        {
            get { return m_xOffsetText; }
            set { if (m_xOffsetText != value) { m_xOffsetText = value; NotifyPropertyChanged("XOffsetText"); } }
        }

        public static int YOffsetText
        {
            get { return m_yOffsetText; }
            set { if (m_yOffsetText != value) { m_yOffsetText = value; NotifyPropertyChanged("YOffsetText"); } }
        }

        public static int Timer
        {
            get { return m_timer; }
            set { if (m_timer != value) { m_timer = value; NotifyPropertyChanged("Timer"); } }
        }

        public static int Linespacing
        {
            get { return m_linespacing; }
            set { if (m_linespacing != value) { m_linespacing = value; NotifyPropertyChanged("Linespacing"); } }
        }

        public static int Rotation
        {
            get { return m_rotation; }
            set { if (m_rotation != value) { m_rotation = value; NotifyPropertyChanged("Rotation"); } }
        }

        /// <summary>
        /// Darkness is the value AddDarkness writes after "^H".
        /// </summary>
        public static int Darkness
        {
            get { return m_darkness; }
            set { if (m_darkness != value) { m_darkness = value; NotifyPropertyChanged("Darkness"); } }
        }

        public static String Printingmode
        {
            get { return m_printingmode; }
            set { if (m_printingmode != value) { m_printingmode = value; NotifyPropertyChanged("Printingmode"); } }
        }

        /// <summary>
        /// Fontsize selects the entry in both font lookups; only 6, 8, 10, 12, 14, 18, 24 and 30
        /// are mapped.
        /// </summary>
        public static int Fontsize
        {
            get { return m_fontsize; }
            set { if (m_fontsize != value) { m_fontsize = value; NotifyPropertyChanged("Fontsize"); } }
        }

        /// <summary>
        /// Added only by p_LabelTTFSize; a negative value lowers that result and can make it zero
        /// or negative.
        /// </summary>
        public static int FontsizeDiff
        {
            get { return m_fontsizediff; }
            set { if (m_fontsizediff != value) { m_fontsizediff = value; NotifyPropertyChanged("FontsizeDiff"); } }
        }

        public static bool UseDelta
        {
            get { return m_usedelta; }
            set { if (m_usedelta != value) { m_usedelta = value; NotifyPropertyChanged("UseDelta"); } }
        }

        public static String Codepage
        {
            get { return m_codepage; }
            set { if (m_codepage != value) { m_codepage = value; NotifyPropertyChanged("Codepage"); } }
        }

        /// <summary>
        /// Stored as a string and kept separately from the int p_PrinterSpeed, which starts at 7;
        /// changing one does not change the other.
        /// </summary>
        public static String PrintSpeed
        {
            get { return m_printspeed; }
            set { if (m_printspeed != value) { m_printspeed = value; NotifyPropertyChanged("PrintSpeed"); } }
        }
    }
}
