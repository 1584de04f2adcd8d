namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc
{
    partial class ColorSettingsWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorSettingsWindow));
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.selectablePictureBox9 = new Dorrador.Lib.ControlLibrary1.SelectablePictureBox();
            this.selectablePictureBox8 = new Dorrador.Lib.ControlLibrary1.SelectablePictureBox();
            this.selectablePictureBox7 = new Dorrador.Lib.ControlLibrary1.SelectablePictureBox();
            this.selectablePictureBox6 = new Dorrador.Lib.ControlLibrary1.SelectablePictureBox();
            this.selectablePictureBox4 = new Dorrador.Lib.ControlLibrary1.SelectablePictureBox();
            this.selectablePictureBox3 = new Dorrador.Lib.ControlLibrary1.SelectablePictureBox();
            this.selectablePictureBox2 = new Dorrador.Lib.ControlLibrary1.SelectablePictureBox();
            this.selectablePictureBox1 = new Dorrador.Lib.ControlLibrary1.SelectablePictureBox();
            this.selectablePictureBoxOverlayColor = new Dorrador.Lib.ControlLibrary1.SelectablePictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.trackBarColorOverlayAlpha = new System.Windows.Forms.TrackBar();
            this.labelColorOverlayAlpha = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBoxOverlayColor)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarColorOverlayAlpha)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.selectablePictureBox9, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.selectablePictureBox8, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.selectablePictureBox7, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.selectablePictureBox6, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.selectablePictureBox4, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.selectablePictureBox3, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.selectablePictureBox2, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.selectablePictureBox1, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.label8, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.label7, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.label6, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.label5, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.selectablePictureBoxOverlayColor, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.label9, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.label10, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 3, 4);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // selectablePictureBox9
            // 
            resources.ApplyResources(this.selectablePictureBox9, "selectablePictureBox9");
            this.selectablePictureBox9.Name = "selectablePictureBox9";
            this.selectablePictureBox9.TabStop = false;
            this.selectablePictureBox9.Click += new System.EventHandler(this.selectablePictureBox9_Click);
            // 
            // selectablePictureBox8
            // 
            resources.ApplyResources(this.selectablePictureBox8, "selectablePictureBox8");
            this.selectablePictureBox8.Name = "selectablePictureBox8";
            this.selectablePictureBox8.TabStop = false;
            this.selectablePictureBox8.Click += new System.EventHandler(this.selectablePictureBox8_Click);
            // 
            // selectablePictureBox7
            // 
            resources.ApplyResources(this.selectablePictureBox7, "selectablePictureBox7");
            this.selectablePictureBox7.Name = "selectablePictureBox7";
            this.selectablePictureBox7.TabStop = false;
            this.selectablePictureBox7.Click += new System.EventHandler(this.selectablePictureBox7_Click);
            // 
            // selectablePictureBox6
            // 
            resources.ApplyResources(this.selectablePictureBox6, "selectablePictureBox6");
            this.selectablePictureBox6.Name = "selectablePictureBox6";
            this.selectablePictureBox6.TabStop = false;
            this.selectablePictureBox6.Click += new System.EventHandler(this.selectablePictureBox6_Click);
            // 
            // selectablePictureBox4
            // 
            resources.ApplyResources(this.selectablePictureBox4, "selectablePictureBox4");
            this.selectablePictureBox4.Name = "selectablePictureBox4";
            this.selectablePictureBox4.TabStop = false;
            this.selectablePictureBox4.Click += new System.EventHandler(this.selectablePictureBox4_Click);
            // 
            // selectablePictureBox3
            // 
            resources.ApplyResources(this.selectablePictureBox3, "selectablePictureBox3");
            this.selectablePictureBox3.Name = "selectablePictureBox3";
            this.selectablePictureBox3.TabStop = false;
            this.selectablePictureBox3.Click += new System.EventHandler(this.selectablePictureBox3_Click);
            // 
            // selectablePictureBox2
            // 
            resources.ApplyResources(this.selectablePictureBox2, "selectablePictureBox2");
            this.selectablePictureBox2.Name = "selectablePictureBox2";
            this.selectablePictureBox2.TabStop = false;
            this.selectablePictureBox2.Click += new System.EventHandler(this.selectablePictureBox2_Click);
            // 
            // selectablePictureBox1
            // 
            resources.ApplyResources(this.selectablePictureBox1, "selectablePictureBox1");
            this.selectablePictureBox1.Name = "selectablePictureBox1";
            this.selectablePictureBox1.TabStop = false;
            this.selectablePictureBox1.Click += new System.EventHandler(this.selectablePictureBox1_Click);
            // 
            // selectablePictureBoxOverlayColor
            // 
            resources.ApplyResources(this.selectablePictureBoxOverlayColor, "selectablePictureBoxOverlayColor");
            this.selectablePictureBoxOverlayColor.Name = "selectablePictureBoxOverlayColor";
            this.selectablePictureBoxOverlayColor.TabStop = false;
            this.selectablePictureBoxOverlayColor.Click += new System.EventHandler(this.selectablePictureBoxOverlayColor_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.trackBarColorOverlayAlpha, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelColorOverlayAlpha, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // trackBarColorOverlayAlpha
            // 
            resources.ApplyResources(this.trackBarColorOverlayAlpha, "trackBarColorOverlayAlpha");
            this.trackBarColorOverlayAlpha.LargeChange = 10;
            this.trackBarColorOverlayAlpha.Maximum = 100;
            this.trackBarColorOverlayAlpha.Name = "trackBarColorOverlayAlpha";
            this.trackBarColorOverlayAlpha.TickFrequency = 10;
            this.trackBarColorOverlayAlpha.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarColorOverlayAlpha.ValueChanged += new System.EventHandler(this.trackBarColorOverlayAlpha_ValueChanged);
            // 
            // labelColorOverlayAlpha
            // 
            resources.ApplyResources(this.labelColorOverlayAlpha, "labelColorOverlayAlpha");
            this.labelColorOverlayAlpha.Name = "labelColorOverlayAlpha";
            // 
            // ColorSettingsWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ColorSettingsWindow";
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectablePictureBoxOverlayColor)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarColorOverlayAlpha)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ColorDialog colorDialog1;
        private Dorrador.Lib.ControlLibrary1.SelectablePictureBox selectablePictureBox1;
        private Dorrador.Lib.ControlLibrary1.SelectablePictureBox selectablePictureBox2;
        private Dorrador.Lib.ControlLibrary1.SelectablePictureBox selectablePictureBox3;
        private Dorrador.Lib.ControlLibrary1.SelectablePictureBox selectablePictureBox4;
        private Dorrador.Lib.ControlLibrary1.SelectablePictureBox selectablePictureBox6;
        private Dorrador.Lib.ControlLibrary1.SelectablePictureBox selectablePictureBox7;
        private Dorrador.Lib.ControlLibrary1.SelectablePictureBox selectablePictureBox8;
        private Dorrador.Lib.ControlLibrary1.SelectablePictureBox selectablePictureBox9;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private Dorrador.Lib.ControlLibrary1.SelectablePictureBox selectablePictureBoxOverlayColor;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TrackBar trackBarColorOverlayAlpha;
        private System.Windows.Forms.Label labelColorOverlayAlpha;
    }
}
