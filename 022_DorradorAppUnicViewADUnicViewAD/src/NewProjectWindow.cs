/*
 * Collects a new project's name, folder, display model and resolution in a four-row table and
 * exposes them as trimmed strings plus a DisplayInformation built from the two list choices. The
 * window itself checks nothing. OnFormClosing raises DialogClosing before the base handler runs,
 * so the subscribing owner can inspect the values and set Cancel to keep the window open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    /// <summary>
    /// Asks for the new project's name, folder, display model and screen resolution. The owner
    /// checks the choice in DialogClosing and may cancel the closing.
    /// </summary>
    public class NewProjectWindow : FixedToolForm
    {
        private readonly TextBox _textBoxName = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox _textBoxDirectory = new TextBox { Dock = DockStyle.Fill };
        private readonly ComboBox _comboBoxDisplay = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox _comboBoxResolution = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };

        public event EventHandler<FormClosingEventArgs> DialogClosing;

        public NewProjectWindow(string projectDirectory)
        {
            Text = "New Project";
            var browseButton = new Button { Text = "...", Width = 30 };
            browseButton.Click += (sender, args) =>
            {
                // The folder dialog opens at whatever path the text box currently holds.
                using (var dialog = new FolderBrowserDialog { SelectedPath = _textBoxDirectory.Text })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        _textBoxDirectory.Text = dialog.SelectedPath;
                }
            };

            _textBoxDirectory.Text = projectDirectory;
            // DisplayMember names the DisplayInformation property whose value each list entry
            // shows; nameof keeps the string in step if that property is renamed.
            _comboBoxDisplay.DisplayMember = nameof(SystemConfigurationClasses.DisplayInformation.ComboBoxDescriptionFamilyAndClass);
            _comboBoxDisplay.Items.AddRange(Program.DisplayInformationList.ToArray());
            _comboBoxResolution.Items.AddRange(Program.ResolutionSizes.ToArray());
            // Program.DisplayInformationList needs at least one entry, or setting index 0 throws.
            _comboBoxDisplay.SelectedIndex = 0;
            // FindIndex gives -1 when no resolution is 800x480, and index -1 leaves the list with
            // no selection, which makes DisplayInformation return null.
            _comboBoxResolution.SelectedIndex = Program.ResolutionSizes.FindIndex(x => x.Size == new Size(800, 480));

            var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 3, Padding = new Padding(6) };
            AddRow(table, 0, "Project name:", _textBoxName);
            AddRow(table, 1, "Folder:", _textBoxDirectory);
            // The browse button is the only control in the third column, beside the folder box on
            // row 1.
            table.Controls.Add(browseButton, 2, 1);
            AddRow(table, 2, "Display model:", _comboBoxDisplay);
            AddRow(table, 3, "Resolution:", _comboBoxResolution);
            Controls.Add(table);
            ClientSize = new Size(460, 170);

            ShowDialogControls(DialogControls.Ok, DialogControls.Cancel);
            ActiveControl = _textBoxName;
        }

        public string ProjectName => _textBoxName.Text.Trim();

        public string ProjectDirectory => _textBoxDirectory.Text.Trim();

        public DisplayInformation DisplayInformation
        {
            get
            {
                // Either list without a selection yields null rather than a partial result.
                if (!(_comboBoxDisplay.SelectedItem is DisplayInformation display) ||
                    !(_comboBoxResolution.SelectedItem is ResolutionSize resolution))
                    return null;
                // Family and class come from the model entry, the size from the resolution list,
                // so the model entry's own size is not carried over.
                return new DisplayInformation(display.DisplayFamily, display.DisplayClass, resolution.Size);
            }
        }

        private static void AddRow(TableLayoutPanel table, int row, string label, Control control)
        {
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            table.Controls.Add(control, 1, row);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // This runs for every close, Cancel included, so a subscriber has to check
            // DialogResult itself.
            DialogClosing?.Invoke(this, e);
            base.OnFormClosing(e);
        }
    }
}
