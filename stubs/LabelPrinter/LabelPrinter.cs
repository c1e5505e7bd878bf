// Stand-in for the network label printer (a device these machines lack), not a printer driver:
// it listens on a TCP port of this machine and writes what each connection sends, one print job
// as BarcodeHelper built it, to label-1.txt, label-2.txt, ... in a folder.
// Start: mono stubs/LabelPrinter/bin/Debug/net48/LabelPrinter.exe <port> <folder> [seconds]
// It stops after the seconds (default 600) or on Ctrl+C.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace LabelPrinter
{
    public class LabelPrinterStandIn : IDisposable
    {
        private readonly TcpListener m_listener;
        private readonly string m_folder;
        private int m_count;

        public int Port => ((IPEndPoint)m_listener.LocalEndpoint).Port;

        public LabelPrinterStandIn(int port, string folder)
        {
            m_folder = folder;
            Directory.CreateDirectory(folder);
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = m_listener.AcceptTcpClient())
                    using (var job = new MemoryStream())
                    {
                        try { client.GetStream().CopyTo(job); }
                        catch (IOException) { } // the sender reset the connection: keep what came
                        string file = Path.Combine(m_folder, "label-" + Interlocked.Increment(ref m_count) + ".txt");
                        File.WriteAllBytes(file, job.ToArray());
                        Console.WriteLine("received " + job.Length + " bytes -> " + file);
                    }
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        public void Dispose() => m_listener.Stop();

        public static void Main(string[] args)
        {
            int seconds = args.Length > 2 ? int.Parse(args[2]) : 600;
            using (var printer = new LabelPrinterStandIn(int.Parse(args[0]), args[1]))
            {
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                Console.WriteLine("label printer listening on 127.0.0.1:" + printer.Port);
                stop.WaitOne(TimeSpan.FromSeconds(seconds));
            }
        }
    }
}
