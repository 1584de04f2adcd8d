using System;
using System.Windows;
using System.Windows.Controls;
using AdStandardProtocol;
using Dorrador.UnicViewTerminal.Utils.Converters;

namespace UnicView_Terminal
{
    /// <summary>
    /// Computes the frame CRC of the typed bytes, in the byte order it goes on the wire.
    /// </summary>
    public partial class Calculator : Window
    {
        public Calculator()
        {
            InitializeComponent();
        }

        private void BytesTextBox_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var hex = string.Concat(BytesTextBox.Text.Split((char[]) null, StringSplitOptions.RemoveEmptyEntries));
            if (hex.Length % 2 != 0)
            {
                CrcTextBox.Text = "Odd number of digits";
                return;
            }
            try
            {
                // The value comes byte-swapped, so its high byte is the one sent first.
                var crc = ErrorChecking.CalculateCrc16(StringConverters.HexadecimalStringToByteArray(hex));
                CrcTextBox.Text = $"{crc >> 8:X2} {crc & 0xFF:X2}";
            }
            catch (FormatException)
            {
                CrcTextBox.Text = "Invalid hex digits";
            }
        }
    }
}
