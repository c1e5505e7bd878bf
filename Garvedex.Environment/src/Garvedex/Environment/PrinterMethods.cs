/*
 * Declares managed mirrors of Win32 printer data: the PRINTER_INFO_2 record that GetPrinter fills
 * at level 2, the bit values of its Status field, and a three-way Monitor choice. The struct
 * copies the native layout field by field, so its order and types have to match that layout
 * exactly.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Controls;

namespace Garvedex.Environment
{   // Structure for holding printer information.
    /// <summary>
    /// Sequential layout with CharSet.Auto marshals each LPTStr field as a Unicode string on
    /// current Windows; adding, removing or reordering a field shifts every later offset and
    /// corrupts the data read.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct PRINTER_INFO_2
    {
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pServerName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pPrinterName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pShareName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pPortName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pDriverName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pComment;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pLocation;
        /// <summary>
        /// This stays a raw pointer: the marshaler does not copy the DEVMODE it points to, so the
        /// pointer is valid only while the native buffer it came from is alive.
        /// </summary>
        public IntPtr pDevMode;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pSepFile;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pPrintProcessor;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pDatatype;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pParameters;
        public IntPtr pSecurityDescriptor;
        public uint Attributes;
        public uint Priority;
        public uint DefaultPriority;
        public uint StartTime;
        public uint UntilTime;
        /// <summary>
        /// Status holds a combination of PrinterStatus bits; for example, 0x00000480 is PRINTING
        /// (0x400) plus OFFLINE (0x80), tested with (Status &amp; value) != 0.
        /// </summary>
        public uint Status;
        public uint cJobs;
        public uint AveragePPM;
    }

    /// <summary>
    /// https://msdn.microsoft.com/en-us/library/cc244771.aspx
    /// </summary>
    public enum PrinterStatus ///Printerstatusfield
    {
        /// <summary>
        /// Each value is a distinct single bit, bits 0 through 22, so several statuses can be set
        /// at once and must be tested with a bitwise AND rather than equality.
        /// </summary>
        PRINTER_STATUS_BUSY = 0x00000200,
        PRINTER_STATUS_DOOR_OPEN = 0x00400000,
        PRINTER_STATUS_ERROR = 0x00000002,
        PRINTER_STATUS_INITIALIZING = 0x00008000,
        PRINTER_STATUS_IO_ACTIVE = 0x00000100,
        PRINTER_STATUS_MANUAL_FEED = 0x00000020,
        PRINTER_STATUS_NO_TONER = 0x00040000,
        PRINTER_STATUS_NOT_AVAILABLE = 0x00001000,
        PRINTER_STATUS_OFFLINE = 0x00000080,
        PRINTER_STATUS_OUT_OF_MEMORY = 0x00200000,
        PRINTER_STATUS_OUTPUT_BIN_FULL = 0x00000800,
        PRINTER_STATUS_PAGE_PUNT = 0x00080000,
        PRINTER_STATUS_PAPER_JAM = 0x00000008,
        PRINTER_STATUS_PAPER_OUT = 0x00000010,
        PRINTER_STATUS_PAPER_PROBLEM = 0x00000040,
        PRINTER_STATUS_PAUSED = 0x00000001,
        PRINTER_STATUS_PENDING_DELETION = 0x00000004,
        PRINTER_STATUS_PRINTING = 0x00000400,
        PRINTER_STATUS_PROCESSING = 0x00004000,
        PRINTER_STATUS_TONER_LOW = 0x00020000,
        PRINTER_STATUS_USER_INTERVENTION = 0x00100000,
        PRINTER_STATUS_WAITING = 0x00002000,
        PRINTER_STATUS_WARMING_UP = 0x00010000

    }

    public enum Monitor
    {
        All,
        OnlyMonitored,
        OnlyNotMonitored
    };
}
