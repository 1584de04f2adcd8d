/*
 * Shows one icon library's images as tiles so the user can pick one by its numeric index. The
 * constructor fills a shared ImageList with thumbnails, then adds one ListView item per image.
 * Each item uses the same key as its image, so every tile finds its thumbnail. Item text encodes
 * the index, file name and pixel size, as in "0012 - arrow.png - 32x32". GetIndex, GetName and
 * GetSelectedIndex recover those values by splitting that text on '-'. Double-clicking a tile
 * presses OK.
 */
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.Lib.Forms;
using Dorrador.Lib.ImageManipulation;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectIconResources
{
    public class ProjectIconIdSelector : SizeableToolForm
    {
        private readonly ProjectIconResourcesManager _projectIconResourcesManager;
        private readonly ImageList _imageList = new ImageList();
        /// <summary>
        /// Thumbnail bounds. Each image is scaled with its aspect ratio kept to fit inside 100x80,
        /// and the ImageList is set to the same size.
        /// </summary>
        private static readonly System.Drawing.Size ImageSize = new System.Drawing.Size(100, 80);

        /// <summary>
        /// Replaced on every selection change by listView_ItemSelectionChanged.
        /// </summary>
        public System.Windows.Forms.ListView.SelectedListViewItemCollection SelectedListViewItemCollection { get; set; }

        /// <summary>
        /// Selects every item whose parsed index equals index. If no item matches, the current
        /// selection stays as it is.
        /// </summary>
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
            // For "0012 - arrow.png - 32x32", the part before the first '-' trims to "0012". The
            // first digit run is "0012", and the result is 12.
            string idStr = listViewItem.Text.Split('-')[0].Trim();
            string result = Regex.Match(idStr, @"\d+").Value;
            return Convert.ToInt32(result);
        }

        public string GetName(ListViewItem listViewItem)
        {
            // Returns everything after the first '-' up to the last one. In the example above that
            // is "arrow.png ".
            string text = listViewItem.Text;
            int start = text.IndexOf('-') + 1;
            // Cutting between the first and last '-' keeps a file name that contains a dash whole.
            // For "0003 - a-b.png - 16x16" the result is "a-b.png ", because the size part after
            // the last dash holds no '-'.
            return text.Substring(start, text.LastIndexOf('-') - start).TrimStart();
        }

        public int GetSelectedIndex()
        {
            // Returns -1 when nothing is selected. Otherwise it converts the first selected item's
            // prefix directly, so "0012" gives 12.
            if (listView.SelectedItems.Count < 1)
            {
                return -1;
            }
            string text = listView.SelectedItems[0].Text.Split('-')[0].Trim();
            return Convert.ToInt32(text);
        }

        public string GetSelectedName()
        {
            // Expects at least one selected item, because SelectedItems[0] is read without a count
            // check.
            return GetName(listView.SelectedItems[0]);
        }

        /// <summary>
        /// Rebuilds the thumbnails for the named library. An unknown name returns early and leaves
        /// the previous thumbnails in place.
        /// </summary>
        private void UpdateImageList(string libraryName)
        {
            IconLibrary library = _projectIconResourcesManager.GetIconLibrary(libraryName);
            if (library == null)
            {
                return;
            }

            Bitmap bitmap = new Bitmap(1, 1);
            _imageList.Images.Clear();
            foreach (string imageKey in library.ImageList.Images.Keys)
            {
                string imagePath = Path.Combine(_projectIconResourcesManager.FolderProjectRoot, GlobalApplicationVariables.FolderIcons,
                    library.LibraryName, library.ImageNamesDictionary[imageKey]);

                // A missing image file is replaced by the default background image, so every key
                // still gets a thumbnail.
                if (!File.Exists(imagePath))
                {
                    bitmap = bitmap.GetUnlockedImage(GlobalApplicationVariables.DefaultBackgroundImagePath);
                }
                else
                {
                    bitmap = bitmap.GetUnlockedImage(imagePath);
                }

                Image scaledImage = FormatChanger.ResizeImageKeepingAspect(bitmap, ImageSize.Width, ImageSize.Height);
                _imageList.Images.Add(imageKey, scaledImage);
            }
        }

        /// <summary>
        /// Rebuilds the tiles for the named library. An unknown name returns early and leaves the
        /// current items untouched.
        /// </summary>
        private void UpdateListView(string libraryName)
        {
            IconLibrary library = _projectIconResourcesManager.GetIconLibrary(libraryName);
            if (library == null)
            {
                return;
            }

            listView.Clear();
            foreach (string key in library.ImageNamesDictionary.Keys)
            {
                Size size;
                string imagePath = Path.Combine(_projectIconResourcesManager.FolderProjectRoot, GlobalApplicationVariables.FolderIcons,
                    library.LibraryName, library.ImageNamesDictionary[key]);
                if (!File.Exists(imagePath))
                {
                    imagePath = GlobalApplicationVariables.DefaultBackgroundImagePath;
                }
                // The bitmap is opened only to read its size and is disposed right away. A missing
                // file falls back to the default background image, as in UpdateImageList.
                using (Bitmap bitmap = new Bitmap(imagePath))
                {
                    size = bitmap.Size;
                }

                // The item key and image key are both the library key, which ties the tile to its
                // thumbnail. The index is zero-padded to four digits so the ascending text sort
                // orders "0009" before "0010", as numbers would.
                listView.Items.Add(key, library.GetIndexByKey(key).ToString("D4") + " - " + Path.GetFileName(library.ImageNamesDictionary[key]) + " - " + size.Width + "x" + size.Height, key);
            }
        }

        private void listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            this.SelectedListViewItemCollection = listView.SelectedItems;
        }

        /// <summary>
        /// The ImageList is sized and attached before both lists are filled. Sorting runs last, so
        /// the items come out in index order.
        /// </summary>
        public ProjectIconIdSelector(ProjectIconResourcesManager projectIconResourcesManager, DialogControls[] dialogButtonsToShow, string libraryName)
        {
            InitializeComponent();
            _imageList.ImageSize = ImageSize;
            _imageList.ColorDepth = ColorDepth.Depth16Bit;
            listView.LargeImageList = _imageList;
            listView.SmallImageList = _imageList;
            listView.MultiSelect = false;
            _projectIconResourcesManager = projectIconResourcesManager;
            this.ShowDialogControls(dialogButtonsToShow);
            UpdateImageList(libraryName);
            UpdateListView(libraryName);
            StartPosition = FormStartPosition.CenterScreen;
            listView.Sorting = SortOrder.Ascending;
            listView.Sort();
        }
        private void listView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click on empty space is ignored. A double-click on a tile clicks OK,
            // accepting the selection just as Enter would through AcceptButton.
            if (((ListView)sender).HitTest(e.Location).Item == null)
            {
                return;
            }
            btnOk.PerformClick();
        }

        private void listView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        private void treeView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (KeyboardShortcutParser.GetShortcut(e))
            {
                case KeyboardShortcutParser.Shortcuts.None:
                    break;
                case KeyboardShortcutParser.Shortcuts.Delete:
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectIconIdSelector));
            this.listView = new System.Windows.Forms.ListView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            resources.ApplyResources(this.listView, "listView");
            this.listView.HideSelection = false;
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Tile;
            this.listView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_ItemSelectionChanged);
            this.listView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDoubleClick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.listView, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ProjectIconIdSelector
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ProjectIconIdSelector";
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
