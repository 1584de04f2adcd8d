/*
 * Modal dialog that collects a custom baud rate as text. Once loaded it shows and selects the
 * initial value. While the user types it strips every character other than digits and dots.
 * Baudrate returns the raw text for the caller to parse after OK sets DialogResult.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace Pab02UsbConnectionPlugin
{
    /// <summary>
    /// Interaction logic for CustomBaudrateDialog.xaml
    /// </summary>
    public partial class CustomBaudrateDialog
    {
        public string Baudrate => TextBox.Text;

        public CustomBaudrateDialog(string initialValue, System.Windows.Window owner = null)
        {
            this.Owner = owner;
            InitializeComponent();
            Loaded += (sender, args) =>
            {
                TextBox.Text = initialValue;
                TextBox.SelectAll();
                TextBox.Focus();
            };
        }
        private void TextBoxBase_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!(e.OriginalSource is TextBox originalSource)) return;
            var text = originalSource.Text;
            // Example: "12a3" becomes "123", and the caret is moved to the end because replacing
            // Text resets it.
            var trimmed = Regex.Replace(text, @"[^.0-9]", "");
            if (trimmed != text)
            {
                originalSource.Text = trimmed;
                originalSource.CaretIndex = originalSource.Text.Length;
            }
        }

        private void ButtonOk_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
