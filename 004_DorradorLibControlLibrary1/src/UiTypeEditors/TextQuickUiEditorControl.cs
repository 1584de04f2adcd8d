using System.Drawing;
using System.Windows.Forms;

namespace Dorrador.Lib.ControlLibrary1.UiTypeEditors
{
    /// <summary>
    /// The drop-down text box of TextQuickUiEditor. Escape cancels the edit; closing it any other
    /// way keeps the text.
    /// </summary>
    public class TextQuickUiEditorControl : TextBox
    {
        public bool Cancelling { get; private set; }

        /// <param name="maxLength">0 leaves the length free.</param>
        public TextQuickUiEditorControl(string text, int maxLength)
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = ScrollBars.Vertical;
            Size = new Size(250, 100);
            if (maxLength > 0)
            {
                MaxLength = maxLength;
            }
            Text = text;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Cancelling = true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
