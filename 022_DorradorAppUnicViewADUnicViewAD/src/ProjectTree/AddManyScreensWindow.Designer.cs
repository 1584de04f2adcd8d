using System.Drawing;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;
using Dorrador.Lib.Forms;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree
{
	using System.ComponentModel;

	public class AddManyScreensWindow : FixedToolForm
	{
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddManyScreensWindow));
            this.labelDescription = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.numberOfScreens = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfScreens)).BeginInit();
            this.SuspendLayout();
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelDescription, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.numberOfScreens, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // numberOfScreens
            // 
            resources.ApplyResources(this.numberOfScreens, "numberOfScreens");
            this.numberOfScreens.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numberOfScreens.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfScreens.Name = "numberOfScreens";
            this.numberOfScreens.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // AddManyScreensWindow
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AddManyScreensWindow";
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfScreens)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private Label labelDescription;
		private TableLayoutPanel tableLayoutPanel1;
		private NumericUpDown numberOfScreens;

		public int NumberOfScreens { get; set; }

		protected override void OnClosing(CancelEventArgs e)
		{
			if (this.DialogResult == DialogResult.Cancel)
			{
				base.OnClosing(e);
				return;
			}

			this.NumberOfScreens = this.numberOfScreens.Value.ToInt32();

			base.OnClosing(e);
		}

		public AddManyScreensWindow()
		{
			InitializeComponent();
			this.ShowDialogControls(ToolForm.DialogControls.Ok, ToolForm.DialogControls.Cancel);
			this.ActiveControl = this.numberOfScreens;
			this.numberOfScreens.Select(0, this.numberOfScreens.Text.Length);
			this.HideOnClose = false;
		}
	}
}
