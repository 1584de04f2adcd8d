using System;
using System.Windows.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ClipBoard
{
    /// <summary>
    /// Homespun Clipboard utility
    /// </summary>
    public static class ClipboardManager
    {
        /// <summary>
        /// The objects this process wrote last. A clipboard that shows no data at all (Mono's
        /// carries no objects) gives these back.
        /// </summary>
        private static object[] _written;

        public static void WriteClipboard(object[] objects)
        {
            _written = objects;
            // Cleared first, so a failed write leaves the clipboard empty instead of holding older
            // content.
            Clipboard.Clear();

            try
            {
                // Failures are swallowed; callers get no sign that the copy failed.
                Clipboard.SetDataObject(objects);
            }
            catch (Exception)
            {
            }
        }

        public static object[] ReadClipboard()
        {
            var clipboardContents = Clipboard.GetDataObject();
            if (clipboardContents == null || clipboardContents.GetFormats().Length == 0)
                return _written;
            var typename = typeof(object[]).FullName;
            // Only an object[] stored under its full type name is read; any other clipboard
            // content yields null.
            return !clipboardContents.GetDataPresent(typename) ? null : clipboardContents.GetData(typename) as object[];
        }
    }
}
