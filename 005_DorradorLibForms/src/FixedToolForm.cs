using System.Windows.Forms;

namespace Dorrador.Lib.Forms
{
    /// <summary>
    /// A tool dialog that cannot be resized.
    /// </summary>
    public class FixedToolForm : ToolForm
    {
        public FixedToolForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
        }
    }
}
