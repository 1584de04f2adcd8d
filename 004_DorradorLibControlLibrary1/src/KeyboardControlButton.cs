using System.Windows.Forms;

namespace Dorrador.Lib.ControlLibrary1
{
    /// <summary>
    /// A key of the on-screen keyboards that gives a control code (Enter, Backspace, Accept...).
    /// </summary>
    public class KeyboardControlButton : Button
    {
        public short ControlCode { get; set; }

        public string ControlName { get; set; }
    }
}
