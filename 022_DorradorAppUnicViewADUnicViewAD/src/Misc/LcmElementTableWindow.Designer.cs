namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc
{
    partial class LcmElementTableWindow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LcmElementTableWindow));
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.btnExport = new System.Windows.Forms.Button();
            this.checkControls = new System.Windows.Forms.CheckBox();
            this.checkDisplayVariables = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.checkTopMost = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.dataGridViewRamMap = new System.Windows.Forms.DataGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.objectsPage = new System.Windows.Forms.TabPage();
            this.ramPage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbHexadecimal = new System.Windows.Forms.RadioButton();
            this.rbDecimal = new System.Windows.Forms.RadioButton();
            this.rbAscii = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRamMap)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.objectsPage.SuspendLayout();
            this.ramPage.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = true;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // checkControls
            // 
            resources.ApplyResources(this.checkControls, "checkControls");
            this.checkControls.Checked = true;
            this.checkControls.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkControls.Name = "checkControls";
            this.checkControls.UseVisualStyleBackColor = true;
            this.checkControls.CheckedChanged += new System.EventHandler(this.checkControls_CheckedChanged);
            // 
            // checkDisplayVariables
            // 
            resources.ApplyResources(this.checkDisplayVariables, "checkDisplayVariables");
            this.checkDisplayVariables.Checked = true;
            this.checkDisplayVariables.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDisplayVariables.Name = "checkDisplayVariables";
            this.checkDisplayVariables.UseVisualStyleBackColor = true;
            this.checkDisplayVariables.CheckedChanged += new System.EventHandler(this.checkDisplayVariables_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.checkControls);
            this.flowLayoutPanel1.Controls.Add(this.checkDisplayVariables);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dataGridView, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.checkTopMost);
            this.flowLayoutPanel2.Controls.Add(this.btnExport);
            this.flowLayoutPanel2.Controls.Add(this.btnClose);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // checkTopMost
            // 
            resources.ApplyResources(this.checkTopMost, "checkTopMost");
            this.checkTopMost.Name = "checkTopMost";
            this.checkTopMost.UseVisualStyleBackColor = true;
            this.checkTopMost.CheckedChanged += new System.EventHandler(this.checkTopMost_CheckedChanged);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dataGridViewRamMap
            // 
            this.dataGridViewRamMap.AllowUserToAddRows = false;
            this.dataGridViewRamMap.AllowUserToDeleteRows = false;
            this.dataGridViewRamMap.AllowUserToResizeColumns = false;
            this.dataGridViewRamMap.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewRamMap, "dataGridViewRamMap");
            this.dataGridViewRamMap.Name = "dataGridViewRamMap";
            this.dataGridViewRamMap.ReadOnly = true;
            this.dataGridViewRamMap.RowHeadersVisible = false;
            this.dataGridViewRamMap.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewRamMap.VirtualMode = true;
            this.dataGridViewRamMap.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridViewRamMap_CellValueNeeded);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.objectsPage);
            this.tabControl1.Controls.Add(this.ramPage);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // objectsPage
            // 
            this.objectsPage.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.objectsPage, "objectsPage");
            this.objectsPage.Name = "objectsPage";
            this.objectsPage.UseVisualStyleBackColor = true;
            // 
            // ramPage
            // 
            this.ramPage.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.ramPage, "ramPage");
            this.ramPage.Name = "ramPage";
            this.ramPage.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.dataGridViewRamMap, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel3, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Controls.Add(this.rbHexadecimal);
            this.flowLayoutPanel3.Controls.Add(this.rbDecimal);
            this.flowLayoutPanel3.Controls.Add(this.rbAscii);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // rbHexadecimal
            // 
            resources.ApplyResources(this.rbHexadecimal, "rbHexadecimal");
            this.rbHexadecimal.Checked = true;
            this.rbHexadecimal.Name = "rbHexadecimal";
            this.rbHexadecimal.TabStop = true;
            this.rbHexadecimal.UseVisualStyleBackColor = true;
            this.rbHexadecimal.CheckedChanged += new System.EventHandler(this.NumericRepresentationCheckedChanged);
            // 
            // rbDecimal
            // 
            resources.ApplyResources(this.rbDecimal, "rbDecimal");
            this.rbDecimal.Name = "rbDecimal";
            this.rbDecimal.UseVisualStyleBackColor = true;
            this.rbDecimal.CheckedChanged += new System.EventHandler(this.NumericRepresentationCheckedChanged);
            // 
            // rbAscii
            // 
            resources.ApplyResources(this.rbAscii, "rbAscii");
            this.rbAscii.Name = "rbAscii";
            this.rbAscii.UseVisualStyleBackColor = true;
            this.rbAscii.CheckedChanged += new System.EventHandler(this.NumericRepresentationCheckedChanged);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel2, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.tabControl1, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // LcmElementTableWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.tableLayoutPanel3);
            this.DoubleBuffered = true;
            this.Name = "LcmElementTableWindow";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRamMap)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.objectsPage.ResumeLayout(false);
            this.ramPage.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.CheckBox checkControls;
        private System.Windows.Forms.CheckBox checkDisplayVariables;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView dataGridViewRamMap;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage objectsPage;
        private System.Windows.Forms.TabPage ramPage;
        private System.Windows.Forms.CheckBox checkTopMost;
        private System.Windows.Forms.RadioButton rbHexadecimal;
        private System.Windows.Forms.RadioButton rbDecimal;
        private System.Windows.Forms.RadioButton rbAscii;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    }
}
