using System.Windows.Forms;

namespace Dorrador.Lib.ControlLibrary1
{
    /// <summary>
    /// A key of the on-screen keyboards that types a character: the capital (shifted) one and the
    /// small one.
    /// </summary>
    public class KeyboardCharacterButton : Button
    {
        public char CapitalCode { get; set; }

        public char SmallCode { get; set; }
    }
}
