/*
 * Edits the low bits of an int as check boxes, highest bit first, and wraps them into rows. Each
 * toggle updates NewValue at once, so after the drop-down closes the owner reads NewValue unless
 * Cancelled is set.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Dorrador.Lib.ControlLibrary1.UiTypeEditors
{
    /// <summary>
    /// The drop-down of BitsQuickUiEditor: one check box a bit, the highest first. Escape cancels;
    /// Enter or closing it keeps the bits.
    /// </summary>
    public class BitsQuickUiEditorControl : UserControl
    {
        private readonly IWindowsFormsEditorService _editorService;

        public bool Cancelled { get; private set; }

        public int NewValue { get; private set; }

        public BitsQuickUiEditorControl(int value, int bits, IWindowsFormsEditorService editorService)
        {
            _editorService = editorService;
            NewValue = value;

            // The width is capped at 8 * 50 pixels so the 44-pixel boxes wrap into rows.
            var flowLayoutPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, MaximumSize = new System.Drawing.Size(8 * 50, 0) };
            for (int bit = bits - 1; bit >= 0; bit--)
            {
                // For bits = 4 and value 5 (binary 0101), boxes 3 down to 0 start unchecked,
                // checked, unchecked, checked.
                int mask = 1 << bit;
                var checkBox = new CheckBox { Text = bit.ToString(), Checked = (value & mask) != 0, AutoSize = true, Width = 44 };
                // Only the mask bit changes, so bits above the shown ones keep their starting
                // value in NewValue.
                checkBox.CheckedChanged += (sender, args) =>
                    NewValue = checkBox.Checked ? NewValue | mask : NewValue & ~mask;
                flowLayoutPanel.Controls.Add(checkBox);
            }
            Controls.Add(flowLayoutPanel);
            AutoSize = true;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Escape:
                    Cancelled = true;
                    break;
                case Keys.Enter:
                    // Returning true consumes Enter here; with a null service the drop-down simply
                    // stays open.
                    _editorService?.CloseDropDown();
                    return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
