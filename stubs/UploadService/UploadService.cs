// Replacement of the registry's file upload service (an outside service these machines cannot reach),
// not that service itself: an HTTP listener on this machine with the two pages HttpZBRprocess uses.
// POST login.jsp?username=..&password=.. answers the upload page (and a session cookie) only when
// user and password are the ones it was started with, else the login page; POST rest/upload with a
// session stores the multipart "files" in a folder and answers with their names, without a session
// it answers the welcome page.
// Start: mono stubs/UploadService/bin/Debug/net48/UploadService.exe <port> <user> <password> <folder> [seconds]
// It stops after the seconds (default 600) or on Ctrl+C.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace UploadService
{
    public class UploadServiceStandIn : IDisposable
    {
        private const string LoginPage = "<html><body>Willkommen beim DRAROTEC VELNOVO - bitte anmelden</body></html>";
        private const string UploadPage = "<html><body>Dateien zum DRAROTEC VELNOVO hochladen</body></html>";
        private readonly HttpListener m_listener = new HttpListener();
        private readonly string m_user, m_password, m_folder;
        private readonly HashSet<string> m_sessions = new HashSet<string>();

        public string Address { get; }

        public UploadServiceStandIn(int port, string user, string password, string folder)
        {
            m_user = user;
            m_password = password;
            m_folder = folder;
            Directory.CreateDirectory(folder);
            Address = "http://127.0.0.1:" + port + "/FileUploadService/";
            m_listener.Prefixes.Add(Address);
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(context); }
                catch (Exception ex) { Console.WriteLine("request failed: " + ex.Message); }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string answer;
            string path = context.Request.Url.AbsolutePath;
            string session = context.Request.Cookies["JSESSIONID"]?.Value;
            if (path.EndsWith("/login.jsp"))
            {
                if (context.Request.QueryString["username"] == m_user && context.Request.QueryString["password"] == m_password)
                {
                    session = Guid.NewGuid().ToString("N");
                    lock (m_sessions) m_sessions.Add(session);
                    context.Response.AppendCookie(new Cookie("JSESSIONID", session, "/"));
                    answer = UploadPage;
                }
                else answer = LoginPage;
            }
            else if (path.EndsWith("/rest/upload") && session != null && m_sessions.Contains(session))
                answer = "Hochgeladen: " + string.Join(", ", StoreFiles(context.Request));
            else
                answer = LoginPage;
            byte[] body = Encoding.UTF8.GetBytes(answer);
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        /// <summary>
        /// Splits the multipart body at its boundary and writes each part that carries a file name.
        /// </summary>
        private List<string> StoreFiles(HttpListenerRequest request)
        {
            var names = new List<string>();
            string boundary = "--" + request.ContentType.Split(';').Select(p => p.Trim())
                .First(p => p.StartsWith("boundary=")).Substring("boundary=".Length).Trim('"');
            byte[] body;
            using (var buffer = new MemoryStream())
            {
                request.InputStream.CopyTo(buffer);
                body = buffer.ToArray();
            }
            Encoding latin = Encoding.GetEncoding(28591);
            string text = latin.GetString(body);
            foreach (string part in text.Split(new[] { boundary }, StringSplitOptions.None))
            {
                int headerEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (headerEnd < 0) continue;
                string headers = part.Substring(0, headerEnd);
                int nameAt = headers.IndexOf("filename=\"", StringComparison.Ordinal);
                if (nameAt < 0) continue;
                string name = headers.Substring(nameAt + 10, headers.IndexOf('"', nameAt + 10) - nameAt - 10);
                string content = part.Substring(headerEnd + 4);
                if (content.EndsWith("\r\n")) content = content.Substring(0, content.Length - 2);
                File.WriteAllBytes(Path.Combine(m_folder, Path.GetFileName(name)), latin.GetBytes(content));
                names.Add(name);
            }
            return names;
        }

        public void Dispose() => m_listener.Close();

        public static void Main(string[] args)
        {
            int seconds = args.Length > 4 ? int.Parse(args[4]) : 600;
            using (var service = new UploadServiceStandIn(int.Parse(args[0]), args[1], args[2], args[3]))
            {
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                Console.WriteLine("upload service listening on " + service.Address);
                stop.WaitOne(TimeSpan.FromSeconds(seconds));
            }
        }
    }
}
