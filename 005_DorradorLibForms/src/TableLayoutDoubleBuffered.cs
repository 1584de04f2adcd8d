using System.ComponentModel;
using System.Windows.Forms;

namespace Dorrador.Lib.Forms
{
    /// <summary>
    /// A TableLayoutPanel painted double-buffered, so its cells do not flicker while resizing.
    /// </summary>
    public class TableLayoutDoubleBuffered : TableLayoutPanel
    {
        public TableLayoutDoubleBuffered()
        {
            DoubleBuffered = true;
        }

        public TableLayoutDoubleBuffered(IContainer container) : this()
        {
            container?.Add(this);
        }
    }
}
