// STAND-IN for the WPFFolderBrowser package (not served by any registry): the folder dialog that
// UserControlHelper opens, handed on to the Windows Forms folder dialog.
namespace WPFFolderBrowser
{
    using System.Windows.Forms;

    public class WPFFolderBrowserDialog
    {
        private readonly string title;

        public WPFFolderBrowserDialog(string title)
        {
            this.title = title;
        }

        /// <summary>The chosen folder.</summary>
        public string FileName { get; private set; }

        public bool? ShowDialog()
        {
            using (var dialog = new FolderBrowserDialog { Description = title })
            {
                bool chosen = dialog.ShowDialog() == DialogResult.OK;
                if (chosen)
                    FileName = dialog.SelectedPath;
                return chosen;
            }
        }
    }
}
