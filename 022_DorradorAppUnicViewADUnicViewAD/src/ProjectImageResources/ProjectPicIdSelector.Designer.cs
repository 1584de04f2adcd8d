using System;
using System.Drawing;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;
using Dorrador.Lib.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources
{
    public class ProjectPicIdSelector : SizeableToolForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private readonly ScreenListViewItemCollection _screenListViewItemCollection;

        public ListView.SelectedListViewItemCollection SelectedListViewItemCollection { get; set; }

        public void SetSelectedIndex(int index)
        {
            if (listView.Items.Count == 0)
            {
                return;
            }

            foreach (ListViewItem item in listView.Items)
            {
                if (GetIndex(item) == index)
                {
                    item.Selected = true;
                }
            }
        }

        public int GetIndex(ListViewItem listViewItem)
        {
            return Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(listViewItem.Text.Split('-')[0].Trim(),
                @"\d+").Value);
        }

        public int GetSelectedIndex()
        {
            if (listView.SelectedItems.Count < 1) return -1;
            return GetIndex(listView.SelectedItems[0]);
        }

        private void UpdateListView()
        {
            listView.Clear();
            foreach (var properties in _screenListViewItemCollection.ListViewItemPropertiesCollection)
            {
                var key = properties.ListViewItemProperties.Key;
                var text = properties.ListViewItemProperties.Text;
                var imageKey = properties.ListViewItemProperties.ImageKey;
                listView.Items.Add(key, text, imageKey);
            }
        }

        private void SetToDisabled()
        {
            listView.SelectedItems.Clear();
        }

        private void listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            SelectedListViewItemCollection = listView.SelectedItems;
            btnDisable.Enabled = SelectedListViewItemCollection.Count > 0;
        }

        private void btnDisable_Click(object sender, EventArgs e)
        {
            SetToDisabled();
        }

        private void listView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (((ListView)sender).HitTest(e.Location).Item != null)
            {
                btnOk.PerformClick();
            }
        }

        private void listView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            var shortcut = KeyboardShortcutParser.GetShortcut(e);

            switch (shortcut)
            {
                case KeyboardShortcutParser.Shortcuts.Delete:
                    SetToDisabled();
                    break;

                case KeyboardShortcutParser.Shortcuts.None:
                    break;

                case KeyboardShortcutParser.Shortcuts.Escape:
                    break;

                case KeyboardShortcutParser.Shortcuts.Up:
                    break;

                case KeyboardShortcutParser.Shortcuts.Down:
                    break;

                case KeyboardShortcutParser.Shortcuts.Left:
                    break;

                case KeyboardShortcutParser.Shortcuts.Right:
                    break;

                case KeyboardShortcutParser.Shortcuts.ControlA:
                    break;

                case KeyboardShortcutParser.Shortcuts.ControlC:
                    break;

                case KeyboardShortcutParser.Shortcuts.ControlV:
                    break;

                case KeyboardShortcutParser.Shortcuts.ControlX:
                    break;

                case KeyboardShortcutParser.Shortcuts.ControlR:
                    break;

                case KeyboardShortcutParser.Shortcuts.ControlZ:
                    break;

                case KeyboardShortcutParser.Shortcuts.ControlF:
                    break;
            }
        }

        private static readonly Size ImageSize = new Size(100, 80);


        public ProjectPicIdSelector(ScreenListViewItemCollection screenListViewItemCollection,
            params ToolForm.DialogControls[] dialogButtonsToShow)
        {
            InitializeComponent();
            ImageList imageList = screenListViewItemCollection.ImageList;

            listView.LargeImageList = imageList;
            listView.SmallImageList = imageList;
            listView.MultiSelect = true;

            btnDisable.Enabled = false;

            _screenListViewItemCollection = screenListViewItemCollection;

            UpdateListView();
            StartPosition = FormStartPosition.CenterScreen;
            ShowDialogControls(dialogButtonsToShow);
        }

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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectPicIdSelector));
            this.listView = new System.Windows.Forms.ListView();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnDisable = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.projectImageResourcesViewerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.flowLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageResourcesViewerBindingSource)).BeginInit();
            this.SuspendLayout();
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
            this.listView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_ItemSelectionChanged);
            this.listView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDoubleClick);
            this.listView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.listView_PreviewKeyDown);
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.btnDisable);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // btnDisable
            // 
            resources.ApplyResources(this.btnDisable, "btnDisable");
            this.btnDisable.Image = Images.Trash;
            this.btnDisable.Name = "btnDisable";
            this.toolTip.SetToolTip(this.btnDisable, resources.GetString("btnDisable.ToolTip"));
            this.btnDisable.UseVisualStyleBackColor = true;
            this.btnDisable.Click += new System.EventHandler(this.btnDisable_Click);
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
            // ProjectPicIdSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ProjectPicIdSelector";
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageResourcesViewerBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.BindingSource projectImageResourcesViewerBindingSource;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Button btnDisable;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ToolTip toolTip;
    }
}
