using System;
using System.Windows.Forms;
using Dorrador.Lib.SerialPort.BasicLayer;

namespace Dorrador.Lib.IPlugUnicViewAd.PluginUnicViewAdSerialTerminal
{
    /// <summary>
    /// The terminal's send pane: the text to send, its format (ASCII or hex) and the Send button,
    /// which raises SendDataRequest for the host to send.
    /// </summary>
    public class SerialSenderViewer : UserControl
    {
        private readonly TextBox _textBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
        private readonly RadioButton _radioAscii = new RadioButton { Text = "ASCII", Checked = true, AutoSize = true };
        private readonly RadioButton _radioHex = new RadioButton { Text = "Hex", AutoSize = true };
        private readonly Button _btnSend = new Button { Text = "Send", Enabled = false };

        public event EventHandler<SendDataRequestEventArgs> SendDataRequest;

        public SerialSenderViewer()
        {
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            bar.Controls.AddRange(new Control[] { _radioAscii, _radioHex, _btnSend });
            Controls.Add(_textBox);
            Controls.Add(bar);
            _btnSend.Click += (sender, args) =>
            {
                if (SendDataRequest != null)
                {
                    SendDataRequest(this, new SendDataRequestEventArgs(_textBox.Text, _radioHex.Checked ? DataFormat.Hexadecimal : DataFormat.Ascii));
                }
            };
        }

        /// <summary>
        /// Whether the Send button can be pressed; the host sets it while the port is open.
        /// </summary>
        public bool SendButtonState
        {
            get { return _btnSend.Enabled; }
            set { _btnSend.Enabled = value; }
        }
    }
}
