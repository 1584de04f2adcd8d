using System.Drawing;
using System.Windows.Forms;

namespace Dorrador.Lib.ImageManipulation
{
    /// <summary>
    /// Asks whether a file that is already in the project is replaced: Yes overwrites, No keeps
    /// it. RepeatAll tells the caller to give the same answer for the rest of the batch.
    /// </summary>
    public class OverwriteFileDialog : Form
    {
        private readonly CheckBox _checkBoxRepeatAll;

        public bool RepeatAll
        {
            get { return _checkBoxRepeatAll.Checked; }
        }

        public OverwriteFileDialog(string fileName)
        {
            Text = "File already exists";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(380, 110);

            var label = new Label
            {
                Text = "The file \"" + fileName + "\" already exists in the project. Overwrite it?",
                Location = new Point(12, 12),
                Size = new Size(356, 34)
            };
            _checkBoxRepeatAll = new CheckBox
            {
                Text = "Do this for all remaining files",
                Location = new Point(12, 50),
                AutoSize = true
            };
            var buttonYes = new Button { Text = "Yes", DialogResult = DialogResult.Yes, Location = new Point(212, 76) };
            var buttonNo = new Button { Text = "No", DialogResult = DialogResult.No, Location = new Point(293, 76) };
            Controls.AddRange(new Control[] { label, _checkBoxRepeatAll, buttonYes, buttonNo });
            AcceptButton = buttonYes;
            CancelButton = buttonNo;
        }
    }
}
