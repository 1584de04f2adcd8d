namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources
{
	partial class ProjectImageResourcesViewer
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectImageResourcesViewer));
			this.listView = new System.Windows.Forms.ListView();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.btnAddImage = new System.Windows.Forms.Button();
			this.btnRemoveImage = new System.Windows.Forms.Button();
			this.btnSort = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.projectImageResourcesViewerBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.contextMenuStrip.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.projectImageResourcesViewerBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.AllowDrop = true;
			this.listView.ContextMenuStrip = this.contextMenuStrip;
			resources.ApplyResources(this.listView, "listView");
			this.listView.HideSelection = false;
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.ShowItemToolTips = true;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_ItemSelectionChanged);
			this.listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_DragDrop);
			this.listView.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView_DragEnter);
			this.listView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDoubleClick);
			this.listView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.listView_PreviewKeyDown);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.addImageToolStripMenuItem,
			this.removeImageToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			// 
			// addImageToolStripMenuItem
			// 
			this.addImageToolStripMenuItem.Name = "addImageToolStripMenuItem";
			resources.ApplyResources(this.addImageToolStripMenuItem, "addImageToolStripMenuItem");
			this.addImageToolStripMenuItem.Click += new System.EventHandler(this.btnAddImage_Click);
			// 
			// removeImageToolStripMenuItem
			// 
			this.removeImageToolStripMenuItem.Name = "removeImageToolStripMenuItem";
			resources.ApplyResources(this.removeImageToolStripMenuItem, "removeImageToolStripMenuItem");
			this.removeImageToolStripMenuItem.Click += new System.EventHandler(this.removeImageToolStripMenuItem_Click);
			// 
			// flowLayoutPanel2
			// 
			resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
			this.flowLayoutPanel2.Controls.Add(this.btnAddImage);
			this.flowLayoutPanel2.Controls.Add(this.btnRemoveImage);
			this.flowLayoutPanel2.Controls.Add(this.btnSort);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			// 
			// btnAddImage
			// 
			resources.ApplyResources(this.btnAddImage, "btnAddImage");
			this.btnAddImage.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.Add;
			this.btnAddImage.Name = "btnAddImage";
			this.toolTip.SetToolTip(this.btnAddImage, resources.GetString("btnAddImage.ToolTip"));
			this.btnAddImage.UseVisualStyleBackColor = true;
			this.btnAddImage.Click += new System.EventHandler(this.btnAddImage_Click);
			// 
			// btnRemoveImage
			// 
			resources.ApplyResources(this.btnRemoveImage, "btnRemoveImage");
			this.btnRemoveImage.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.Trash;
			this.btnRemoveImage.Name = "btnRemoveImage";
			this.toolTip.SetToolTip(this.btnRemoveImage, resources.GetString("btnRemoveImage.ToolTip"));
			this.btnRemoveImage.UseVisualStyleBackColor = true;
			this.btnRemoveImage.Click += new System.EventHandler(this.btnRemoveImage_Click);
			// 
			// btnSort
			// 
			resources.ApplyResources(this.btnSort, "btnSort");
			this.btnSort.BackgroundImage = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.Sort_Ascending;
			this.btnSort.Name = "btnSort";
			this.toolTip.SetToolTip(this.btnSort, resources.GetString("btnSort.ToolTip"));
			this.btnSort.UseVisualStyleBackColor = true;
			this.btnSort.Click += new System.EventHandler(this.button1_Click);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.listView, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// projectImageResourcesViewerBindingSource
			// 
			this.projectImageResourcesViewerBindingSource.DataSource = typeof(ProjectImageResourcesViewer);
			// 
			// ProjectImageResourcesViewer
			// 
			this.AcceptButton = this.btnOk;
			this.AllowDrop = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnOk;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ProjectImageResourcesViewer";
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView_DragEnter);
			this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
			this.contextMenuStrip.ResumeLayout(false);
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.projectImageResourcesViewerBindingSource)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.BindingSource projectImageResourcesViewerBindingSource;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private System.Windows.Forms.Button btnAddImage;
		private System.Windows.Forms.Button btnRemoveImage;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem addImageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem removeImageToolStripMenuItem;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Button btnSort;
	}
}
