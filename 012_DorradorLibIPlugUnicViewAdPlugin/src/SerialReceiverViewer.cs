using System.Drawing;
using System.Windows.Forms;

namespace Dorrador.Lib.IPlugUnicViewAd.PluginUnicViewAdSerialTerminal
{
    /// <summary>
    /// The terminal's received-data pane: a read-only text box that keeps the newest text in view.
    /// </summary>
    public class SerialReceiverViewer : UserControl
    {
        private readonly TextBox _textBox = new TextBox
        {
            Multiline = true,
            ReadOnly = true,
            ScrollBars = ScrollBars.Vertical,
            Dock = DockStyle.Fill,
            Font = new Font(FontFamily.GenericMonospace, 9F),
        };

        public SerialReceiverViewer()
        {
            Controls.Add(_textBox);
        }

        /// <summary>
        /// Adds the text at the end and scrolls to it.
        /// </summary>
        public void AppendText(string text)
        {
            _textBox.AppendText(text);
        }
    }
}
