/*
 * Holds one process-wide attachment path in static properties, shared with DataDeploying, which
 * copies the file next to the XML, and with HttpZBRprocess, which uploads it. Any text containing
 * "..." assigned to FilePathIndifferentForm is ignored, so the short display form never replaces
 * the full path.
 */
namespace Garvedex.NortaDor
{
    using System.IO;

    public class Attachments
    {
        public static string FilePathLongForm { get; set; }

        public static string FilePathShortForm
        {
            get
            {
                if (!string.IsNullOrEmpty(FilePathLongForm))
                {
                    string FileName = Path.GetFileName(FilePathLongForm);
                    string Drive = Path.GetPathRoot(FilePathLongForm);

                    return string.Format(@"{0}...\{1}", Drive, FileName);
                }
                else
                    return string.Empty;

            }
        }

        public static string FilePathIndifferentForm
        {
            set 
            {
                if(!value.Contains("..."))
                    FilePathLongForm = value;
            }
        }

    }

}
