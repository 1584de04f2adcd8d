/*
 * Builds a grid of twenty on-screen keys in code, four columns by five rows. Each press is
 * reported by setting the 16-bit KeyCode and then raising KeyCodeChanged. A character key puts its
 * character in both bytes of the code, and a control key gives its fixed ControlCode. The event
 * carries no code itself, so listeners read KeyCode when it fires.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.Lib.ControlLibrary1
{
    /// <summary>
    /// The numeric on-screen keyboard: digits, point and minus, and the control keys of
    /// AlphaNumericKeyboard. Its output follows the same rule.
    /// </summary>
    public class NumericKeyboard : UserControl
    {
        /// <summary>
        /// Keys are 36 pixels square and start every 42 pixels, which leaves a 6-pixel gap between
        /// them.
        /// </summary>
        private const int KeySize = 36;
        private const int KeyPitch = 42;

        public event EventHandler<PropertyChangedEventArgs> KeyCodeChanged;

        /// <summary>
        /// The output of this control
        /// </summary>
        public short KeyCode { get; set; }

        public NumericKeyboard()
        {
            // Four keys a row; a character key has the same character in both halves of its code.
            object[] keys =
            {
                '7', '8', '9', new KeyboardControlButton { ControlCode = 242, ControlName = "Backspace", Text = "Back" },
                '4', '5', '6', new KeyboardControlButton { ControlCode = 243, ControlName = "Delete", Text = "Del" },
                '1', '2', '3', new KeyboardControlButton { ControlCode = 0x0D0D, ControlName = "Enter", Text = "Enter" },
                '0', '.', '-', new KeyboardControlButton { ControlCode = 0x2020, ControlName = "", Text = "" },
                new KeyboardControlButton { ControlCode = 247, ControlName = "←", Text = "←" },
                new KeyboardControlButton { ControlCode = 248, ControlName = "→", Text = "→" },
                new KeyboardControlButton { ControlCode = 240, ControlName = "Cancel", Text = "Esc" },
                new KeyboardControlButton { ControlCode = 241, ControlName = "Accept", Text = "OK" }
            };

            // Layout is suspended while the keys are added and resumed without a forced pass,
            // because every key gets an absolute position.
            SuspendLayout();
            for (int i = 0; i < keys.Length; i++)
            {
                // Entries that are already buttons are used as they are; each char becomes a
                // character key with that char as both its capital and its small code.
                var button = keys[i] as Button
                             ?? new KeyboardCharacterButton { CapitalCode = (char)keys[i], SmallCode = (char)keys[i], Text = keys[i].ToString() };
                // Keys are placed row by row: index 6 ('6') is column 2, row 1, so x = 3 + 2*42 =
                // 87 and y = 3 + 42 = 45.
                button.Location = new Point(3 + i % 4 * KeyPitch, 3 + i / 4 * KeyPitch);
                button.Size = new Size(KeySize, KeySize);
                button.UseVisualStyleBackColor = true;
                button.Click += button_Click;
                Controls.Add(button);
            }
            // This size fits the grid: the last key ends at 3 + 3*42 + 36 = 165 across and 3 +
            // 4*42 + 36 = 207 down.
            Size = new Size(168, 210);
            ResumeLayout(false);
        }

        private void button_Click(object sender, EventArgs e)
        {
            if (sender is KeyboardCharacterButton characterButton)
            {
                // The capital code goes in the high byte and the small code in the low byte, so
                // '7' (0x37) gives 0x3737.
                KeyCode = (short)((characterButton.CapitalCode.ToInt16() << 8) + characterButton.SmallCode.ToInt16());
                KeyCodeChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(KeyCodeChanged)));
            }

            // A button is only one of the two key types, so at most one branch sets KeyCode and
            // raises the event.
            if (sender is KeyboardControlButton controlButton)
            {
                KeyCode = controlButton.ControlCode;
                KeyCodeChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(KeyCodeChanged)));
            }
        }
    }
}
