using System.Drawing;
using System.Windows.Forms;

namespace Dorrador.Lib.ControlLibrary1
{
    /// <summary>
    /// A scrolling panel that keeps its scroll position when a child takes the focus, instead of
    /// jumping to show the child's top left corner.
    /// </summary>
    public class CustomPanel : Panel
    {
        public CustomPanel()
        {
            DoubleBuffered = true;
        }

        protected override Point ScrollToControl(Control activeControl)
        {
            return DisplayRectangle.Location;
        }
    }
}
