/*
 * Shows the machine code in a read-only box for the user to copy, then lets the user pick a
 * licence file. OfflineLicenseInfo.ValidateLicenseFile checks the file against that same code. The
 * dialog closes with OK only for a non-null result, while Cancel leaves LicenseInfo null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SerialKeyActivation.License;

namespace Dorrador.App.UnicView.AD.SerialKeyActivator
{
    /// <summary>
    /// Offline activation: shows this machine's code and takes a licence file issued for it.
    /// LicenseInfo stays null unless the file lists the machine code.
    /// </summary>
    public class UnicViewADSerialKeyActivator : Form
    {
        /// <summary>
        /// Validation uses this stored value passed to the constructor, not the text box contents.
        /// </summary>
        private readonly string _machineCode;

        public LicenseInfo LicenseInfo { get; private set; }

        public UnicViewADSerialKeyActivator(string machineCode)
        {
            _machineCode = machineCode;

            Text = "Offline License Activation";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(420, 130);

            var label = new Label { Text = "Machine code (send it to get a License file):", Location = new Point(12, 12), AutoSize = true };
            var machineCodeBox = new TextBox { Text = machineCode, ReadOnly = true, Location = new Point(12, 34), Width = 396 };
            var loadButton = new Button { Text = "Load License file...", Location = new Point(12, 80), Width = 150 };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 80) };
            loadButton.Click += (sender, args) => LoadLicenseFile();
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { label, machineCodeBox, loadButton, cancelButton });
        }

        private void LoadLicenseFile()
        {
            using (var dialog = new OpenFileDialog { Filter = "License file (*.xml;*.lic)|*.xml;*.lic|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // Assigned on every attempt, so after a rejected file the user can pick another
                // one. Cancelling the file dialog returns before this line and changes nothing.
                LicenseInfo = OfflineLicenseInfo.ValidateLicenseFile(dialog.FileName, _machineCode);
            }

            if (LicenseInfo == null)
            {
                MessageBox.Show(this, "This License file is not valid for this machine.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Setting DialogResult on a form shown modally closes it and makes ShowDialog return
            // OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
