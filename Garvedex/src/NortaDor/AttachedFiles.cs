/*
 * Keeps one attachment path on an instance and derives a shorter display form from it.
 * FilePathIndifferentForm stores only values without "...", so writing the display text back
 * leaves the full path unchanged.
 */
namespace Garvedex.NortaDor
{
    using System.IO;

    public class AttachedFiles
    {
        public string FilePathLongForm { get; set; }

        public string FilePathShortForm
        {
            get
            {
                if (!string.IsNullOrEmpty(FilePathLongForm))
                {
                    string FileName = Path.GetFileName(FilePathLongForm);
                    string Drive = Path.GetPathRoot(FilePathLongForm);

                    // Drive root, "..." and the file name: for example C:\data\x\report.pdf gives
                    // C:\...\report.pdf, and an empty long path gives an empty string.
                    return string.Format(@"{0}...\{1}", Drive, FileName);
                }
                else
                    return string.Empty;

            }
        }

        public string FilePathIndifferentForm
        {
            set
            {
                if (!value.Contains("..."))
                    FilePathLongForm = value;
            }
        }

    }

}
