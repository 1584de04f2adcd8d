/*
 * Dialog for editing three backup settings held in static properties: how many backup points to
 * keep, and the hour and minute of the backup period. The constructor copies Settings.Default into
 * the statics and then into the controls. From then on, each control's ValueChanged handler writes
 * straight back to its static. CopyToSettings copies the statics back into Settings.Default.
 * Because the statics are shared, every instance and any other reader sees the same values,
 * whichever button closes the window.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.Properties;
using Dorrador.Lib.Forms;
using Dorrador.Lib.HelperClasses;

#endregion

namespace Dorrador.App.UnicView.AD.UnicViewAD.AutoBackup
{
    public class BackupSettingsWindow : FixedToolForm
    {
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private Label label1;
        private Label label2;
        private Label label5;
        private NumericUpDown numBackupsToKeep;
        private Label label3;
        private CheckBox checkEnableAutoBackup;
        private DateTimePicker dateTimePicker;
        private Button button1;

        public BackupSettingsWindow()
        {
            InitializeComponent();
            // Must run after InitializeComponent: the controls, and the ValueChanged handlers
            // wired there, must exist before values are pushed into them.
            LoadFromSettings();

            // This assignment fires numBackupsToKeep_ValueChanged, which writes the same count
            // back; a stored count outside the control's 1 to 64 range makes the assignment throw.
            numBackupsToKeep.Value = BackupPointsToKeep;

            // The date matches the picker's MinDate and MaxDate day, so only hour and minute vary;
            // the stored time must lie from 00:01 to 23:59 or the assignment throws.
            dateTimePicker.Value = new DateTime(2016, 9, 13, Convert.ToInt32(BackupPeriodHour),
                Convert.ToInt32(BackupPeriodMinute), 0);

            ShowDialogControls(DialogControls.Ok, DialogControls.Cancel);
        }

        public static int BackupPointsToKeep { get; set; }
        public static int BackupPeriodHour { get; set; }
        public static int BackupPeriodMinute { get; set; }

        private void numBackupsToKeep_ValueChanged(object sender, EventArgs e)
        {
            BackupPointsToKeep = numBackupsToKeep.Value.ToInt32();
        }

        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Only hour and minute are kept; the fixed date part is dropped.
            BackupPeriodHour = dateTimePicker.Value.Hour;
            BackupPeriodMinute = dateTimePicker.Value.Minute;
        }

        /// <summary>
        /// Loads the backup settings from the settings file
        /// </summary>
        public void LoadFromSettings()
        {
            BackupPointsToKeep = Settings.Default.BackupPointsToKeep;
            BackupPeriodHour = Settings.Default.BackupPeriodHour;
            BackupPeriodMinute = Settings.Default.BackupPeriodMinute;
        }

        /// <summary>
        /// Copies the backup settings to the settings file
        /// </summary>
        public void CopyToSettings()
        {
            // This updates the in-memory settings only; nothing here calls Settings.Default.Save.
            Settings.Default.BackupPointsToKeep = BackupPointsToKeep;
            Settings.Default.BackupPeriodHour = BackupPeriodHour;
            Settings.Default.BackupPeriodMinute = BackupPeriodMinute;
        }

        private void ButtonOpenBackupDirectory_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(Path.Combine(GlobalApplicationVariables.AppData,
                    GlobalApplicationVariables.FolderBackup));
            }
            catch (Exception)
            {
                // just catch it since it is nothing important
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 50% outer columns centre the three auto-sized middle columns. The picker spins HH:mm
        /// values within one day, and the checkbox is fixed as checked and disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.numBackupsToKeep = new NumericUpDown();
            this.label5 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.label3 = new Label();
            this.checkEnableAutoBackup = new CheckBox();
            this.dateTimePicker = new DateTimePicker();
            this.button1 = new Button();
            this.tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.numBackupsToKeep)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 5;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.numBackupsToKeep, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.label5, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.label2, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.label1, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.label3, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.checkEnableAutoBackup, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.dateTimePicker, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.button1, 1, 3);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new Padding(10);
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel.Size = new Size(484, 187);
            this.tableLayoutPanel.TabIndex = 2;
            // 
            // numBackupsToKeep
            // 
            this.numBackupsToKeep.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.numBackupsToKeep.Location = new Point(245, 61);
            this.numBackupsToKeep.Maximum = new decimal(new int[] { 64, 0, 0, 0 });
            this.numBackupsToKeep.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numBackupsToKeep.Name = "numBackupsToKeep";
            this.numBackupsToKeep.Size = new Size(90, 20);
            this.numBackupsToKeep.TabIndex = 4;
            this.numBackupsToKeep.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numBackupsToKeep.ValueChanged += new EventHandler(this.numBackupsToKeep_ValueChanged);
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.ImeMode = ImeMode.NoControl;
            this.label5.Location = new Point(341, 106);
            this.label5.Name = "label5";
            this.label5.Size = new Size(38, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "hh:mm";
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.ImeMode = ImeMode.NoControl;
            this.label2.Location = new Point(104, 65);
            this.label2.Name = "label2";
            this.label2.Size = new Size(116, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Backup Points to Keep";
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.ImeMode = ImeMode.NoControl;
            this.label1.Location = new Point(104, 106);
            this.label1.Name = "label1";
            this.label1.Size = new Size(135, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Create Backup Point Every";
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.ImeMode = ImeMode.NoControl;
            this.label3.Location = new Point(104, 24);
            this.label3.Name = "label3";
            this.label3.Size = new Size(105, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Enable Auto Backup";
            // 
            // checkEnableAutoBackup
            // 
            this.checkEnableAutoBackup.Anchor = AnchorStyles.Left;
            this.checkEnableAutoBackup.AutoSize = true;
            this.checkEnableAutoBackup.Checked = true;
            this.checkEnableAutoBackup.CheckState = CheckState.Checked;
            this.checkEnableAutoBackup.Enabled = false;
            this.checkEnableAutoBackup.Location = new Point(245, 23);
            this.checkEnableAutoBackup.Name = "checkEnableAutoBackup";
            this.checkEnableAutoBackup.Size = new Size(15, 14);
            this.checkEnableAutoBackup.TabIndex = 5;
            this.checkEnableAutoBackup.UseVisualStyleBackColor = true;
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.dateTimePicker.CustomFormat = "HH:mm";
            this.dateTimePicker.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker.Location = new Point(245, 102);
            this.dateTimePicker.MaxDate = new DateTime(2016, 9, 13, 23, 59, 0, 0);
            this.dateTimePicker.MinDate = new DateTime(2016, 9, 13, 0, 1, 0, 0);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.ShowUpDown = true;
            this.dateTimePicker.Size = new Size(90, 20);
            this.dateTimePicker.TabIndex = 6;
            this.dateTimePicker.Value = new DateTime(2016, 9, 13, 0, 10, 0, 0);
            this.dateTimePicker.ValueChanged += new EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel.SetColumnSpan(this.button1, 3);
            this.button1.Location = new Point(104, 143);
            this.button1.Name = "button1";
            this.button1.Size = new Size(275, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "Open backup directory";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.ButtonOpenBackupDirectory_Click);
            // 
            // BackupSettingsWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 216);
            this.Controls.Add(this.tableLayoutPanel);
            this.MinimumSize = new Size(500, 220);
            this.Name = "BackupSettingsWindow";
            this.Text = "Backup Settings";
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)(this.numBackupsToKeep)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
