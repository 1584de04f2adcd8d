namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectFontResources
{
    partial class ProjectFontResourcesViewer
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

        #region Component Designer generated code

        private readonly System.Windows.Forms.ImageList _imageList = new System.Windows.Forms.ImageList();
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectFontResourcesViewer));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.treeView = new System.Windows.Forms.TreeView();
            this.contextMenuStripTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newLibraryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeCheckedLibrariesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelLibrariesTitle = new System.Windows.Forms.Label();
            this.flowPreview = new System.Windows.Forms.FlowLayoutPanel();
            this.flowFontInfo = new System.Windows.Forms.FlowLayoutPanel();
            this.labelFontName = new System.Windows.Forms.Label();
            this.labelOriginalFontSize = new System.Windows.Forms.Label();
            this.labelCharacterSize = new System.Windows.Forms.Label();
            this.labelFontType = new System.Windows.Forms.Label();
            this.labelThreshold = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnNewFont = new System.Windows.Forms.Button();
            this.btnRemoveFont = new System.Windows.Forms.Button();
            this.btnImportFont = new System.Windows.Forms.Button();
            this.btnImportFromBitmaps = new System.Windows.Forms.Button();
            this.btnRenameLibrary = new System.Windows.Forms.Button();
            this.btnExportAsBitmap = new System.Windows.Forms.Button();
            this.projectImageResourcesViewerBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.projectImageResourcesViewerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.contextMenuStripTreeView.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowFontInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageResourcesViewerBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageResourcesViewerBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.treeView, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowPreview, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowFontInfo, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // treeView
            // 
            this.treeView.ContextMenuStrip = this.contextMenuStripTreeView;
            this.treeView.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.FullRowSelect = true;
            this.treeView.HideSelection = false;
            this.treeView.Name = "treeView";
            this.treeView.ShowLines = false;
            this.treeView.ShowNodeToolTips = true;
            this.treeView.ShowRootLines = false;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.treeView_PreviewKeyDown);
            // 
            // contextMenuStripTreeView
            // 
            this.contextMenuStripTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newLibraryToolStripMenuItem,
            this.removeCheckedLibrariesToolStripMenuItem});
            this.contextMenuStripTreeView.Name = "contextMenuStripTreeView";
            resources.ApplyResources(this.contextMenuStripTreeView, "contextMenuStripTreeView");
            // 
            // newLibraryToolStripMenuItem
            // 
            this.newLibraryToolStripMenuItem.Name = "newLibraryToolStripMenuItem";
            resources.ApplyResources(this.newLibraryToolStripMenuItem, "newLibraryToolStripMenuItem");
            this.newLibraryToolStripMenuItem.Click += new System.EventHandler(this.newLibraryToolStripMenuItem_Click);
            // 
            // removeCheckedLibrariesToolStripMenuItem
            // 
            this.removeCheckedLibrariesToolStripMenuItem.Name = "removeCheckedLibrariesToolStripMenuItem";
            resources.ApplyResources(this.removeCheckedLibrariesToolStripMenuItem, "removeCheckedLibrariesToolStripMenuItem");
            this.removeCheckedLibrariesToolStripMenuItem.Click += new System.EventHandler(this.removeCheckedLibrariesToolStripMenuItem_Click);
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Controls.Add(this.labelLibrariesTitle);
            this.flowLayoutPanel3.Controls.Add(this.btnNewFont);
            this.flowLayoutPanel3.Controls.Add(this.btnRemoveFont);
            this.flowLayoutPanel3.Controls.Add(this.btnImportFont);
            this.flowLayoutPanel3.Controls.Add(this.btnImportFromBitmaps);
            this.flowLayoutPanel3.Controls.Add(this.btnExportAsBitmap);
            this.flowLayoutPanel3.Controls.Add(this.btnRenameLibrary);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // labelLibrariesTitle
            // 
            resources.ApplyResources(this.labelLibrariesTitle, "labelLibrariesTitle");
            this.labelLibrariesTitle.Name = "labelLibrariesTitle";
            // 
            // flowPreview
            // 
            this.flowPreview.BackColor = System.Drawing.SystemColors.Window;
            this.flowPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.flowPreview, "flowPreview");
            this.flowPreview.Name = "flowPreview";
            // 
            // flowFontInfo
            // 
            this.flowFontInfo.Controls.Add(this.labelFontName);
            this.flowFontInfo.Controls.Add(this.labelOriginalFontSize);
            this.flowFontInfo.Controls.Add(this.labelCharacterSize);
            this.flowFontInfo.Controls.Add(this.labelFontType);
            this.flowFontInfo.Controls.Add(this.labelThreshold);
            resources.ApplyResources(this.flowFontInfo, "flowFontInfo");
            this.flowFontInfo.Name = "flowFontInfo";
            // 
            // labelFontName
            // 
            resources.ApplyResources(this.labelFontName, "labelFontName");
            this.labelFontName.Name = "labelFontName";
            // 
            // labelOriginalFontSize
            // 
            resources.ApplyResources(this.labelOriginalFontSize, "labelOriginalFontSize");
            this.labelOriginalFontSize.Name = "labelOriginalFontSize";
            // 
            // labelCharacterSize
            // 
            resources.ApplyResources(this.labelCharacterSize, "labelCharacterSize");
            this.labelCharacterSize.Name = "labelCharacterSize";
            // 
            // labelFontType
            // 
            resources.ApplyResources(this.labelFontType, "labelFontType");
            this.labelFontType.Name = "labelFontType";
            // 
            // labelThreshold
            // 
            resources.ApplyResources(this.labelThreshold, "labelThreshold");
            this.labelThreshold.Name = "labelThreshold";
            // 
            // btnNewFont
            // 
            resources.ApplyResources(this.btnNewFont, "btnNewFont");
            this.btnNewFont.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.Add;
            this.btnNewFont.Name = "btnNewFont";
            this.toolTip.SetToolTip(this.btnNewFont, resources.GetString("btnNewFont.ToolTip"));
            this.btnNewFont.UseVisualStyleBackColor = true;
            this.btnNewFont.Click += new System.EventHandler(this.btnNewLibrary_Click);
            // 
            // btnRemoveFont
            // 
            resources.ApplyResources(this.btnRemoveFont, "btnRemoveFont");
            this.btnRemoveFont.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.Trash;
            this.btnRemoveFont.Name = "btnRemoveFont";
            this.toolTip.SetToolTip(this.btnRemoveFont, resources.GetString("btnRemoveFont.ToolTip"));
            this.btnRemoveFont.UseVisualStyleBackColor = true;
            this.btnRemoveFont.Click += new System.EventHandler(this.btnRemoveLibrary_Click);
            // 
            // btnImportFont
            // 
            resources.ApplyResources(this.btnImportFont, "btnImportFont");
            this.btnImportFont.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.import_dzk;
            this.btnImportFont.Name = "btnImportFont";
            this.toolTip.SetToolTip(this.btnImportFont, resources.GetString("btnImportFont.ToolTip"));
            this.btnImportFont.UseVisualStyleBackColor = true;
            this.btnImportFont.Click += new System.EventHandler(this.btnImportLibrary_Click);
            // 
            // btnImportFromBitmaps
            // 
            resources.ApplyResources(this.btnImportFromBitmaps, "btnImportFromBitmaps");
            this.btnImportFromBitmaps.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.import_bmp;
            this.btnImportFromBitmaps.Name = "btnImportFromBitmaps";
            this.toolTip.SetToolTip(this.btnImportFromBitmaps, resources.GetString("btnImportFromBitmaps.ToolTip"));
            this.btnImportFromBitmaps.UseVisualStyleBackColor = true;
            this.btnImportFromBitmaps.Click += new System.EventHandler(this.btnImportFromBitmaps_Click);
            // 
            // btnRenameLibrary
            // 
            resources.ApplyResources(this.btnRenameLibrary, "btnRenameLibrary");
            this.btnRenameLibrary.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.Edit;
            this.btnRenameLibrary.Name = "btnRenameLibrary";
            this.toolTip.SetToolTip(this.btnRenameLibrary, resources.GetString("btnRenameLibrary.ToolTip"));
            this.btnRenameLibrary.UseVisualStyleBackColor = true;
            this.btnRenameLibrary.Click += new System.EventHandler(this.btnRenameLibrary_Click);
            // 
            // btnExportAsBitmap
            // 
            resources.ApplyResources(this.btnExportAsBitmap, "btnExportAsBitmap");
            this.btnExportAsBitmap.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.export_bmp;
            this.btnExportAsBitmap.Name = "btnExportAsBitmap";
            this.toolTip.SetToolTip(this.btnExportAsBitmap, resources.GetString("btnExportAsBitmap.ToolTip"));
            this.btnExportAsBitmap.UseVisualStyleBackColor = true;
            this.btnExportAsBitmap.Click += new System.EventHandler(this.btnExportAsBitmap_Click);
            // 
            // projectImageResourcesViewerBindingSource1
            // 
            this.projectImageResourcesViewerBindingSource1.DataSource = typeof(Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources.ProjectImageResourcesViewer);
            // 
            // projectImageResourcesViewerBindingSource
            // 
            this.projectImageResourcesViewerBindingSource.DataSource = typeof(Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources.ProjectImageResourcesViewer);
            // 
            // ProjectFontResourcesViewer
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOk;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ProjectFontResourcesViewer";
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.contextMenuStripTreeView.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.flowFontInfo.ResumeLayout(false);
            this.flowFontInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageResourcesViewerBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageResourcesViewerBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.BindingSource projectImageResourcesViewerBindingSource;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.BindingSource projectImageResourcesViewerBindingSource1;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Button btnNewFont;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Button btnRemoveFont;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTreeView;
        private System.Windows.Forms.ToolStripMenuItem newLibraryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeCheckedLibrariesToolStripMenuItem;
        private System.Windows.Forms.Button btnImportFont;
        private System.Windows.Forms.Button btnRenameLibrary;
        private System.Windows.Forms.FlowLayoutPanel flowPreview;
        private System.Windows.Forms.FlowLayoutPanel flowFontInfo;
        private System.Windows.Forms.Label labelFontName;
        private System.Windows.Forms.Label labelCharacterSize;
        private System.Windows.Forms.Label labelThreshold;
        private System.Windows.Forms.Label labelOriginalFontSize;
        private System.Windows.Forms.Label labelFontType;
        private System.Windows.Forms.Label labelLibrariesTitle;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btnExportAsBitmap;
        private System.Windows.Forms.Button btnImportFromBitmaps;
    }
}
