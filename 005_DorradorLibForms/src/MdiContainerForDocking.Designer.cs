namespace Dorrador.Lib.Forms
{
    partial class MdiContainerForDocking
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.splitContainerCenter = new System.Windows.Forms.SplitContainer();
            this.txtTopFormText = new System.Windows.Forms.TextBox();
            this.txtBottomFormText = new System.Windows.Forms.TextBox();
            this.splitContainerRight = new System.Windows.Forms.SplitContainer();
            this.txtRightFormText = new System.Windows.Forms.TextBox();
            this.splitContainerLeft = new System.Windows.Forms.SplitContainer();
            this.txtLeftFormText = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerCenter)).BeginInit();
            this.splitContainerCenter.Panel1.SuspendLayout();
            this.splitContainerCenter.Panel2.SuspendLayout();
            this.splitContainerCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRight)).BeginInit();
            this.splitContainerRight.Panel1.SuspendLayout();
            this.splitContainerRight.Panel2.SuspendLayout();
            this.splitContainerRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeft)).BeginInit();
            this.splitContainerLeft.Panel1.SuspendLayout();
            this.splitContainerLeft.Panel2.SuspendLayout();
            this.splitContainerLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerCenter
            // 
            this.splitContainerCenter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerCenter.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerCenter.Location = new System.Drawing.Point(0, 0);
            this.splitContainerCenter.Name = "splitContainerCenter";
            this.splitContainerCenter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerCenter.Panel1
            // 
            this.splitContainerCenter.Panel1.Controls.Add(this.txtTopFormText);
            // 
            // splitContainerCenter.Panel2
            // 
            this.splitContainerCenter.Panel2.Controls.Add(this.txtBottomFormText);
            this.splitContainerCenter.Size = new System.Drawing.Size(511, 531);
            this.splitContainerCenter.SplitterDistance = 422;
            this.splitContainerCenter.TabIndex = 0;
            // 
            // txtTopFormText
            // 
            this.txtTopFormText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTopFormText.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtTopFormText.Enabled = false;
            this.txtTopFormText.Location = new System.Drawing.Point(0, 0);
            this.txtTopFormText.Name = "txtTopFormText";
            this.txtTopFormText.ReadOnly = true;
            this.txtTopFormText.Size = new System.Drawing.Size(507, 13);
            this.txtTopFormText.TabIndex = 0;
            // 
            // txtBottomFormText
            // 
            this.txtBottomFormText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBottomFormText.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtBottomFormText.Enabled = false;
            this.txtBottomFormText.Location = new System.Drawing.Point(0, 0);
            this.txtBottomFormText.Name = "txtBottomFormText";
            this.txtBottomFormText.ReadOnly = true;
            this.txtBottomFormText.Size = new System.Drawing.Size(507, 13);
            this.txtBottomFormText.TabIndex = 0;
            // 
            // splitContainerRight
            // 
            this.splitContainerRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRight.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerRight.Location = new System.Drawing.Point(0, 0);
            this.splitContainerRight.Name = "splitContainerRight";
            // 
            // splitContainerRight.Panel1
            // 
            this.splitContainerRight.Panel1.Controls.Add(this.splitContainerCenter);
            // 
            // splitContainerRight.Panel2
            // 
            this.splitContainerRight.Panel2.Controls.Add(this.txtRightFormText);
            this.splitContainerRight.Size = new System.Drawing.Size(731, 531);
            this.splitContainerRight.SplitterDistance = 511;
            this.splitContainerRight.TabIndex = 0;
            // 
            // txtRightFormText
            // 
            this.txtRightFormText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRightFormText.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtRightFormText.Enabled = false;
            this.txtRightFormText.Location = new System.Drawing.Point(0, 0);
            this.txtRightFormText.Name = "txtRightFormText";
            this.txtRightFormText.ReadOnly = true;
            this.txtRightFormText.Size = new System.Drawing.Size(212, 13);
            this.txtRightFormText.TabIndex = 0;
            // 
            // splitContainerLeft
            // 
            this.splitContainerLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLeft.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerLeft.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLeft.Name = "splitContainerLeft";
            // 
            // splitContainerLeft.Panel1
            // 
            this.splitContainerLeft.Panel1.Controls.Add(this.txtLeftFormText);
            // 
            // splitContainerLeft.Panel2
            // 
            this.splitContainerLeft.Panel2.Controls.Add(this.splitContainerRight);
            this.splitContainerLeft.Size = new System.Drawing.Size(949, 531);
            this.splitContainerLeft.SplitterDistance = 214;
            this.splitContainerLeft.TabIndex = 3;
            // 
            // txtLeftFormText
            // 
            this.txtLeftFormText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLeftFormText.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtLeftFormText.Enabled = false;
            this.txtLeftFormText.Location = new System.Drawing.Point(0, 0);
            this.txtLeftFormText.Name = "txtLeftFormText";
            this.txtLeftFormText.ReadOnly = true;
            this.txtLeftFormText.Size = new System.Drawing.Size(210, 13);
            this.txtLeftFormText.TabIndex = 0;
            // 
            // MdiContainerForDocking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(949, 531);
            this.Controls.Add(this.splitContainerLeft);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MdiContainerForDocking";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MdiContainerForDocking";
            this.splitContainerCenter.Panel1.ResumeLayout(false);
            this.splitContainerCenter.Panel1.PerformLayout();
            this.splitContainerCenter.Panel2.ResumeLayout(false);
            this.splitContainerCenter.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerCenter)).EndInit();
            this.splitContainerCenter.ResumeLayout(false);
            this.splitContainerRight.Panel1.ResumeLayout(false);
            this.splitContainerRight.Panel2.ResumeLayout(false);
            this.splitContainerRight.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRight)).EndInit();
            this.splitContainerRight.ResumeLayout(false);
            this.splitContainerLeft.Panel1.ResumeLayout(false);
            this.splitContainerLeft.Panel1.PerformLayout();
            this.splitContainerLeft.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeft)).EndInit();
            this.splitContainerLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainerCenter;
        private System.Windows.Forms.SplitContainer splitContainerRight;
        private System.Windows.Forms.SplitContainer splitContainerLeft;
        private System.Windows.Forms.TextBox txtTopFormText;
        private System.Windows.Forms.TextBox txtBottomFormText;
        private System.Windows.Forms.TextBox txtRightFormText;
        private System.Windows.Forms.TextBox txtLeftFormText;
    }
}
