using System;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;
using Dorrador.Lib.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree
{
    using System.ComponentModel;

    public class ScreenCopyOffsetWindow : FixedToolForm
    {
        private readonly bool _loaded;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenCopyOffsetWindow));
            this.labelPicIdOffset = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelVpOffset = new System.Windows.Forms.Label();
            this.labelPpOffset = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ppOffset = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUsePpOffset = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.vpOffset = new System.Windows.Forms.NumericUpDown();
            this.checkBoxUseVpOffset = new System.Windows.Forms.CheckBox();
            this.picIdOffset = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxUseJumpIdOffset = new System.Windows.Forms.CheckBox();
            this.checkBoxUseFxIdOffset = new System.Windows.Forms.CheckBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.labelCurrentValues = new System.Windows.Forms.Label();
            this.labelNewValues = new System.Windows.Forms.Label();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.screenCopyOffsetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ppOffset)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vpOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIdOffset)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.screenCopyOffsetBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPicIdOffset
            // 
            resources.ApplyResources(this.labelPicIdOffset, "labelPicIdOffset");
            this.labelPicIdOffset.Name = "labelPicIdOffset";
            this.toolTip1.SetToolTip(this.labelPicIdOffset, resources.GetString("labelPicIdOffset.ToolTip"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelPicIdOffset, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelVpOffset, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelPpOffset, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.picIdOffset, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelDescription, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 0, 11);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelVpOffset
            // 
            resources.ApplyResources(this.labelVpOffset, "labelVpOffset");
            this.labelVpOffset.Name = "labelVpOffset";
            this.toolTip1.SetToolTip(this.labelVpOffset, resources.GetString("labelVpOffset.ToolTip"));
            // 
            // labelPpOffset
            // 
            resources.ApplyResources(this.labelPpOffset, "labelPpOffset");
            this.labelPpOffset.Name = "labelPpOffset";
            this.toolTip1.SetToolTip(this.labelPpOffset, resources.GetString("labelPpOffset.ToolTip"));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.ppOffset, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxUsePpOffset, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // ppOffset
            // 
            resources.ApplyResources(this.ppOffset, "ppOffset");
            this.ppOffset.Hexadecimal = true;
            this.ppOffset.Maximum = new decimal(new int[] {
            -1,
            255,
            0,
            0});
            this.ppOffset.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ppOffset.Name = "ppOffset";
            this.toolTip1.SetToolTip(this.ppOffset, resources.GetString("ppOffset.ToolTip"));
            this.ppOffset.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ppOffset.ValueChanged += new System.EventHandler(this.ppOffset_ValueChanged);
            // 
            // checkBoxUsePpOffset
            // 
            resources.ApplyResources(this.checkBoxUsePpOffset, "checkBoxUsePpOffset");
            this.checkBoxUsePpOffset.Name = "checkBoxUsePpOffset";
            this.toolTip1.SetToolTip(this.checkBoxUsePpOffset, resources.GetString("checkBoxUsePpOffset.ToolTip"));
            this.checkBoxUsePpOffset.UseVisualStyleBackColor = true;
            this.checkBoxUsePpOffset.CheckedChanged += new System.EventHandler(this.checkBoxUsePpOffset_CheckedChanged);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.vpOffset, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxUseVpOffset, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // vpOffset
            // 
            resources.ApplyResources(this.vpOffset, "vpOffset");
            this.vpOffset.Hexadecimal = true;
            this.vpOffset.Maximum = new decimal(new int[] {
            -1,
            255,
            0,
            0});
            this.vpOffset.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vpOffset.Name = "vpOffset";
            this.toolTip1.SetToolTip(this.vpOffset, resources.GetString("vpOffset.ToolTip"));
            this.vpOffset.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vpOffset.ValueChanged += new System.EventHandler(this.vpOffset_ValueChanged);
            // 
            // checkBoxUseVpOffset
            // 
            resources.ApplyResources(this.checkBoxUseVpOffset, "checkBoxUseVpOffset");
            this.checkBoxUseVpOffset.Name = "checkBoxUseVpOffset";
            this.toolTip1.SetToolTip(this.checkBoxUseVpOffset, resources.GetString("checkBoxUseVpOffset.ToolTip"));
            this.checkBoxUseVpOffset.UseVisualStyleBackColor = true;
            this.checkBoxUseVpOffset.CheckedChanged += new System.EventHandler(this.checkBoxUseVpOffset_CheckedChanged);
            // 
            // picIdOffset
            // 
            resources.ApplyResources(this.picIdOffset, "picIdOffset");
            this.picIdOffset.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.screenCopyOffsetBindingSource, "PicIdOffset", true));
            this.picIdOffset.Maximum = new decimal(new int[] {
            -1,
            255,
            0,
            0});
            this.picIdOffset.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.picIdOffset.Name = "picIdOffset";
            this.toolTip1.SetToolTip(this.picIdOffset, resources.GetString("picIdOffset.ToolTip"));
            this.picIdOffset.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.picIdOffset.ValueChanged += new System.EventHandler(this.picIdOffset_ValueChanged);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.checkBoxUseJumpIdOffset, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.checkBoxUseFxIdOffset, 1, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // checkBoxUseJumpIdOffset
            // 
            resources.ApplyResources(this.checkBoxUseJumpIdOffset, "checkBoxUseJumpIdOffset");
            this.checkBoxUseJumpIdOffset.Name = "checkBoxUseJumpIdOffset";
            this.toolTip1.SetToolTip(this.checkBoxUseJumpIdOffset, resources.GetString("checkBoxUseJumpIdOffset.ToolTip"));
            this.checkBoxUseJumpIdOffset.UseVisualStyleBackColor = true;
            this.checkBoxUseJumpIdOffset.CheckedChanged += new System.EventHandler(this.checkBoxUseJumpIdOffset_CheckedChanged);
            // 
            // checkBoxUseFxIdOffset
            // 
            resources.ApplyResources(this.checkBoxUseFxIdOffset, "checkBoxUseFxIdOffset");
            this.checkBoxUseFxIdOffset.Name = "checkBoxUseFxIdOffset";
            this.toolTip1.SetToolTip(this.checkBoxUseFxIdOffset, resources.GetString("checkBoxUseFxIdOffset.ToolTip"));
            this.checkBoxUseFxIdOffset.UseVisualStyleBackColor = true;
            this.checkBoxUseFxIdOffset.CheckedChanged += new System.EventHandler(this.checkBoxUseFxIdOffset_CheckedChanged);
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            // 
            // labelCurrentValues
            // 
            resources.ApplyResources(this.labelCurrentValues, "labelCurrentValues");
            this.labelCurrentValues.Name = "labelCurrentValues";
            this.toolTip1.SetToolTip(this.labelCurrentValues, resources.GetString("labelCurrentValues.ToolTip"));
            // 
            // labelNewValues
            // 
            resources.ApplyResources(this.labelNewValues, "labelNewValues");
            this.labelNewValues.Name = "labelNewValues";
            this.toolTip1.SetToolTip(this.labelNewValues, resources.GetString("labelNewValues.ToolTip"));
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.labelCurrentValues, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.labelNewValues, 3, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // screenCopyOffsetBindingSource
            // 
            this.screenCopyOffsetBindingSource.DataSource = typeof(ScreenCopyOffsetWindow);
            // 
            // ScreenCopyOffsetWindow
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ScreenCopyOffsetWindow";
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ppOffset)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vpOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIdOffset)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.screenCopyOffsetBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();


        }

        #endregion

        private Label labelPicIdOffset;
        private TableLayoutPanel tableLayoutPanel1;
        private NumericUpDown picIdOffset;
        private Label labelVpOffset;
        private Label labelPpOffset;
        private NumericUpDown vpOffset;
        private NumericUpDown ppOffset;
        private TableLayoutPanel tableLayoutPanel2;
        private CheckBox checkBoxUsePpOffset;
        private TableLayoutPanel tableLayoutPanel3;
        private CheckBox checkBoxUseVpOffset;
        private ToolTip toolTip1;
        private BindingSource screenCopyOffsetBindingSource;
        private TableLayoutPanel tableLayoutPanel4;
        private CheckBox checkBoxUseJumpIdOffset;
        private CheckBox checkBoxUseFxIdOffset;
        private Label labelDescription;
        private Label labelNewValues;
        private Label labelCurrentValues;
        private TableLayoutPanel tableLayoutPanel5;

        public int PicIdOffset { get; set; }
        public int VpOffset { get; set; }
        public int PpOffset { get; set; }
        public int LastVp { get; set; }
        public int LastPp { get; set; }
        public int FirstVpInSelection { get; set; }
        public int FirstPpInSelection { get; set; }
        public int LastVpInSelection { get; set; }
        public int LastPpInSelection { get; set; }

        public bool UseVpOffset { get; set; } = true;
        public bool UsePpOffset { get; set; } = true;
        public bool UseJumpIdOffset { get; set; } = true;
        public bool UseFxIdOffset { get; set; } = true;

        public ScreenCopyOffsetWindow(int firstVpInSelection, int firstPpInSelection, 
                                        int lastVpInSelection, int lastPpInSelection, 
                                        int lastVp, int lastPp, 
                                        int firstPicIdInSelection, int lastPicId)
        {
            InitializeComponent();
            this.ShowDialogControls(ToolForm.DialogControls.Ok, ToolForm.DialogControls.Cancel);
            this.HideOnClose = false;

            LastVp = lastVp;
            LastPp = lastPp;

            FirstVpInSelection = firstVpInSelection;
            FirstPpInSelection = firstPpInSelection;
            LastVpInSelection = lastVpInSelection;
            LastPpInSelection = lastPpInSelection;

            PicIdOffset = lastPicId + 1 - firstPicIdInSelection;
            VpOffset = lastVp + 1;
            PpOffset = Math.Max(lastPp + 1, 1);
            this.picIdOffset.Value = PicIdOffset;
            this.picIdOffset.Minimum = PicIdOffset;
            this.vpOffset.Value = VpOffset;
            this.ppOffset.Value = PpOffset;

            _loaded = true;

            checkBoxUseVpOffset.Checked = true;
            checkBoxUsePpOffset.Checked = true;
            checkBoxUseJumpIdOffset.Checked = true;
            checkBoxUseFxIdOffset.Checked = true;

            vpOffset.Enabled = UseVpOffset;
            ppOffset.Enabled = UsePpOffset;

            this.ActiveControl = this.picIdOffset;
            this.picIdOffset.Select(0, this.picIdOffset.Text.Length);

            UpdateLabelCurrentValues();
            UpdateLabelNewValues();
        }

        private void UpdateLabelCurrentValues()
        {
            string LastVpInSelectionAsHex = "0x" + LastVpInSelection.ToString("X4");
            string FirstVpInSelectionAsHex = "0x" + FirstVpInSelection.ToString("X4");
            string LastPpInSelectionAsHex = LastPpInSelection == -1 ? "-" : "0x" + LastPpInSelection.ToString("X4");
            string FirstPpInSelectionAsHex = FirstPpInSelection == ushort.MaxValue ? "-" : "0x" + FirstPpInSelection.ToString("X4");

            labelCurrentValues.Text = 
                "Current Values:" +
                "\nMin VP: " + FirstVpInSelectionAsHex + 
                " Max VP: " + LastVpInSelectionAsHex +
                "\nMin PP: " + FirstPpInSelectionAsHex +
                " Max PP: " + LastPpInSelectionAsHex;
        }

        private void UpdateLabelNewValues()
        {
            
            int vpOffsetToApply = UseVpOffset ? VpOffset : 0;
            int ppOffsetToApply = UsePpOffset ? PpOffset : 0;

            string LastVpInSelectionAsHex = "0x" + (LastVpInSelection + vpOffsetToApply).ToString("X4");
            string FirstVpInSelectionAsHex = "0x" + (FirstVpInSelection + vpOffsetToApply).ToString("X4");
            string LastPpInSelectionAsHex = LastPpInSelection == -1 ? "-" : "0x" + (LastPpInSelection + ppOffsetToApply).ToString("X4");
            string FirstPpInSelectionAsHex = FirstPpInSelection == ushort.MaxValue ? "-" : "0x" + (FirstPpInSelection + ppOffsetToApply).ToString("X4");

            labelNewValues.Text =
                "New Values:" +
                "\nMin VP: " + FirstVpInSelectionAsHex +
                " Max VP: " + LastVpInSelectionAsHex +
                "\nMin PP: " + FirstPpInSelectionAsHex +
                " Max PP: " + LastPpInSelectionAsHex;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                base.OnClosing(e);
                return;
            }

            if (UseVpOffset && ((VpOffset + LastVpInSelection) > 0x6FFF))
            {
                System.Windows.Forms.MessageBox.Show(
                    $"The current VP Offset (0x{this.VpOffset:X4}) is too large, and would " +
                        $"produce VPs out of the range 0x0000 - 0x{0x6FFF:X4}." +
                        "\n\nPlease use a smaller VP Offset, or change the VP Addresses.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                e.Cancel = true;
            }

            if (UsePpOffset && ((PpOffset + LastPpInSelection + 22) > 0x6FFF))  // PP must be at least 22 words below end of Screen Memory
            {
                System.Windows.Forms.MessageBox.Show(
                    $"The current PP Offset (0x{this.PpOffset:X4}) is too large, and would " +
                        $"produce VPs out of the range 0x0000 - 0x{0x6FFF:X4}." +
                        "\n\nPlease use a smaller PP Offset, or change the PP Addresses." +
                        $"\n\nNote: The maximum recommended PP Address is 0x{(0x6FFF - 22):X4}.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                e.Cancel = true;
            }

            base.OnClosing(e);
        }

        private void checkBoxUseVpOffset_CheckedChanged(object sender, EventArgs e)
        {
            if (!_loaded)
                return;

            UseVpOffset = checkBoxUseVpOffset.Checked;
            vpOffset.Enabled = UseVpOffset;

            if (UseVpOffset)
                this.VpOffset = (int)vpOffset.Value;
            else
                this.VpOffset = 0;
            UpdateLabelNewValues();
        }

        private void checkBoxUsePpOffset_CheckedChanged(object sender, EventArgs e)
        {
            if (!_loaded)
                return;

            UsePpOffset = checkBoxUsePpOffset.Checked;
            ppOffset.Enabled = UsePpOffset;

            if (UsePpOffset)
                this.PpOffset = (int)ppOffset.Value;
            else
                this.PpOffset = 0;
            UpdateLabelNewValues();
        }

        private void checkBoxUseJumpIdOffset_CheckedChanged(object sender, EventArgs e)
        {
            if (!_loaded)
                return;

            UseJumpIdOffset = checkBoxUseJumpIdOffset.Checked;
            UpdateLabelNewValues();
        }

        private void checkBoxUseFxIdOffset_CheckedChanged(object sender, EventArgs e)
        {
            if (!_loaded)
                return;

            UseFxIdOffset = checkBoxUseFxIdOffset.Checked;
            UpdateLabelNewValues();
        }

        private void vpOffset_ValueChanged(object sender, EventArgs e)
        {
            if (!_loaded)
                return;

            this.VpOffset = (int)vpOffset.Value;
            UpdateLabelNewValues();
        }

        private void ppOffset_ValueChanged(object sender, EventArgs e)
        {
            if (!_loaded)
                return;

            this.PpOffset = (int)ppOffset.Value;
            UpdateLabelNewValues();
        }

        private void picIdOffset_ValueChanged(object sender, EventArgs e)
        {
            if (!_loaded)
                return;

            PicIdOffset = (int)picIdOffset.Value;
        }
    }
}    
