using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.Lib.Forms;
using static Dorrador.Lib.Forms.ToolForm;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.ImageManipulation;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources
{
	partial class ProjectImageResourcesSelector
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private ListView listView;
		private BindingSource projectImageResourcesViewerBindingSource;
		private ToolTip toolTip;
		private DataGridView dataGridView1;
		private DataGridViewImageColumn Column1;
		private DataGridViewImageColumn Column2;
		private TableLayoutDoubleBuffered tableLayoutDoubleBuffered1;
		private TrackBar trackBar1;
		private FlowLayoutPanel flowLayoutPanel2;
		private Button btnSort;
		private Label label1;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectImageResourcesSelector));
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.tableLayoutDoubleBuffered1 = new TableLayoutDoubleBuffered(this.components);
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewImageColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewImageColumn();
			this.listView = new System.Windows.Forms.ListView();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.btnSort = new System.Windows.Forms.Button();
			this.projectImageResourcesViewerBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.tableLayoutDoubleBuffered1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.flowLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectImageResourcesViewerBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutDoubleBuffered1
			// 
			resources.ApplyResources(this.tableLayoutDoubleBuffered1, "tableLayoutDoubleBuffered1");
			this.tableLayoutDoubleBuffered1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.tableLayoutDoubleBuffered1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
			this.tableLayoutDoubleBuffered1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutDoubleBuffered1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutDoubleBuffered1.Controls.Add(this.dataGridView1, 0, 1);
			this.tableLayoutDoubleBuffered1.Controls.Add(this.listView, 1, 1);
			this.tableLayoutDoubleBuffered1.Controls.Add(this.flowLayoutPanel2, 1, 0);
			this.tableLayoutDoubleBuffered1.Name = "tableLayoutDoubleBuffered1";
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowDrop = true;
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
			resources.ApplyResources(this.dataGridView1, "dataGridView1");
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridView1_DragDrop);
			this.dataGridView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridView1_DragEnter);
			// 
			// Column1
			// 
			this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.Column1, "Column1");
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			// 
			// Column2
			// 
			this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.Column2, "Column2");
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			// 
			// listView
			// 
			this.listView.AllowDrop = true;
			resources.ApplyResources(this.listView, "listView");
			this.listView.HideSelection = false;
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.ShowItemToolTips = true;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView_ItemDrag);
			this.listView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_ItemSelectionChanged);
			this.listView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDoubleClick);
			this.listView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.listView_PreviewKeyDown);
			// 
			// flowLayoutPanel2
			// 
			resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
			this.flowLayoutPanel2.Controls.Add(this.label1);
			this.flowLayoutPanel2.Controls.Add(this.trackBar1);
			this.flowLayoutPanel2.Controls.Add(this.btnSort);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// trackBar1
			// 
			resources.ApplyResources(this.trackBar1, "trackBar1");
			this.trackBar1.Maximum = 150;
			this.trackBar1.Minimum = 50;
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.TickFrequency = 10;
			this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBar1.Value = 100;
			this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
			// 
			// btnSort
			// 
			resources.ApplyResources(this.btnSort, "btnSort");
			this.btnSort.BackgroundImage = Images.Sort_Ascending;
			this.btnSort.Name = "btnSort";
			this.btnSort.UseVisualStyleBackColor = true;
			this.btnSort.Click += new System.EventHandler(this.btnSort_Click);
			// 
			// projectImageResourcesViewerBindingSource
			// 
			this.projectImageResourcesViewerBindingSource.DataSource = typeof(Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources.ProjectImageResourcesViewer);
			// 
			// ProjectImageResourcesSelector
			// 
			this.AcceptButton = this.btnOk;
			this.AllowDrop = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.tableLayoutDoubleBuffered1);
			this.Name = "ProjectImageResourcesSelector";
			this.Controls.SetChildIndex(this.tableLayoutDoubleBuffered1, 0);
			this.tableLayoutDoubleBuffered1.ResumeLayout(false);
			this.tableLayoutDoubleBuffered1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectImageResourcesViewerBindingSource)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
