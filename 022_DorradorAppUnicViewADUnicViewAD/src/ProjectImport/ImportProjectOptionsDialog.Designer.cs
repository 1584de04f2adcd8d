namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectImport
{
    partial class ImportProjectOptionsDialog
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

        private void InitializeComponent()
        {
            this.btnBrowseFolder = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCompiledProjectFolderPath = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonFamilyV = new System.Windows.Forms.RadioButton();
            this.radioButtonFamilyD = new System.Windows.Forms.RadioButton();
            this.radioButtonFamilyJ = new System.Windows.Forms.RadioButton();
            this.labelProjectFolder = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBrowseFolder
            // 
            this.btnBrowseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.btnBrowseFolder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnBrowseFolder.Location = new System.Drawing.Point(500, 28);
            this.btnBrowseFolder.Name = "btnBrowseFolder";
            this.btnBrowseFolder.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseFolder.TabIndex = 4;
            this.btnBrowseFolder.Text = "Browse...";
            this.btnBrowseFolder.UseVisualStyleBackColor = true;
            this.btnBrowseFolder.Click += new System.EventHandler(this.btnBrowseFolder_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtCompiledProjectFolderPath, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelProjectFolder, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnBrowseFolder, 2, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(6);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(584, 172);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.label1.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 3);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(324, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Compile project import tool. Please only use this in an empty project.";
            // 
            // txtCompiledProjectFolderPath
            // 
            this.txtCompiledProjectFolderPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCompiledProjectFolderPath.Location = new System.Drawing.Point(129, 28);
            this.txtCompiledProjectFolderPath.Name = "txtCompiledProjectFolderPath";
            this.txtCompiledProjectFolderPath.Size = new System.Drawing.Size(365, 20);
            this.txtCompiledProjectFolderPath.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox1, 3);
            this.groupBox1.Controls.Add(this.radioButtonFamilyV);
            this.groupBox1.Controls.Add(this.radioButtonFamilyD);
            this.groupBox1.Controls.Add(this.radioButtonFamilyJ);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(9, 57);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(566, 106);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Family";
            // 
            // radioButtonFamilyV
            // 
            this.radioButtonFamilyV.AutoSize = true;
            this.radioButtonFamilyV.Location = new System.Drawing.Point(21, 19);
            this.radioButtonFamilyV.Name = "radioButtonFamilyV";
            this.radioButtonFamilyV.Size = new System.Drawing.Size(32, 17);
            this.radioButtonFamilyV.TabIndex = 6;
            this.radioButtonFamilyV.Text = "V";
            this.radioButtonFamilyV.UseVisualStyleBackColor = true;
            // 
            // radioButtonFamilyD
            // 
            this.radioButtonFamilyD.AutoSize = true;
            this.radioButtonFamilyD.Checked = true;
            this.radioButtonFamilyD.Location = new System.Drawing.Point(21, 65);
            this.radioButtonFamilyD.Name = "radioButtonFamilyD";
            this.radioButtonFamilyD.Size = new System.Drawing.Size(33, 17);
            this.radioButtonFamilyD.TabIndex = 6;
            this.radioButtonFamilyD.TabStop = true;
            this.radioButtonFamilyD.Text = "D";
            this.radioButtonFamilyD.UseVisualStyleBackColor = true;
            // 
            // radioButtonFamilyJ
            // 
            this.radioButtonFamilyJ.AutoSize = true;
            this.radioButtonFamilyJ.Enabled = false;
            this.radioButtonFamilyJ.Location = new System.Drawing.Point(21, 42);
            this.radioButtonFamilyJ.Name = "radioButtonFamilyJ";
            this.radioButtonFamilyJ.Size = new System.Drawing.Size(30, 17);
            this.radioButtonFamilyJ.TabIndex = 6;
            this.radioButtonFamilyJ.Text = "J";
            this.radioButtonFamilyJ.UseVisualStyleBackColor = true;
            // 
            // labelProjectFolder
            // 
            this.labelProjectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.labelProjectFolder.AutoSize = true;
            this.labelProjectFolder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelProjectFolder.Location = new System.Drawing.Point(9, 33);
            this.labelProjectFolder.Name = "labelProjectFolder";
            this.labelProjectFolder.Size = new System.Drawing.Size(114, 13);
            this.labelProjectFolder.TabIndex = 8;
            this.labelProjectFolder.Text = "Compiled project folder";
            // 
            // ImportProjectOptionsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 201);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(600, 240);
            this.Name = "ImportProjectOptionsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ImportProjectOptionsDialog";
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private System.Windows.Forms.Button btnBrowseFolder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox txtCompiledProjectFolderPath;
        private System.Windows.Forms.RadioButton radioButtonFamilyV;
        private System.Windows.Forms.RadioButton radioButtonFamilyJ;
        private System.Windows.Forms.RadioButton radioButtonFamilyD;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelProjectFolder;
    }
}
