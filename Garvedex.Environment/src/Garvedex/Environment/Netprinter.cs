/*
 * Sends label command strings to a printer by one of two routes and watches a network printer's
 * status replies. socketPrint picks the route: a fresh TCP connection per job when the settings
 * mark a network printer and the constructor found an IP and port, otherwise a raw job through the
 * Windows spooler after the printer name is resolved against the installed printers. Separately,
 * Connect opens a long-lived socket, SendCmd writes to it, and a receive loop started by Connect
 * posts every reply to Message.sMessage. This instance listens to that property and sets
 * IsPrinterReady when a reply reports ready; Disconnect ends the connection.
 */
#region Using Directive

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Printing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using Garvedex.Global;
using IOPath = System.IO.Path;

#endregion

namespace Garvedex.Environment
{
    /// <summary>
    /// Provides several methods to print to a network printer.
    /// </summary>
    public class Netprinter
    {
        #region Private Members for Instance

        /// <summary>
        /// Long-lived connection used by Connect, SendCmd and the receive loop; null until Connect
        /// runs and again after Disconnect.
        /// </summary>
        private Socket _SockClient;
        /// <summary>
        /// Handle of the most recent BeginReceive; each receive replaces it.
        /// </summary>
        private IAsyncResult _AsynResult;
        /// <summary>
        /// Callback for the receive loop, created by the first WaitForData and reused afterwards.
        /// </summary>
        private AsyncCallback _PrnCallBack;
        /// <summary>
        /// Address and port are copied from the settings in the constructor and used by Connect,
        /// tcpPrint and sendStringViaNetworkToPrinter, so settings changed later do not reach an
        /// existing instance.
        /// </summary>
        private string _IpAddress = "";
        private int _IpPort = 0;
        /// <summary>
        /// True only when both IP and port were non-empty at construction; socketPrint needs it to
        /// take the TCP route.
        /// </summary>
        private bool m_valid = false;
        private byte[] _DataBuffer = new byte[200];
        #endregion

        #region Native print spooler methods
        /// <summary>
        /// ANSI entry points with LPStr marshalling, so the printer name and the DOCINFOA strings
        /// are passed as single-byte strings in the system code page.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, IntPtr pd);
        //The ClosePrinter function closes an open printer object.
        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ClosePrinter(IntPtr hPrinter);
        //The StartDocPrinter function notifies the print spooler that a document is to be spooled for printing.
        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartDocPrinter(IntPtr hPrinter, Int32 level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);
        // The GetPrinter function retrieves information about a specified printer.
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool GetPrinter(IntPtr hPrinter, Int32 dwLevel, IntPtr pPrinter, int dwBuf, out int dwNeeded);
        // The ReadPrinter function retrieves data from a specified printer.
        [DllImport("winspool.drv", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ReadPrinter(IntPtr hPrinter, int cbBuf, out IntPtr pBuf, out IntPtr pNoBytesRead);
        //The EndDocPrinter function ends a print job for the specified printer.
        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(IntPtr hPrinter);
        //The StartPagePrinter function notifies the spooler that the application is beginning a new page.
        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(IntPtr hPrinter);
        //The EndPagePrinter function notifies the spooler that the application is finished writing to a page.
        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(IntPtr hPrinter);
        //The WritePrinter function writes data to a printer.
        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, Int32 dwCount, out Int32 dwWritten);
        //Open a file
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern Microsoft.Win32.SafeHandles.SafeFileHandle CreateFile
            (
                string lpFileName,
                FileAccess dwDesiredAccess,
                uint dwShareMode,
                IntPtr lpSecurityAttributes,
                FileMode dwCreationDisposition,
                uint dwFlagsAndAttributes,
                IntPtr hTemplateFile);
        #endregion

        /// <summary>
        /// gets or sets the IsPrinterReady property.
        /// </summary>
        public bool IsPrinterReady { get; set; }

        /// <summary>
        /// gets or sets the IsPrintSuccessful property.
        /// </summary>
        public bool IsPrintSuccessful { get; set; }

        /// <summary>
        /// Initializes a new instance of the Netprinter class.
        /// </summary>
        public Netprinter()
        {
            // The static event keeps a reference to this instance, and each new Netprinter adds
            // another handler, so every instance reacts to status text posted by any source.
            Message.PropertyChanged += MessageReceived;
            IsPrinterReady=false;
            
            // The settings are read once here; a non-numeric port string makes int.Parse throw out
            // of the constructor.
            if (!string.IsNullOrEmpty(CurrentStaticPrinterSettings.p_PrinterIP) && !string.IsNullOrEmpty(CurrentStaticPrinterSettings.p_PrinterPort))
            {
                _IpAddress = CurrentStaticPrinterSettings.p_PrinterIP;
                _IpPort = int.Parse(CurrentStaticPrinterSettings.p_PrinterPort);
                m_valid = true;
            }
            else
            {
                m_valid = false;
            }
            SetMasterOffsets();
        }
        private void SetMasterOffsets()
        {
 
        
        }
        /// <summary>
        /// Connects to the printer via the IP input by gui
        /// </summary>
        public void Connect()
        {
            // The check reads the current settings, but the connection below uses the address and
            // port captured by the constructor.
            if (string.IsNullOrEmpty(CurrentStaticPrinterSettings.p_PrinterIP) || string.IsNullOrEmpty(CurrentStaticPrinterSettings.p_PrinterPort))
            {
                Message.sMessage = "Überprüfen Sie IP und Port";
                return;
            }
            else
            {
                try
                {
                    // The socket is created once and reused until Disconnect disposes it and
                    // clears the field.
                    if (_SockClient == null)
                        _SockClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream,
                                                        ProtocolType.Tcp);
                    IPAddress addr = IPAddress.Parse(_IpAddress);
                    int port = Convert.ToInt16(_IpPort);
                    IPEndPoint endPts = new IPEndPoint(addr, port);
                    _SockClient.Connect(endPts);
                    // Starts the receive loop right after the connection succeeds, so replies to
                    // later SendCmd calls are read in the background.
                    WaitForData();
                }
                catch (SocketException se)
                {
                    // Connection failures are reported through Message.sMessage instead of being
                    // thrown; only SocketException is caught here.
                    Message.sMessage = se.Message;
                }
            }
            
        }

        /// <summary>
        /// Disconnects from the printer
        /// </summary>
        public void Disconnect()
        {
            // Closes and disposes the socket and clears the field, so the next Connect creates a
            // new one; when not connected it does nothing. Closing ends the pending receive, whose
            // callback then lands in one of OnDataReceived's exception handlers.
            try
            {
                if (_SockClient != null)
                {
                    _SockClient.Close();
                    _SockClient.Dispose();
                    _SockClient = null;
                }
            }
            catch (Exception se)
            {
                Message.sMessage = se.Message;
            }
        }

        /// <summary>
        /// Send a Command to the printer
        /// </summary>
        /// <param name="toSend">the zpl command</param>
        public void SendCmd(string toSend = "")
        {
            // Needs a prior Connect; without a connected socket it posts a no-connection message
            // and sends nothing. Any reply arrives through the receive loop, not as a return
            // value.
            if (_SockClient != null && _SockClient.Connected)
            {
                try
                {
                    string sLine = string.Format(toSend);
                    // Encoding.Default turns the text into bytes in the platform default encoding,
                    // the same encoding tcpPrint uses.
                    Byte[] szBuffer = Encoding.Default.GetBytes(sLine);
                    _SockClient.Send(szBuffer);
                }
                catch (SocketException se)
                {
                    Message.sMessage = se.Message;
                }
            }
            else
            {
                Message.sMessage = "Keine Verbindung zum Drucker";
            }
        }

        /// <summary>
        /// Sends tom the printer
        /// </summary>
        /// <param name="zCommand"></param>
        public async System.Threading.Tasks.Task tcpPrint(string zCommand)
        {
            // Opens a new connection for every job, independent of the socket held by Connect.
            string CommandString = zCommand;
            // Reset first so that a failure at any step leaves it false; it becomes true only
            // after the data is flushed and the connection closed.
            IsPrintSuccessful = false;
            try
            {
                //Create a new TCP client object and set its  proerpties
                TcpClient objTCP = new TcpClient();
                objTCP.Connect(_IpAddress, _IpPort);

                // Create stream writer and set propertie
                StreamWriter objStreamWriter = new StreamWriter(objTCP.GetStream(), Encoding.Default);
                // ConfigureAwait(false) lets the rest of the method continue on a pool thread;
                // socketPrint blocks on this task with Wait, and a continuation that needed the
                // blocked thread's context would never run.
                await objStreamWriter.WriteAsync(CommandString).ConfigureAwait(false);
             
                //Transmit the data to server
                objStreamWriter.Flush();
               
                objTCP.Close();
                IsPrintSuccessful = true;
            }
            catch (Exception err)
            {
                // Errors are logged and swallowed, so callers learn the outcome only from
                // IsPrintSuccessful.
                Logger.Log(err);
            }
        }

        /// <summary>
        /// Print trough socket
        /// </summary>
        /// <param name="zpl">the print command</param>
        /// <returns></returns>
        public bool socketPrint(string zpl)
        {
            // Example: with p_IsNetPrinter true and an IP and port present at construction, the
            // job goes over TCP; if either is missing, it goes to the spooler under
            // p_CurrentPrinterName. The TCP route blocks the calling thread until the write
            // completes or fails, then returns IsPrintSuccessful.
            if (CurrentStaticPrinterSettings.p_IsNetPrinter && m_valid)
            {
                tcpPrint(zpl).Wait();
                return IsPrintSuccessful;
            }
            else
            {
                return SendStringToPrinter(CurrentStaticPrinterSettings.p_CurrentPrinterName, zpl);
            }
        }

        /// <summary>
        /// A helper class
        /// </summary>
        /// <param name="zpl"></param>
        /// <returns></returns>
        static TcpClient m_client = new TcpClient();
        /// <summary>
        /// Writes the string over its own short-lived socket and returns true once the write
        /// returns, or false after logging any exception; the stream is closed in finally either
        /// way.
        /// </summary>
        private bool sendStringViaNetworkToPrinter(string zpl)
        {
            NetworkStream strm = null;
            Socket socket = null;
            bool ret = false;
            IPEndPoint endpoint = null;
            endpoint = new IPEndPoint(IPAddress.Parse(_IpAddress), _IpPort);
            try
            {
                if (endpoint == null)
                    endpoint = new IPEndPoint(IPAddress.Parse(_IpAddress), _IpPort);

                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(endpoint);
                strm = new NetworkStream(socket);
                // Uses the same Encoding.Default conversion as SendCmd and tcpPrint, so these
                // routes send identical bytes for the same string.
                byte[] data = Encoding.Default.GetBytes(zpl);
                strm.Write(data, 0, data.Length);
                ret = true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                ret = false;
            }
            finally
            {
                if (strm != null)
                    strm.Close();
                if (socket != null || socket.Connected)
                    socket.Close();
            }

            return ret;
        }

        /// <summary>
        /// Retrieves some information about the printerstate
        /// </summary>
        /// <param name="PrinterName">the printers name</param>
        private static void GetStatusOptional(string PrinterName = "")
        {
            // Lookup tables indexed by the numeric PrinterStatus and PrinterState values read
            // below.
            string[] printerStatusStrings = { "Other", "Unknown", "Idle", "Printing", "WarmUp",
                                              "Stopped Printing", "Offline"};

            string[] printerStateStrings  = { "Paused", "Error", "Pending Deletion", "Paper Jam", "Paper Out",
                                              "Manual Feed", "Paper Problem", "Offline", "IO Active", "Busy",
                                              "Printing", "Output Bin Full", "Not Available", "Waiting", "Processing",
                                              "Initialization", "Warming Up", "Toner Low", "No Toner", "Page Punt",
                                              "User Intervention Required", "Out of Memory", "Door Open",
                                              "Server_Unknown", "Power Save"};
            // Builds a WQL query on Win32_Printer. Backslashes and single quotes in the name are
            // escaped with a backslash so they stay inside the quoted literal; for example
            // \\srv\lbl becomes \\\\srv\\lbl. A null name becomes an empty one.
            string PrinterNameModified = "SELECT * FROM Win32_Printer WHERE Name='" + (PrinterName ?? "").Replace("\\", "\\\\").Replace("'", "\\'") + "'";
            ManagementObjectSearcher mos = new ManagementObjectSearcher(PrinterNameModified);
            foreach (ManagementObject mo in mos.Get())
            {
                // you can find WMI object propertie here
                // msdn.microsoft.com/en-us/library/ms164241.aspx
                string name = mo.Properties["Name"].Value.ToString();
                uint state = (uint)mo.Properties["PrinterState"].Value;
                string _state = printerStateStrings[state];
                UInt16 status = (UInt16)mo.Properties["PrinterStatus"].Value;
                string _status = printerStatusStrings[status];
                // Paper names and a "Name: Value" line for every WMI property are collected into
                // lists local to the loop; the method returns nothing.
                List<string> sPaperNames = new List<string>();
                sPaperNames.Clear();
                string[] PaperNames = (string[])mo.Properties["PrinterPaperNames"].Value;
                foreach (string pn in PaperNames)
                    sPaperNames.Add(pn);
                List<string> sOptional = new List<string>();
                foreach (PropertyData pd in mo.Properties)
                {
                    string line = pd.Name;
                    if (pd.Value != null)
                        line += ": " + pd.Value.ToString();
                    sOptional.Add(line);
                }

            }
        }

        /// <summary>
        /// Print through the print spooler
        /// </summary>
        /// <param name="PrinterName">the printers name</param>
        /// <param name="pBytes">the print command -  as an unmanaged pointer</param>
        /// <param name="dwCount">the number of bytes to send</param>
        /// <returns>true/false</returns>
        public static bool SendBytesToPrinter(string PrinterName, IntPtr pBytes, Int32 dwCount)
        {
            // Raw spooler print: open the printer, read its level-2 information for logging, then
            // wrap the bytes in one document with one page. The return value is WritePrinter's
            // result alone, so a failure in OpenPrinter, StartDocPrinter or StartPagePrinter also
            // yields false.
            Int32 dwError = 0, dwWritten = 0, needed = 0, dwBuf = 0;
            IntPtr hPrinter = new IntPtr(0);
            IntPtr pPrinter = new IntPtr(0);
            // Logs the whole payload, read as an ANSI string up to the first zero byte.
            Logger.Log("#########/n#########" + Marshal.PtrToStringAnsi(pBytes));
            DOCINFOA di = new DOCINFOA();
            di.pDocName = "Raw printer";
            // The RAW data type makes the spooler hand the bytes to the printer unchanged instead
            // of rendering them through the driver.
            di.pDataType = "RAW";
            bool bSuccess = false;
            // The handle from OpenPrinter is closed once the job is ended.
            if (OpenPrinter(PrinterName.Normalize(), out hPrinter, IntPtr.Zero))
            {
                // The first call passes a zero-sized buffer only to learn the needed size in
                // dwBuf; the second call fills a buffer of exactly that size.
                bool worked = GetPrinter(hPrinter, 2, pPrinter, 0, out dwBuf);  //query printer status, result should be zero
            
                pPrinter = Marshal.AllocHGlobal(dwBuf); 
                //check printer status
                Boolean bPrinted = GetPrinter(hPrinter, 2, pPrinter, dwBuf, out needed);
                if (bPrinted)
                {
                    PRINTER_INFO_2 pInfo;
                    pInfo = new PRINTER_INFO_2( );
                    // Copies the unmanaged PRINTER_INFO_2 into a managed value before the buffer
                    // is freed a few lines below; the status is logged and converted but does not
                    // decide whether printing goes ahead.
                    pInfo = (PRINTER_INFO_2)Marshal.PtrToStructure(pPrinter, typeof(PRINTER_INFO_2));
                    Logger.Log("#################/n#######################"+ pInfo.Status.ToString());
                    PrinterStatus status = (PrinterStatus)Convert.ToInt32(pInfo.Status);
                    Marshal.FreeHGlobal(pPrinter);
                }
                // Each End call pairs with a Start call that succeeded: EndPagePrinter only after
                // StartPagePrinter, EndDocPrinter only after StartDocPrinter, and ClosePrinter
                // whenever OpenPrinter succeeded.
                if (StartDocPrinter(hPrinter, 1, di))
                {
                    if (StartPagePrinter(hPrinter))
                    {
                        bSuccess = WritePrinter(hPrinter, pBytes, dwCount, out dwWritten);
                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
                ClosePrinter(hPrinter);
            }
            if (bSuccess == false)
            {
                // The error code is read here, after the job and the printer are closed, so it
                // is that of the last Win32 call.
                dwError = Marshal.GetLastWin32Error();
            }
            return bSuccess;
        }

        /// <summary>
        /// Write zpl to the printer as a filestream
        /// </summary>
        /// <param name="InputString">the zpl command</param>
        /// <returns>true/</returns>
        public static bool sendStringToPrinterViaFileStream(string InputString)
        {
            // Converts with ASCII, so any character outside 0 to 127 is sent as '?'; the array
            // allocated on this line is replaced by the one GetBytes returns.
            Byte[] send = new Byte[InputString.Length];
            send = Encoding.ASCII.GetBytes(InputString);

            try
            {
                // Opens a fixed device name with share mode 0, so the open fails while another
                // handle holds it incompatibly. An invalid handle returns false, and exceptions
                // are logged and also return false.
                var safeFileHandle = CreateFile("BP730ib",
                FileAccess.ReadWrite,
                0,
                IntPtr.Zero,
                FileMode.OpenOrCreate,
                0, IntPtr.Zero);
                if (!safeFileHandle.IsInvalid)
                {
                    // Or just make a stream
                    var pFileStream = new FileStream(safeFileHandle, FileAccess.ReadWrite);
                    // The FileStream owns the handle, so closing the stream also closes the
                    // handle.
                    pFileStream.Write(send, 0, send.Length);
                    pFileStream.Close();
                    return true;
                }
                else
                    return false;
            }
            catch (Exception er)
            {
                Logger.Log(er.ToString());
                return false;
            }
           
        }


        /// <summary>
        /// Correct printer name if printer is renamed
        /// </summary>
        /// <param name="PrinterName"></param>
        /// <returns></returns>
        private static string CorrectPrinterNameForUse(string PrinterName)
        {
            // Resolves the name to use. The requested name is kept only if it matches an installed
            // printer case-insensitively and also contains the model substring. Otherwise every
            // installed printer containing that substring is written to the registry and the
            // settings in turn, with no break, so the last one listed wins. Example: requesting
            // "Old" with "X-1" and "X-2" installed, both containing the substring, ends with
            // "X-2". With no match an empty string comes back; after an exception, whatever was
            // chosen so far is returned.
            string keyname = @"HKEY_CURRENT_USER\Software\GalvaRix\GarveDex\Settings\Print";
            string corrected = string.Empty;
            try
            {
                bool found = false;
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    if (printer.Equals(PrinterName, StringComparison.OrdinalIgnoreCase) &&
                        printer.IndexOf("BP730", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        found = true;
                        corrected = PrinterName;
                        break;
                    }
                }
                if (!found)
                {
                    foreach (string printer in PrinterSettings.InstalledPrinters)
                    {
                        //Check for printring canditates
                        if (printer.IndexOf("BP730", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            // Writes the chosen name under HKEY_CURRENT_USER and into both static
                            // settings and Definintions.Instance, so the next socketPrint passes
                            // this name and it matches on the first pass.
                            Microsoft.Win32.Registry.SetValue(keyname, "PrinterName", printer);
                            corrected = printer;
                            CurrentStaticPrinterSettings.p_PrinterName = printer;
                            CurrentStaticPrinterSettings.p_CurrentPrinterName = printer;
                            Definintions.Instance.PrinterName = printer;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Logger.Log("NetPrinter loading printers");
                Logger.Log(err);
            }
            return corrected;
        }

        /// <summary>
        /// Send zpl to the printer
        /// </summary>
        /// <param name="PrinterName">the printers name</param>
        /// <param name="InputString">the zpl command</param>
        /// <returns></returns>
        public bool SendStringToPrinter(string PrinterName, string InputString)
        {
            // Resolves the printer name, inspects the jobs of its queue, waits until the queue is
            // no longer busy, then sends the string as ANSI bytes through SendBytesToPrinter.
            // IsPrintSuccessful mirrors the return value and stays false when the name cannot be
            // resolved.
            string printername = string.Empty;
            IsPrintSuccessful = false;
            EnumeratedPrintQueueTypes[] enumerationFlags = { EnumeratedPrintQueueTypes.Local,
                                                                    EnumeratedPrintQueueTypes.Shared,
                                                                    EnumeratedPrintQueueTypes.Queued,
                                                                    EnumeratedPrintQueueTypes.DirectPrinting};
            // An empty name means no installed printer matches, so nothing is printed.
            printername = CorrectPrinterNameForUse(PrinterName);
            if (string.IsNullOrEmpty(printername))
                return false;

            LocalPrintServer localPrintServer = new LocalPrintServer();
            string status = string.Empty;
            PrintQueueCollection printQueuesOnLocalServer = localPrintServer.GetPrintQueues(enumerationFlags);
            PrintQueue printQueue = localPrintServer.GetPrintQueue(printername);
            // QueueStatus é uma enumeração de status (bitmask) da fila
            PrintQueueStatus currQueueStatus = printQueue.QueueStatus;
            //Get the current printer status 
            PrintJobInfoCollection pjic = printQueue.GetPrintJobInfoCollection();
            printQueue.Refresh();
            // Every local queue is refreshed, but only the one named like the resolved printer is
            // inspected. status keeps only the text of the last job. GetCurrentJobStatus may show
            // dialogs for paused jobs, so this loop can wait on user input before anything is
            // sent.
            foreach (var p in printQueuesOnLocalServer)
            {
                p.Refresh();
                PrintJobInfoCollection printJobInfoCollection = p.GetPrintJobInfoCollection();
                
                if (p.Name == printername)
                {
                    foreach (var j in printJobInfoCollection)
                        status = GetCurrentJobStatus(j);
                    // Waits while the queue is busy, reading its state again every 100 ms.
                    while(p.IsBusy) { System.Threading.Thread.Sleep(100); p.Refresh(); }
                }
            }
            // StringToCoTaskMemAnsi copies the string to unmanaged memory in the system ANSI code
            // page; it is freed right after the send because SendBytesToPrinter only reads it.
            var pBytes = Marshal.StringToCoTaskMemAnsi(InputString);
            // The character count is used as the byte count, which holds when every character
            // takes one byte in the ANSI code page.
            Int32 dwCount = InputString.Length;
            bool sent = SendBytesToPrinter(printername, pBytes, dwCount);
            Marshal.FreeCoTaskMem(pBytes);
            IsPrintSuccessful = sent;
            return sent;
        }

        /// <summary>
        /// Use a textfile to send zpl command
        /// </summary>
        /// <param name="PrinterName"></param>
        /// <param name="InputString">the print command</param>
        private static void SendToTextFile(string PrinterName, string InputString)
        {
            // Appends the printer name, a newline, a tab and the command to a fixed text file,
            // creating the file if it is absent; the using block disposes the writer even though
            // Close is also called.
            using (StreamWriter writer = new StreamWriter("C:\\Users\\Sample.User\\Desktop\\TestGarvedexDruck\\OutPutToUSB.txt", true))
            {
                writer.WriteLine("" + PrinterName + "\n" + "\t" + InputString);
                writer.Close();
            }
        }

        /// <summary>
        /// Optional method, not used
        /// </summary>
        /// <param name="PrinterName"></param>
        private static void GetStateOfPrinter(string PrinterName)
        {
            // Connects to the cimv2 WMI namespace and lists every Win32_Printer. The WMI name is
            // lowercased before an exact, case-sensitive comparison, so only a caller passing an
            // all-lowercase name can match. The connected or not-connected text comes from
            // WorkOffline and is kept in a local.
            ManagementScope oMs = new ManagementScope("\\root\\cimv2");
            oMs.Connect();
            //Get a collection of printers 
            ObjectQuery oQuery =
                new ObjectQuery("SELECT * FROM Win32_Printer");
            //Get an objectSearcher for our query 
            ManagementObjectSearcher oSearcher =
                new ManagementObjectSearcher(oQuery);
            //Get the collection of objects 
            ManagementObjectCollection oReturnCollection =
                oSearcher.Get();
            string currprinter = "";
            string wmistatus = string.Empty;
            //Loop through each object (printer) 
            foreach (ManagementObject oReturn in oReturnCollection)
            {
                currprinter = oReturn["Name"].ToString().ToLower();
                if (currprinter.Equals(PrinterName))
                {
                    Console.WriteLine("Printer = " + oReturn["Name"]);
                    if (oReturn["WorkOffline"].ToString().ToLower().Equals("true"))
                        wmistatus = "printer is not connected.";
                    else
                        wmistatus = "printer is connected.";
                }
            }

        }

        /// <summary>
        /// A helper method
        /// </summary>
        /// <param name="SelectedJob">the printjob</param>
        /// <returns></returns>
        private static string GetCurrentJobStatus(PrintSystemJobInfo SelectedJob)
        {
            // Tests each job status flag separately and appends one sentence per set flag with no
            // separator; for example Printing plus Spooling gives "The job is printing now.The job
            // is spooling now." When no listed flag is set, the result is an empty string.
            string sStatus = string.Empty;
            if ((SelectedJob.JobStatus & PrintJobStatus.Blocked) == PrintJobStatus.Blocked)
            {
                sStatus += "The job is blocked.";
            }
            if ((SelectedJob.JobStatus & PrintJobStatus.Completed) == PrintJobStatus.Completed || (SelectedJob.JobStatus & PrintJobStatus.Printed) == PrintJobStatus.Printed)
            {
                sStatus += "The job has finished. Have user recheck all output bins and be sure the correct printer is being checked.";
            }
            if ((SelectedJob.JobStatus & PrintJobStatus.Deleted) == PrintJobStatus.Deleted || (SelectedJob.JobStatus & PrintJobStatus.Deleting) == PrintJobStatus.Deleting)
            {
                sStatus += "The user or someone with administration rights to the queue has deleted the job. It must be resubmitted.";
            }
            if ((SelectedJob.JobStatus & PrintJobStatus.Error) == PrintJobStatus.Error)
            {
                sStatus += "The job has errored.";
            }
            if ((SelectedJob.JobStatus & PrintJobStatus.Offline) == PrintJobStatus.Offline)
            {
                sStatus += "The printer is offline. Have user put it online with printer front panel.";
            }
            if ((SelectedJob.JobStatus & PrintJobStatus.PaperOut) == PrintJobStatus.PaperOut)
            {
                sStatus += "The printer is out of paper of the size required by the job. Have user add paper.";
            }
            // A paused job, or any job in a paused queue, shows the dialogs of HandlePausedJob
            // instead of adding text, and the call waits until the user answers.
            if ((SelectedJob.JobStatus & PrintJobStatus.Paused) == PrintJobStatus.Paused || (SelectedJob.HostingPrintQueue.QueueStatus & PrintQueueStatus.Paused) == PrintQueueStatus.Paused)
            {
                HandlePausedJob(SelectedJob);
            }
            if ((SelectedJob.JobStatus & PrintJobStatus.Printing) == PrintJobStatus.Printing)
            {
                sStatus += "The job is printing now.";
            }
            if ((SelectedJob.JobStatus & PrintJobStatus.Spooling) == PrintJobStatus.Spooling)
            {
                sStatus += "The job is spooling now.";
            }
            if ((SelectedJob.JobStatus & PrintJobStatus.UserIntervention) == PrintJobStatus.UserIntervention)
            {
                sStatus += "The printer needs human intervention.";
            }

            return sStatus;
        }

        /// <summary>
        ///  A helper method
        /// </summary>
        /// <param name="SelectedJob">the printjob</param>
        internal static void HandlePausedJob(PrintSystemJobInfo SelectedJob)
        {
            // Asks two Yes/No questions with No as the default. Declining the first leaves queue
            // and job untouched; accepting it resumes the queue, and then Yes resumes the job
            // while No cancels it.
            string pausedMessage = "The user or someone with administrative rights to the queue\n" +
                                      "has paused the job or queue.\n" +
                                      "Resume the queue? (Has no effect if queue is not paused.)\n" +
                                      "Enter \"Y\" to resume, otherwise press return: ";

            if (MessageBox.Show(pausedMessage, "Printer paused", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                SelectedJob.HostingPrintQueue.Resume();

                string resumeMessage = "Does user want to resume print job or cancel it?\n" +
                                           "Enter \"Y\" to resume (any other key cancels the print job): ";

                if (MessageBox.Show(resumeMessage, "Resume ?", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    SelectedJob.Resume();
                }
                else
                {
                    SelectedJob.Cancel();
                }
            }
        }

        #region Status of printer (helper)
        /// <summary>
        /// Runs on a thread-pool thread when a receive on the Connect socket completes, so handlers
        /// of Message.PropertyChanged, MessageReceived included, run on that thread. It posts the
        /// raw reply first. When the reply has a comma after a two-character code, it replaces that
        /// with "***" for code 00 or an empty string for any other code, then re-arms the receive.
        /// </summary>
        private void OnDataReceived(IAsyncResult asyn)
        {
            try
            {
                var socketData = (CSocketPacket)asyn.AsyncState;
                int iBytesRead = 0;
                iBytesRead = socketData.thisSocket.EndReceive(asyn);
                // The array is one longer than the byte count and the string is built from the
                // whole array, so the text ends in at least one NUL character, which the length
                // test below counts.
                char[] chars = new char[iBytesRead + 1];
                System.Text.Decoder d = System.Text.Encoding.UTF8.GetDecoder();
                int charLen = d.GetChars(socketData.dataBuffer, 0, iBytesRead, chars, 0);
                System.String szData = new System.String(chars);
                // Posting the raw reply first means the "***" that follows differs from the
                // current value, since the raw reply here has at least ten characters.
                // PropertyChanged therefore fires again even when the previous reply was also
                // ready.
                Message.sMessage = szData;
                // Example: a reply starting "00," with at least ten characters becomes "***", and
                // one starting "03," becomes an empty string; shorter replies stay as posted.
                if (szData.Length >= 10)
                {
                    if (szData.Substring(2, 1) == ",")
                    {
                        Message.sMessage = PrnStatusText(szData.Substring(0, 2)) == "Ready" ? "***" : "";
                    }
                }
                // Re-arms the receive so replies keep being read until the socket is closed, which
                // ends the loop through one of the catch blocks.
                WaitForData();
            }
            catch (ObjectDisposedException se)
            {
                Message.sMessage = se.Message;
            }
            catch (SocketException se)
            {
                Message.sMessage = se.Message;
            }
        }

        /// <summary>
        /// Maps a two-character status code to text; unlisted codes such as 12 or 99 give an empty
        /// string. The caller only compares the result with "Ready".
        /// </summary>
        private string PrnStatusText(string Msg)
        {
            string retMsg = string.Empty;
            switch (Msg)
            {
                case "00":
                    retMsg = "Ready";
                    break;

                case "01":
                case "02":
                    retMsg = "Media Empty or Media Jam";
                    break;

                case "03":
                    retMsg = "Ribbon Empty";
                    break;

                case "04":
                    retMsg = "Printhead Up (Open)";
                    break;

                case "05":
                    retMsg = "Rewinder Full";
                    break;

                case "06":
                    retMsg = "File System Full";
                    break;

                case "07":
                    retMsg = "Filename Not Found";
                    break;

                case "08":
                    retMsg = "Duplicate Name";
                    break;

                case "09":
                    retMsg = "Syntax error";
                    break;

                case "10":
                    retMsg = "Cutter JAM";
                    break;

                case "11":
                    retMsg = "Extended Menory Not Found";
                    break;

                case "20":
                    retMsg = "Pause";
                    break;

                case "21":
                    retMsg = "In Setting Mode";
                    break;

                case "22":
                    retMsg = "In Keyboard Mode";
                    break;

                case "50":
                    retMsg = "Printer is Printing";
                    break;

                case "60":
                    retMsg = "Data in Process";
                    break;

            }

            return retMsg;
        }

        /// <summary>
        /// Starts one asynchronous receive on the Connect socket with a fresh packet, so each read
        /// delivers at most 100 bytes into a buffer no other read shares. The socket must already
        /// exist; this is called after Connect and again from OnDataReceived.
        /// </summary>
        private void WaitForData()
        {
            try
            {
                if (_PrnCallBack == null)
                    _PrnCallBack = new AsyncCallback(OnDataReceived);
                CSocketPacket theSocPkt = new CSocketPacket();
                theSocPkt.thisSocket = _SockClient;
                _AsynResult = _SockClient.BeginReceive(theSocPkt.dataBuffer, 0,
                                                             theSocPkt.dataBuffer.Length,
                                                             SocketFlags.None, _PrnCallBack, theSocPkt);
            }
            catch (SocketException se)
            {
                Message.sMessage = se.Message;
            }
        }

        /// <summary>
        /// Sets IsPrinterReady when the posted text begins with "***" or "00,", whether that is the
        /// converted or the raw reply. Only the constructor sets it to false, so once ready it
        /// stays true for the life of the instance.
        /// </summary>
        private void MessageReceived(object sender, PropertyChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(Message.sMessage) && Message.sMessage.Length >= 3)
            {
                if (Message.sMessage.Substring(0, 3).Contains("***") || Message.sMessage.Substring(0, 3).Contains("00,"))
                {
                    IsPrinterReady = true;
                }
            }
        }
        #endregion

        #region helper classes
        /// <summary>
        /// Managed form of the Win32 DOC_INFO_1 structure for StartDocPrinter level 1, so the field
        /// order must match it. pOutputFile stays null, which sends the job to the printer instead
        /// of a file.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class DOCINFOA
        {

            [MarshalAs(UnmanagedType.LPStr)]
            public string pDocName;

            [MarshalAs(UnmanagedType.LPStr)]
            public string pOutputFile;

            [MarshalAs(UnmanagedType.LPStr)]
            public string pDataType;
        }
        #endregion

        // This structure will be field for data reception
        private class CSocketPacket
        {
            /// <summary>
            /// Passed as the BeginReceive state so the callback gets both the socket and the buffer
            /// the data was read into.
            /// </summary>
            public System.Net.Sockets.Socket thisSocket;
            public byte[] dataBuffer = new byte[100];
        }

    }
}
