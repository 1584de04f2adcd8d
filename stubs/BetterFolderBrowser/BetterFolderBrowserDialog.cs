// Stand-in for BetterFolderBrowser's folder dialog (the library is not served by any registry):
// the framework's FolderBrowserDialog, with the members the font viewer calls.
using System.Windows.Forms;

namespace WK.Libraries.BetterFolderBrowserNS.Helpers
{
    public class BetterFolderBrowserDialog
    {
        /// <summary>
        /// Kept for the callers; the framework dialog picks one folder only.
        /// </summary>
        public bool AllowMultiselect { get; set; }

        /// <summary>
        /// The chosen folder's path.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// True when a folder was chosen.
        /// </summary>
        public bool ShowDialog()
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = FileName ?? string.Empty })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                FileName = dialog.SelectedPath;
                return true;
            }
        }
    }
}
