/*
 * Logs in to the DRAROTEC file upload service, then sends the exported XML, the attachment and an
 * ICD diagnosis text file in a single multipart POST. LoginDRAROTEC makes both requests through
 * one RestClient, whose cookie container sends any cookies set by the login reply along with the
 * upload. The XML path comes from Commons.CurrentXMLfileToExport, which the export in
 * DataDeploying sets, and the attachment path comes from the static Attachments class. Results and
 * errors are reported by setting Message, which raises PropertyChanged.
 */
using System;
using System.Collections.Generic;
using RestSharp;
using RestSharp.Extensions;
using System.Net;
using System.ComponentModel;
using System.IO;

namespace Garvedex.NortaDor
{
    public class HttpZBRprocess : INotifyPropertyChanged
    {

        #region Public Events & Properties

        private string _Message;
        public string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                // Listeners are notified only when the text actually changes; each later message
                // replaces the previous one.
                if (_Message != value)
                {
                    _Message = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Message"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        #endregion Public Events & Properties


        #region Private Methods and Properties

        /// <summary>
        /// Falls back to the built-in address only when Commons.DRAROTECHost is null; "login.jsp"
        /// and "rest/upload" are appended directly, so the host must end with a slash.
        /// </summary>
        private string _TargetHost { get; set; } = Commons.DRAROTECHost ?? "https://drarotec-www.helmholtz-muenchen.de/FileUploadService/";

        public void LoginDRAROTEC()
        {
            IRestResponse response = null;

            RestRequest request = new RestRequest();

            List<StringPair> LiPair = new List<StringPair>();

            // aktuelles SSL-Kontrakt
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12; // for .NET 4.5.1 above
            
            // Requests go through the system proxy using the logged-on user's network credentials.
            WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
            WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;

            RestClient client = new RestClient()
            {
                BaseUrl = new Uri(_TargetHost),
                CookieContainer = new CookieContainer()
            };
            

            // Login to DRAROTEC
            request = new RestRequest(_TargetHost + "login.jsp", Method.POST);
            request.UseDefaultCredentials = true;
            

            // AddParameters sends these pairs as query parameters of the login URL, not as form
            // fields.
            LiPair.AddRange(new List<StringPair>()
            {
                new StringPair() { Key = "Referer", Value = _TargetHost + "login.jsp"},
                new StringPair() { Key = "username", Value = Commons.DRAROTECUser},
                new StringPair() { Key = "password", Value = Commons.DRAROTECPwd},
                new StringPair() { Key = "submit", Value = "anmelden"},                
            });

            AddParameters(request, LiPair);

            response = client.Execute(request);

            // Login counts as successful only when the phrase appears after position 10 of the
            // reply; otherwise no message is set, and the upload below is still attempted.
            if (response.Content != null && response.Content.IndexOf("zum drarotec velnovo hochladen", StringComparison.OrdinalIgnoreCase) > 10)
                this.Message = "DRAROTEC Login successful\n";
            
            // The Status when uploading the Data
            // Example: https://drarotec-www.helmholtz-muenchen.de/FileUploadService/rest/files
            
            // Upload the Data
            // Delete "Params" and "LiPair" after adding it to request.AddQueryParameter -> urgly but works
            request.Parameters.Clear();

            // https://drarotec-www.helmholtz-muenchen.de/FileUploadService/rest/upload?uploader=%3Cshiro%3Auser%3E%3Cshiro%3Aprincipal%2F%3E%3C%2Fshiro%3Auser%3E
            request = new RestRequest (_TargetHost + "rest/upload" ,Method.POST);

            request.AddQueryParameter("uploader", "<shiro:user><shiro:principal/></shiro:user>");
            request.AddHeader("Content-type","multipart/form-data");
            // The XML is always added under the form name "files". The attachment follows only
            // when its path is set, exists and contains no "..", which also rules out the
            // shortened display form; a missing file only sets a warning and does not stop the
            // upload.
            request.AddFile("files", Commons.CurrentXMLfileToExport, null);

            // 2019-11-25 extra message added
            if (!string.IsNullOrEmpty(Attachments.FilePathLongForm) && File.Exists(Attachments.FilePathLongForm) && !Attachments.FilePathLongForm.Contains(".."))
                request.AddFile("files", Attachments.FilePathLongForm, null);
            else if (!File.Exists(Attachments.FilePathLongForm))
                this.Message = "die angehängte Datei mit klinischen Daten\nexistiert nicht!";

            // 2020-08-19
            // ICD file as TXT containing all ICD-Codes as Diagnosis from the selected GARVEDEX eCRFs for all exmaned patients
            var FileICDDiagnosis = AddICDdiagnosisFile();
            
            // test if the File is there, then append to upload
            if (!string.IsNullOrEmpty(FileICDDiagnosis))
            {
                // The ICD file travels in the same request under "files"; setting Message here
                // replaces any earlier attachment warning.
                request.AddFile("files", FileICDDiagnosis, null);
                this.Message = "Datei mit den Hauptdiagnosen angehängt";

            }

            response = client.Execute(request);

            
            // A non-empty reply without the welcome text is shown as it is, while an empty reply
            // or one containing the welcome page text is reported as not successful.
            if (!string.IsNullOrEmpty(response.Content) && response.Content.IndexOf("Willkommen beim DRAROTEC VELNOVO", StringComparison.OrdinalIgnoreCase) == -1)
                this.Message = response.Content;
            else 
                this.Message = "Upload NOT successful\n";

        }


        /// <summary>
        /// Add cookies to progress 
        /// </summary>
        /// <param name="request">RestSharp.request to add query parameter to</param>
        /// <param name="LiPair">List<StringPair> with the Key-Values as Login-Infos</param>
        private void AddParameters(RestRequest request, List<StringPair> LiPair)
        {
            // Each pair becomes a URL query parameter, added in list order.
            foreach (var item in LiPair)
                request.AddQueryParameter(item.Key, item.Value);
        }

        /// <summary>
        /// Writes Commons.ICDcodes to a new file in the temp folder named "ICD_diagnosis " plus a
        /// 14-digit yyyyMMddHHmmss timestamp, with no extension, and returns its path. It returns
        /// an empty string when there are no codes, and any exception is swallowed.
        /// </summary>
        private string AddICDdiagnosisFile()
        {
            string retval = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(Commons.ICDcodes))
                {
                    var tempfile = Path.GetTempFileName();
                    retval = Path.Combine(Path.GetDirectoryName(tempfile), "ICD_diagnosis " + DateTime.Now.ToString("yyyyMMddHHmmss"));

                    // The empty file that GetTempFileName creates is renamed to the timestamped
                    // name before anything is written to it.
                    File.Move(tempfile, retval);
                    
                    // StreamWriter opens the renamed file for overwrite and writes all the codes
                    // followed by one line break.
                    using (StreamWriter sw = new StreamWriter(retval))
                    {
                        sw.WriteLine(Commons.ICDcodes);
                        sw.Close();
                    }
                }
            }
            catch
            {
            }

            return retval;
        }
        #endregion Private Methods and Properties
    }
}
