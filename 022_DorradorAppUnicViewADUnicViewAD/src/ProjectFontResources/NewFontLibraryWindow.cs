/*
 * Collects a font, size, type and threshold. When the window closes with OK and a font is
 * selected, the values go to FontGenerator.GetCharBitmaps for codes 0 to 255, and that result goes
 * through GetCroppedCharBitmaps into CharBitmapsCollection. Closing any other way leaves the
 * property null.
 */
using Dorrador.Lib.ControlLibrary1;
using Dorrador.Lib.Font;
using Dorrador.Lib.Forms;
using System.Windows.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectFontResources
{
    /// <summary>
    /// Asks for an installed font, its size, type and threshold. Closing with OK draws the
    /// characters 0 to 255 with it, cropped to a common cell, into CharBitmapsCollection.
    /// </summary>
    public class NewFontLibraryWindow : FixedToolForm
    {
        private readonly FontListBox _fontListBox = new FontListBox { Dock = DockStyle.Fill };
        private readonly NumericUpDown _numFontSize = new NumericUpDown { Minimum = 4, Maximum = 200, Value = 12 };
        private readonly ComboBox _cbFontType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// The threshold is a whole percentage that becomes a fraction in OnFormClosing: 50 becomes
        /// 0.5.
        /// </summary>
        private readonly NumericUpDown _numThreshold = new NumericUpDown { Minimum = 0, Maximum = 99, Value = 50 };

        public CharBitmapsCollection CharBitmapsCollection { get; private set; }

        public NewFontLibraryWindow()
        {
            Text = "New Font Library";
            ClientSize = new System.Drawing.Size(360, 320);
            _cbFontType.Items.AddRange(new object[] { FontTypes.Text, FontTypes.Numeric });
            _cbFontType.SelectedIndex = 0;
            // The selection is set only when the font list has entries, because index 0 is invalid
            // on an empty list.
            if (_fontListBox.Items.Count > 0) { _fontListBox.SelectedIndex = 0; }

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4, Padding = new Padding(6) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // Only the first row, the font list, gets a percentage style, so it takes the spare
            // height.
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            AddRow(table, "Font:", _fontListBox);
            AddRow(table, "Font size:", _numFontSize);
            AddRow(table, "Font type:", _cbFontType);
            AddRow(table, "Threshold (%):", _numThreshold);
            Controls.Add(table);
            // Index 0 puts the table at the front of the z-order. Docking runs in reverse z-order,
            // so the filling table is docked last and takes only the space left by other docked
            // controls.
            Controls.SetChildIndex(table, 0);

            ShowDialogControls(DialogControls.Ok, DialogControls.Cancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// No cell is given, so the panel puts each control in the next free cell of its two
        /// columns: the label on the left, the control on the right.
        /// </summary>
        private static void AddRow(TableLayoutPanel table, string text, Control control)
        {
            table.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // Cancelling and returning early keeps the window open and skips
                // base.OnFormClosing, so FormClosing subscribers never see the refused attempt.
                if (_fontListBox.SelectedItem == null)
                {
                    e.Cancel = true;
                    MessageBox.Show("Please select a font.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The percentage is divided as a decimal before the cast, so 50 / 100 gives
                // exactly 0.5.
                CharBitmapsCollection = FontGenerator.GetCroppedCharBitmaps(FontGenerator.GetCharBitmaps(null,
                    (string)_fontListBox.SelectedItem, (FontTypes)_cbFontType.SelectedItem, (int)_numFontSize.Value,
                    (double)(_numThreshold.Value / 100), 0, 255, false));
            }

            base.OnFormClosing(e);
        }
    }
}
