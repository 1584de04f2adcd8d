/*
 * Asks for a new name for an existing icon library in a fixed tool dialog. Closing with OK is
 * blocked until the text is non-blank, uses only letters, digits and underscores, and differs from
 * every name passed to the constructor. Only then is the text stored in NewLibraryName for the
 * caller to apply. Cancel closes the dialog without any check.
 */
using Dorrador.Lib.Forms;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectIconResources
{
    public class RenameIconLibraryWindow : FixedToolForm
    {
        /// <summary>
        /// Names the new name must avoid. Enumerable.Contains compares them exactly and
        /// case-sensitively, so "Icons" and "icons" count as different names.
        /// </summary>
        private readonly string[] _existingLibraryNames;
        public string NewLibraryName { get; set; }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (this.DialogResult == DialogResult.Cancel)
            {
                base.OnClosing(e);
                return;
            }

            // Whitespace-only input is caught here before the character rule, so it gets the
            // empty-name message. Setting e.Cancel keeps the dialog open.
            if (string.IsNullOrWhiteSpace(txtLibraryName.Text))
            {
                e.Cancel = true;
                MessageBox.Show(
                    "Library name cannot be empty!\n\nPlease type in a valid name.",
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }

            // Any character other than A-Z, a-z, 0-9 or underscore is a match. "old-set" fails on
            // its hyphen; "old_set" passes.
            Regex isNotAlphanumericRegex = new Regex("[^A-Za-z0-9_]");
            if (isNotAlphanumericRegex.IsMatch(txtLibraryName.Text))
            {
                e.Cancel = true;
                MessageBox.Show(
                    "Library name can only contain underscores and alphanumeric characters!\n\nPlease remove any special characters and spaces.",
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }

            if (_existingLibraryNames.Contains(txtLibraryName.Text))
            {
                e.Cancel = true;
                MessageBox.Show(
                    "Library name already used!\n\nPlease type in a new name.",
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }

            // Reached only when every check passes. Callers should read NewLibraryName only after
            // an OK result.
            this.NewLibraryName = txtLibraryName.Text;
            base.OnClosing(e);
        }

        public RenameIconLibraryWindow(string[] existingLibraryNames)
        {
            InitializeComponent();
            this.ShowDialogControls(DialogControls.Ok, DialogControls.Cancel);
            _existingLibraryNames = existingLibraryNames;
            ActiveControl = this.txtLibraryName;
            HideOnClose = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Places an 8-pixel spacer row, the label in row 1 and the text box in row 2 of a single
        /// column. OK and Cancel are bound as the accept and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenameIconLibraryWindow));
            this.txtLibraryName = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtLibraryName
            // 
            resources.ApplyResources(this.txtLibraryName, "txtLibraryName");
            this.txtLibraryName.Name = "txtLibraryName";
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Controls.Add(this.txtLibraryName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelDescription, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // RenameIconLibraryWindow
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "RenameIconLibraryWindow";
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtLibraryName;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
