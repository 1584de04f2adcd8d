using System.Windows.Forms;

namespace Dorrador.Lib.Forms
{
    /// <summary>
    /// A tool dialog the user can resize.
    /// </summary>
    public class SizeableToolForm : ToolForm
    {
        public SizeableToolForm()
        {
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = false;
        }
    }
}
