using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Dorrador.Lib.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectImport
{
    public partial class ImportProjectOptionsDialog : SizeableToolForm
    {
        #region Properties

        /// <summary>
        /// Gets the <see cref="string" /> value that represents the file path to the compiled project folder.
        /// </summary>
        public string CompiledProjectFolderPath { get; private set; }

        /// <summary>
        /// Gets the <see cref="string" /> value that represents the LCM Family of the compiled project.
        /// </summary>
        public string LcmFamily { get; private set; }
        #endregion

        #region Constructors

        public ImportProjectOptionsDialog()
        {
            this.InitializeComponent();

            this.ShowDialogControls(
                    ToolForm.DialogControls.Ok,
                    ToolForm.DialogControls.Cancel);

            this.Closing += this.ImportProjectOptionsDialog_Closing;
        }

        #endregion

        #region Methods

        /// <summary>
        /// This runs on every close, including Cancel, so the properties are always filled in.
        /// Callers must check DialogResult before using them.
        /// </summary>
        private void ImportProjectOptionsDialog_Closing(object sender, CancelEventArgs e)
        {
            // Update the remaining properties.
            this.CompiledProjectFolderPath = this.txtCompiledProjectFolderPath.Text;
            // J is disabled and D starts checked, so in practice the result is "V" or "D". The
            // result is "" only when no button is checked.
            this.LcmFamily = this.radioButtonFamilyV.Checked ? "V" : this.radioButtonFamilyJ.Checked ? "J" : this.radioButtonFamilyD.Checked ? "D" : "";
        }

        #endregion

        private void btnBrowseFolder_Click(object sender, EventArgs e)
        {
            var dlg = new FolderBrowserDialog();
            var result = dlg.ShowDialog();

            if (result != DialogResult.OK)
            {
                return;
            }

            // Leaves the current text unchanged if the dialog is cancelled or the chosen path does
            // not exist.
            if (!Directory.Exists(dlg.SelectedPath))
            {
                return;
            }

            this.txtCompiledProjectFolderPath.Text = dlg.SelectedPath;
        }
    }
}
