/*
 * Provides a dialog that edits a project's icon libraries. The left tree lists the libraries held
 * by the manager. The right list view shows thumbnails and details for the library whose node is
 * selected. Selecting a node sets ActiveNode, whose text is the library name the handlers pass to
 * the manager. After most edits the list and thumbnail list are rebuilt from the library and
 * ProjectSaveNeeded is raised. Each list item's text encodes "index - file name - size", and the
 * remove and reorder code parse that text back to find files and current indexes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.Lib.Forms;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.ImageManipulation;
using Ico;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectIconResources
{
    public class ProjectIconResourcesViewer : SizeableToolForm
    {
        /// <summary>
        /// Static, so the thumbnail size chosen with the track bar is shared by every instance of
        /// this viewer, including ones opened later. The 100x80 start matches the track bar's
        /// initial value of 100 with the 0.8 height ratio used in trackBar1_Scroll.
        /// </summary>
        private static Size _imageSize = new Size(100, 80);

        public ProjectIconResourcesViewer(ProjectIconResourcesManager projectIconResourcesManager, 
            params DialogControls[] dialogButtonsToShow)
        {
            InitializeComponent();

            // These settings come after InitializeComponent, so they replace the designer's
            // values; for example, MultiSelect becomes true although the designer sets it false.
            _imageList.ImageSize = _imageSize;
            _imageList.ColorDepth = ColorDepth.Depth16Bit;
            listView.LargeImageList = _imageList;
            listView.SmallImageList = _imageList;
            listView.MultiSelect = true;

            // Binds the list view's View property to ListViewView on this form, so the layout is
            // controlled through that property rather than set directly.
            listView.DataBindings.Add("View", this, "ListViewView");          

            // The remove controls start disabled, and listView_ItemSelectionChanged turns them on
            // only while at least one item is selected.
            btnRemoveImage.Enabled = false;
            removeImageToolStripMenuItem.Enabled = false;

            StartPosition = FormStartPosition.CenterScreen;

            _projectIconResourcesManager = projectIconResourcesManager;
            // Must run after the manager is assigned, because the tree nodes are built from its
            // library list.
            UpdateTreeView();

            ShowDialogControls(dialogButtonsToShow);
        }

        /// <summary>
        /// Refreshed by listView_ItemSelectionChanged with the list view's current selection.
        /// </summary>
        public ListView.SelectedListViewItemCollection SelectedListViewItemCollection { get; set; }

        /// <summary>
        /// Raised after library or image changes so a listener can persist the project; export and
        /// plain selection do not raise it.
        /// </summary>
        public event EventHandler<EventArgs> ProjectSaveNeeded;

        /// <summary>
        /// Set by treeView_AfterSelect; its Text is the library name every image operation uses,
        /// and null means no library is chosen.
        /// </summary>
        public TreeNode ActiveNode { get; set; }
        public View ListViewView { get; set; }

        // Methods
        public bool CreateNewLibrary(string libraryName)
        {
            // Returns the manager's result unchanged; ImportLibrary reads false as "name already
            // taken".
            return _projectIconResourcesManager.CreateLibrary(libraryName);
        }

        public void RenameSelectedLibrary(string newName)
        {
            // Only top-level nodes are searched; if none is selected, oldName is null and that
            // null goes to the manager as is.
            var oldName = treeView.Nodes.Cast<TreeNode>().FirstOrDefault(node => node.IsSelected)?.Text;

            _projectIconResourcesManager.RenameLibrary(oldName, newName);

            ProjectSaveNeeded?.Invoke(this, new EventArgs());
        }

        public void RemoveSelectedLibraries()
        {
            // ToList takes a snapshot first, because removing nodes from treeView.Nodes while
            // enumerating it directly would break the enumeration.
            foreach(var node in treeView.Nodes.Cast<TreeNode>().Where(node => node.IsSelected).ToList())
            {
                _projectIconResourcesManager.RemoveLibrary(node.Text);
                treeView.Nodes.Remove(node);
            }

            ProjectSaveNeeded?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Serves as both the large and small image list of the list view; items find their
        /// thumbnail by key, not by position.
        /// </summary>
        private readonly ImageList _imageList = new ImageList();

        /// <summary>
        /// Rebuilds every thumbnail for a library. Each image key is mapped through
        /// ImageNamesDictionary to a file under project root, icons folder and library name. A
        /// missing file is replaced by the default background image, and the result is resized to
        /// _imageSize and stored under the same key the list items use.
        /// </summary>
        private void UpdateImageList(string libraryName)
        {
            var library = _projectIconResourcesManager.GetIconLibrary(libraryName);
            if(library == null) { return; }

            // Only a starting value; GetUnlockedImage reassigns img on each pass of the loop.
            var img = new Bitmap(1, 1);
            _imageList.Images.Clear();


            foreach (var key in library.ImageList.Images.Keys)
            {
                var pathToImage = Path.Combine(_projectIconResourcesManager.FolderProjectRoot, GlobalApplicationVariables.FolderIcons, library.LibraryName, library.ImageNamesDictionary[key]);
                if (!File.Exists(pathToImage))
                {
                    img = img.GetUnlockedImage(GlobalApplicationVariables.DefaultBackgroundImagePath);
                }
                else
                {
                    img = img.GetUnlockedImage(pathToImage);
                }

                var resizedImage = img.ResizeImageKeepingAspect(_imageSize.Width, _imageSize.Height);

                _imageList.Images.Add(key, resizedImage);
            }
        }

        /// <summary>
        /// Rebuilds the list items, one per key, with text such as "0007 - a.png - 32x32". The
        /// index comes from GetIndexByKey, padded to four digits, and the size is read from the
        /// file or from the default background image. Item key and image key are both the
        /// dictionary key, which RemoveImages later uses to find the entry.
        /// </summary>
        private void UpdateListView(string libraryName)
        {
            var library = _projectIconResourcesManager.GetIconLibrary(libraryName);
            if (library == null) { return; }

            // BeginUpdate and EndUpdate hold off repainting while all items are replaced.
            listView.BeginUpdate();
            listView.Clear();

            foreach (var key in library.ImageNamesDictionary.Keys)
            {
                var size = new Size();
                var pathToImage = Path.Combine(_projectIconResourcesManager.FolderProjectRoot, GlobalApplicationVariables.FolderIcons, 
                        library.LibraryName, library.ImageNamesDictionary[key]);
                if (!File.Exists(pathToImage))
                {
                    pathToImage = GlobalApplicationVariables.DefaultBackgroundImagePath;
                }
                // The bitmap is opened only to read its size and is disposed at once, so the file
                // is not left locked for the later delete in RemoveImages.
                using (var image =
                        new Bitmap(pathToImage))
                {
                    size = image.Size;
                }
                listView.Items.Add(key,
                    library.GetIndexByKey(key).ToString("D4") + " - " + Path.GetFileName(library.ImageNamesDictionary[key]) + " - " + size.Width + "x" + size.Height, key);
            }

            // Ascending text order equals index order only because of the four-digit padding:
            // "0009" sorts before "0010", while unpadded "10" would sort before "9".
            listView.Sorting = SortOrder.Ascending;
            listView.Sort();
            listView.EndUpdate();
        }

        private void UpdateTreeView()
        {
            treeView.Nodes.Clear();

            // One root node per library, in the manager's order; the current selection is lost.
            treeView.Nodes.AddRange(_projectIconResourcesManager.IconLibraries.Select(x => new TreeNode(x.LibraryName)).ToArray());
        }

        /// <summary>
        /// Opens a multi-select file picker and forwards the chosen files to the array overload;
        /// returns early if the library is unknown or the dialog is not confirmed.
        /// </summary>
        public void AddImage(string libraryName)
        {
            if (_projectIconResourcesManager.GetIconLibrary(libraryName) == null)
            {
                return;
            }

            // Builds "Image Files|" followed by each GDI+ encoder's extension pattern and a
            // semicolon, so the picker accepts every format the encoders can save.
            var fileExtensions =
                ImageCodecInfo.GetImageEncoders()
                .Aggregate("Image Files|", (current, c) => current + $"{c.FilenameExtension};");

            var dialog = new OpenFileDialog
            {
                Multiselect = true,
                Filter = fileExtensions
            };

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var fileNames = dialog.FileNames;
            // Each path is paired with -1, while ImportLibrary pairs paths with their icon index
            // instead.
            AddImage(libraryName, fileNames.Select(x => new Tuple<string, int>(x, -1)).ToArray());
        }

        /// <summary>
        /// Hands the files to the library, then rebuilds thumbnails and list so the new items
        /// appear; a null array or unknown library does nothing.
        /// </summary>
        public void AddImage(string libraryName, Tuple<string, int>[] filePaths)
        {
            var library = _projectIconResourcesManager.GetIconLibrary(libraryName);
            if (library == null) { return; }

            if (filePaths == null) { return; }
            library.AddImages(filePaths, this);

            UpdateImageList(libraryName);
            UpdateListView(libraryName);

            ProjectSaveNeeded?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Asks for confirmation, removes each selected entry from the library by key, rebuilds
        /// both views, then deletes the image files and raises ProjectSaveNeeded.
        /// </summary>
        private void RemoveImages(string libraryName)
        {
            var library = _projectIconResourcesManager.GetIconLibrary(libraryName);
            if (library == null) { return; }

            var selectedItems = listView.SelectedItems;

            // Pluralizes the question: one item gives "image?", two or more give "images?".
            var result = MessageBox.Show("Do you want to remove " + selectedItems.Count + " image" + (selectedItems.Count > 1 ? "s?" : "?"),
                "Image Deletion",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1);

            if (result != DialogResult.Yes)
            {
                return;
            }

            var filesToDelete = new List<string>();
            foreach (ListViewItem item in selectedItems)
            {
                // File names may contain '-', so only the first and last parts are dropped and the
                // rest is rejoined. "0003 - my-icon.png - 16x16" splits into "0003 ", " my",
                // "icon.png ", " 16x16"; the rejoined middle trimmed is "my-icon.png".
                var strings = item.Text.Split('-').ToList();
                strings.RemoveAt(0); // The image index so we can full path minus index "####"
                strings.RemoveAt(strings.Count - 1); // The image size so we can full path minus size
                var filePath = string.Join("-", strings);
                filePath = filePath.Trim();
                var fullFilePath = Path.Combine(library.FolderProjectRoot, GlobalApplicationVariables.FolderIcons,
                    libraryName, filePath);

                // ImageKey was set to the dictionary key in UpdateListView, so it identifies the
                // entry regardless of the displayed text.
                library.RemoveImageByKey(item.ImageKey);

                filesToDelete.Add(fullFilePath);
            }

            // Update now to try and remove the reference
            UpdateImageList(libraryName);
            UpdateListView(libraryName);

            // Deletion happens only after the entries are gone and the views rebuilt; files that
            // no longer exist are skipped.
            foreach (var filePath in filesToDelete)
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }

            ProjectSaveNeeded?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Moves each selected image up by incrementBy index slots, reselects the moved items by
        /// name and scrolls to the highest one.
        /// </summary>
        private void IncrementSelectedIndexes(int incrementBy, string libraryName)
        {
            var library = _projectIconResourcesManager.GetIconLibrary(libraryName);
            if (library == null)
            {
                return;
            }

            if (listView.SelectedItems.Count == 0)
            {
                return;
            }

            var selectedItems = (from ListViewItem lvi in listView.SelectedItems
                                 select lvi.Text);

            // Takes the text between the first and second '-': "0003 - a.png - 16x16" gives "a.png
            // " (only leading space trimmed); it is later matched with Contains to reselect items.
            var itemNames = selectedItems.Cast<string>().Select(item => item.Split('-')[1].TrimStart()).ToList();

            // The first part of the text is the padded index: "0003 " becomes 3.
            var indexes = selectedItems.Cast<string>().Select(item => Convert.ToInt32(item.Split('-')[0].Trim())).ToList();
            // SelectedItems follows list order, which the ascending sort makes ascending by index,
            // so reversing gives highest first.
            indexes.Reverse(); // We must start incrementing from highest index

            var moveRefused = false;
            foreach (var currentIndex in indexes)
            {
                // Indexes move one slot per call. Index 3 with incrementBy 2 calls MoveIndex(3,1)
                // and then MoveIndex(4,1), ending at 5. A refused move stops the whole operation;
                // the moves made before it stay, and are shown and saved below.
                for (var i = 0; i < incrementBy && !moveRefused; i++)
                {
                    // Verifies more space to incremenet
                    if (!library.KeyIndexes.MoveIndex(currentIndex + i, 1))
                    {
                        // can't incremement current spot
                        moveRefused = true;
                    }
                }
            }

            // Rebuilding the list clears the selection, which is why matching items are selected
            // again below.
            UpdateListView(libraryName);

            // highlight incremented names
            foreach (
                    var item in
                        listView.Items.Cast<ListViewItem>()
                            .SelectMany(item => itemNames, (item, itemName) => new { item, itemName })
                            .Where(c => c.item.Text.Contains(c.itemName))
                            .Select(c => c.item))
            {
                // Each list item is paired with every saved name, and any item whose text contains
                // one of them is selected.
                listView.SelectedIndices.Add(item.Index);
            }

            // ensure last selected item is visible
            var maxIndex = listView.SelectedIndices.Cast<int>().Max();
            // Moving upward, the highest selected index is the one scrolled into view.
            listView.EnsureVisible(maxIndex);
            // Gives the list focus back so its key shortcuts apply to the new selection.
            listView.Select();

            ProjectSaveNeeded?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Mirror of IncrementSelectedIndexes. It needs no reversal because the selection is
        /// already in ascending index order, so the lowest index moves first.
        /// </summary>
        private void DecrementSelectedIndexes(int decrementBy, string libraryName)
        {
            var library = _projectIconResourcesManager.GetIconLibrary(libraryName);
            if (library == null)
            {
                return;
            }

            if (listView.SelectedItems.Count == 0)
            {
                return;
            }

            var selectedItems = (from ListViewItem lvi in listView.SelectedItems
                                 select lvi.Text);

            var itemNames = selectedItems.Cast<string>().Select(item => item.Split('-')[1].TrimStart()).ToList();

            var indexes = selectedItems.Cast<string>().Select(item => Convert.ToInt32(item.Split('-')[0].Trim())).ToList();

            var moveRefused = false;
            foreach (var currentIndex in indexes)
            {
                // Index 5 with decrementBy 2 calls MoveIndex(5,-1) and then MoveIndex(4,-1),
                // ending at 3. As with increment, the first refused move stops all later moves.
                for (var i = 0; i < decrementBy && !moveRefused; i++)
                {
                    // Verifies more space to decremenet
                    if (!library.KeyIndexes.MoveIndex(currentIndex - i, -1))
                    {
                        // can't incremement current spot
                        moveRefused = true;
                    }
                }
            }

            UpdateListView(libraryName);

            // highlight decremnted names
            foreach (
                    var item in
                        listView.Items.Cast<ListViewItem>()
                            .SelectMany(item => itemNames, (item, itemName) => new { item, itemName })
                            .Where(c => c.item.Text.Contains(c.itemName))
                            .Select(c => c.item))
            {
                listView.SelectedIndices.Add(item.Index);
            }

            // ensure last selected item is visible
            var minIndex = listView.SelectedIndices.Cast<int>().Min();
            // Moving downward, the lowest selected index is scrolled into view.
            listView.EnsureVisible(minIndex);
            listView.Select();

            ProjectSaveNeeded?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Shows the naming dialog with the existing names; only Cancel aborts, and any other
        /// result creates the library.
        /// </summary>
        private void CreateNewIconLibrary()
        {
            var window = new NewIconLibraryWindow(treeView.Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray());
            window.ShowDialog();
            if (window.DialogResult == DialogResult.Cancel)
            {
                return;
            }

            var libraryName = window.NewLibraryName;
            // The success result is ignored here; the tree is rebuilt either way.
            CreateNewLibrary(libraryName);
            UpdateTreeView();

            ProjectSaveNeeded?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Used by ImportLibrary. It returns whether the manager created the library, and raises
        /// ProjectSaveNeeded in both cases.
        /// </summary>
        private bool CreateNewIconLibrary(string libraryName)
        {
            var output = CreateNewLibrary(libraryName);
            UpdateTreeView();

            ProjectSaveNeeded?.Invoke(this, new EventArgs());

            return output;
        }

        /// <summary>
        /// Needs a library chosen, then asks with No as the default button; the removal itself acts
        /// on selected tree nodes.
        /// </summary>
        private void RemoveCheckedIconLibraries()
        {
            if (ActiveNode == null) 
            { 
                return; 
            }
            
            if (MessageBox.Show("Remove selected Icon Libraries from project?\n\n" +
                    "Warning: This operation cannot be undone!", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            RemoveSelectedLibraries();
        }

        /// <summary>
        /// Keeps the remove button and menu item enabled exactly while the selection is non-empty.
        /// </summary>
        private void listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            SelectedListViewItemCollection = listView.SelectedItems;

            if (SelectedListViewItemCollection.Count > 0)
            {
                btnRemoveImage.Enabled = true;
                removeImageToolStripMenuItem.Enabled = true;
            }
            else
            {
                btnRemoveImage.Enabled = false;
                removeImageToolStripMenuItem.Enabled = false;
            }
        }

        private void btnAddImage_Click(object sender, EventArgs e)
        {
            // Adding without a library shows a warning, while the remove handlers below silently
            // do nothing.
            if (ActiveNode != null) { AddImage(ActiveNode.Text); }
            else { MessageBox.Show("No Icon Library selected.\n\nPlease select an Icon Library and try again.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1); }
        }

        private void btnRemoveImage_Click(object sender, EventArgs e)
        {
            if (ActiveNode != null) 
            { 
                RemoveImages(ActiveNode.Text); 
            }
        }

        private void removeImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveNode != null) 
            { 
                RemoveImages(ActiveNode.Text); 
            }
        }

        private void btnIncrement_Click(object sender, EventArgs e)
        {
            if (ActiveNode != null)
            {
                // numIncrementSize has a minimum of 1, so each click moves by at least one slot.
                IncrementSelectedIndexes(Convert.ToInt32(numIncrementSize.Value), ActiveNode.Text);
            }
        }

        private void btnDecrement_Click(object sender, EventArgs e)
        {
            if (ActiveNode != null)
            {
                DecrementSelectedIndexes(Convert.ToInt32(numIncrementSize.Value), ActiveNode.Text);
            }
        }

        private void btnNewLibrary_Click(object sender, EventArgs e)
        {
            CreateNewIconLibrary();
        }

        private void newLibraryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateNewIconLibrary();
        }

        private void btnImportLibrary_Click(object sender, EventArgs e)
        {
            // Each chosen .ICO file becomes its own library through ImportLibrary.
            const string fileExtensions ="Icon Library Files|*.ICO";

            var dialog = new OpenFileDialog
            {
                Multiselect = true,
                Filter = fileExtensions
            };

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            ImportLibrary(dialog.FileNames);
        }

        private void btnExportLibrary_Click(object sender, EventArgs e)
        {
            var selectedNodeName = treeView.Nodes.Cast<TreeNode>().FirstOrDefault(node => node.IsSelected)?.Text;
            if (string.IsNullOrWhiteSpace(selectedNodeName))
            {
                MessageBox.Show("Please select an Icon Library.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;                
            }

            // The library's icon file is expected at icons folder/<name>/<name>.ICO; that full
            // path also pre-fills the save dialog.
            var sourceFileName = Path.Combine(_projectIconResourcesManager.FolderProjectRoot,
                GlobalApplicationVariables.FolderIcons, selectedNodeName, selectedNodeName + ".ICO");

            var dialog = new SaveFileDialog
            {
                FileName = sourceFileName,
                DefaultExt = ".ICO"
            };

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var destinationFileName = dialog.FileName;

            ExportLibrary(sourceFileName, destinationFileName);
        }

        /// <summary>
        /// For each file, the name without extension becomes the library name; a taken name shows a
        /// warning and skips that file. Otherwise the icons are parsed, written as temporary
        /// bitmaps, added with their icon indexes, moved to those indexes, and the temporary folder
        /// is deleted.
        /// </summary>
        public void ImportLibrary(string[] fileNames)
        {
            foreach (var sourceFileName in fileNames)
            {
                var libraryName = Path.GetFileNameWithoutExtension(sourceFileName);
                if (!CreateNewIconLibrary(libraryName))
                {
                    MessageBox.Show("Library name already exists. Library not created.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // read in and parse icon file
                    var icoIcons = IcoGenerator.OpenFile(sourceFileName);

                    // generate temp images
                    var directoryInfo =
                        Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "UnicView AD Icon Generation Temporary Files"));
                    // Each tuple pairs a temporary file with the index the icon had in the .ICO
                    // file, named "<index>_<library>.bmp".
                    var filePathAndItemIndexTuples = new List<Tuple<string, int>>();
                    foreach (var iconInfo in icoIcons)
                    {
                        var fileName = Path.Combine(directoryInfo.FullName, iconInfo.IconIndex + "_" + libraryName + ".bmp");
                        iconInfo.Bitmap.Save(fileName);
                        filePathAndItemIndexTuples.Add(new Tuple<string, int>(fileName, iconInfo.IconIndex));
                    }

                    // add files
                    AddImage(libraryName, filePathAndItemIndexTuples.ToArray());

                    // increment indexes to new location
                    var icoIndexesAndKeys = _projectIconResourcesManager.GetIconLibrary(libraryName);
                    // Entries are processed last first, and the k-th added image is treated as
                    // sitting at slot k-1, then moved one slot at a time up to its icon index.
                    // Example: three icons with indexes 0, 2, 5. Index 5 starts at slot 2 and
                    // takes 3 moves; index 2 starts at slot 1 and takes 1 move; index 0 takes
                    // none.
                    filePathAndItemIndexTuples.Reverse();
                    var step = 1;
                    foreach (var fileAndIndex in filePathAndItemIndexTuples)
                    {
                        // When the icon index is not above the starting slot, the count is zero or
                        // negative and nothing moves.
                        for (var i = 0; i < fileAndIndex.Item2 - (filePathAndItemIndexTuples.Count - step); i++)
                        {
                            if (!icoIndexesAndKeys.KeyIndexes.MoveIndex(filePathAndItemIndexTuples.Count - step + i, 1))
                            {
                                // A refused move returns from ImportLibrary at once, so the
                                // temporary folder stays and later files in fileNames are not
                                // processed.
                                return;
                            }
                        }
                        step++;
                    }

                    // delete temp directory
                    Directory.Delete(directoryInfo.FullName, true);
                }
            }
        }

        public void ExportLibrary(string sourceFileName, string destinationFileName)
        {
            // The third argument lets the copy overwrite an existing destination file.
            File.Copy(sourceFileName, destinationFileName, true);
        }

        private void btnRenameLibrary_Click(object sender, EventArgs e)
        {
            // The dialog receives every library name; the rename itself applies to the tree's
            // selected node.
            var window = new RenameIconLibraryWindow(_projectIconResourcesManager.IconLibraries.Select(x => x.LibraryName).ToArray());

            if (window.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            RenameSelectedLibrary(window.NewLibraryName);
            // Rebuilding the tree shows the new name but clears the node selection.
            UpdateTreeView();

        }

        /// <summary>
        /// Null node disables the image header; otherwise both views are rebuilt for the chosen
        /// library.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ActiveNode = e.Node;
            if (ActiveNode == null)
            {
                flowIconHeader.Enabled = false;
                return;
            }
            UpdateListView(ActiveNode.Text);
            UpdateImageList(ActiveNode.Text);
            flowIconHeader.Enabled = true;
        }

        private void btnRemoveLibrary_Click(object sender, EventArgs e)
        {
            RemoveCheckedIconLibraries();
            // Once the selected node is removed, the list is emptied and the image controls
            // disabled, so no controls act on a removed library.
            if (treeView.SelectedNode == null)
            {
                listView.Clear();
                flowIconHeader.Enabled = false;
            }
        }

        private void removeCheckedLibrariesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveCheckedIconLibraries();
            if (treeView.SelectedNode == null)
            {
                listView.Clear();
                flowIconHeader.Enabled = false;
            }
        }

        /// <summary>
        /// Delete removes the selected images of the active library; Ctrl+A selects every item.
        /// </summary>
        private void listView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            var shortcut = KeyboardShortcutParser.GetShortcut(e);
            switch (shortcut)
            {
                case KeyboardShortcutParser.Shortcuts.Delete:
                    if (ActiveNode == null) { break; }
                    RemoveImages(ActiveNode.Text);
                    break;
                case KeyboardShortcutParser.Shortcuts.ControlA:
                    foreach (ListViewItem item in listView.Items)
                    {
                        item.Selected = true;
                    }
                    break;
            }
        }

        private void treeView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            var shortcut = KeyboardShortcutParser.GetShortcut(e);
            switch (shortcut)
            {
                case KeyboardShortcutParser.Shortcuts.Delete:
                    // Deleting in the tree goes through the same confirmation as the remove
                    // button.
                    RemoveCheckedIconLibraries();
                    break;
            }
        }

        /// <summary>
        /// The drop is allowed as Copy only if every file's extension appears in some encoder
        /// pattern: "*.PNG" trimmed to ".PNG" matches ".png" case-insensitively. One unsupported
        /// file rejects the whole drop.
        /// </summary>
        private void ProjectIconResourcesViewer_DragEnter(object sender, DragEventArgs e)
        {
            var fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (fileNames == null) { return; }

            if (!fileNames.Any())
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            foreach (var fileName in fileNames)
            {
                var fileExtension = Path.GetExtension(fileName);

                // filter for image formats
                if (!ImageCodecInfo.GetImageEncoders().Any(codec => codec.FilenameExtension.Split(';')
                        .Any(ext => ext.TrimStart('*').Equals(fileExtension, StringComparison.OrdinalIgnoreCase))))
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                e.Effect = DragDropEffects.Copy;
            }
        }

        private void ProjectIconResourcesViewer_DragDrop(object sender, DragEventArgs e)
        {
            var fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (fileNames == null) { return; }
            if (!fileNames.Any()) { return; }

            if (ActiveNode != null)
            {
                // Dropped files are added like picked files, each paired with -1.
                AddImage(ActiveNode.Text, fileNames.Select(x => new Tuple<string, int>(x, -1)).ToArray());
            }
            else
            {
                e.Effect = DragDropEffects.None;
                MessageBox.Show("No Icon Library selected.\n\nPlease select an Icon Library and try again.", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            // Width follows the track bar (50 to 150) and height is 0.8 of it: 50 gives 50x40, 150
            // gives 150x120. Writing the static field changes the size for later viewer instances
            // as well.
            _imageSize = new Size(trackBar1.Value.ToInt32(), (trackBar1.Value * 0.8).ToInt32());
            _imageList.ImageSize = _imageSize;
            if (ActiveNode == null) { return; }
            // Both views are rebuilt so the thumbnails are regenerated at the new size.
            UpdateListView(ActiveNode.Text);
            UpdateImageList(ActiveNode.Text);
        }

        #region Component Designer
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
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectIconResourcesViewer));
            this.listView = new System.Windows.Forms.ListView();
            this.contextMenuStripListView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flowIconHeader = new System.Windows.Forms.FlowLayoutPanel();
            this.labelIconsTitle = new System.Windows.Forms.Label();
            this.btnAddImage = new System.Windows.Forms.Button();
            this.btnRemoveImage = new System.Windows.Forms.Button();
            this.btnDecrement = new System.Windows.Forms.Button();
            this.numIncrementSize = new System.Windows.Forms.NumericUpDown();
            this.btnIncrement = new System.Windows.Forms.Button();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.treeView = new System.Windows.Forms.TreeView();
            this.contextMenuStripTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newLibraryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeCheckedLibrariesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flowLibraryHeader = new System.Windows.Forms.FlowLayoutPanel();
            this.labelLibrariesTitle = new System.Windows.Forms.Label();
            this.btnNewLibrary = new System.Windows.Forms.Button();
            this.btnRemoveLibrary = new System.Windows.Forms.Button();
            this.btnImportLibrary = new System.Windows.Forms.Button();
            this.btnRenameLibrary = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnExportLibrary = new System.Windows.Forms.Button();
            this.projectImageResourcesViewerBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.projectImageResourcesViewerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.contextMenuStripListView.SuspendLayout();
            this.flowIconHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIncrementSize)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.contextMenuStripTreeView.SuspendLayout();
            this.flowLibraryHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageResourcesViewerBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageResourcesViewerBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView.ContextMenuStrip = this.contextMenuStripListView;
            resources.ApplyResources(this.listView, "listView");
            this.listView.HideSelection = false;
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Tile;
            this.listView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_ItemSelectionChanged);
            this.listView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.listView_PreviewKeyDown);
            // 
            // contextMenuStripListView
            // 
            this.contextMenuStripListView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addImageToolStripMenuItem,
            this.removeImageToolStripMenuItem});
            this.contextMenuStripListView.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStripListView, "contextMenuStripListView");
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
            // flowIconHeader
            // 
            resources.ApplyResources(this.flowIconHeader, "flowIconHeader");
            this.flowIconHeader.Controls.Add(this.labelIconsTitle);
            this.flowIconHeader.Controls.Add(this.btnAddImage);
            this.flowIconHeader.Controls.Add(this.btnRemoveImage);
            this.flowIconHeader.Controls.Add(this.btnDecrement);
            this.flowIconHeader.Controls.Add(this.numIncrementSize);
            this.flowIconHeader.Controls.Add(this.btnIncrement);
            this.flowIconHeader.Controls.Add(this.flowLayoutPanel2);
            this.flowIconHeader.Name = "flowIconHeader";
            // 
            // labelIconsTitle
            // 
            resources.ApplyResources(this.labelIconsTitle, "labelIconsTitle");
            this.labelIconsTitle.Name = "labelIconsTitle";
            // 
            // btnAddImage
            // 
            resources.ApplyResources(this.btnAddImage, "btnAddImage");
            this.btnAddImage.Image = Images.Add;
            this.btnAddImage.Name = "btnAddImage";
            this.toolTip.SetToolTip(this.btnAddImage, resources.GetString("btnAddImage.ToolTip"));
            this.btnAddImage.UseVisualStyleBackColor = true;
            this.btnAddImage.Click += new System.EventHandler(this.btnAddImage_Click);
            // 
            // btnRemoveImage
            // 
            resources.ApplyResources(this.btnRemoveImage, "btnRemoveImage");
            this.btnRemoveImage.Image = Images.Trash;
            this.btnRemoveImage.Name = "btnRemoveImage";
            this.toolTip.SetToolTip(this.btnRemoveImage, resources.GetString("btnRemoveImage.ToolTip"));
            this.btnRemoveImage.UseVisualStyleBackColor = true;
            this.btnRemoveImage.Click += new System.EventHandler(this.btnRemoveImage_Click);
            // 
            // btnDecrement
            // 
            resources.ApplyResources(this.btnDecrement, "btnDecrement");
            this.btnDecrement.Image = Images.ArrowLeft;
            this.btnDecrement.Name = "btnDecrement";
            this.toolTip.SetToolTip(this.btnDecrement, resources.GetString("btnDecrement.ToolTip"));
            this.btnDecrement.UseVisualStyleBackColor = true;
            this.btnDecrement.Click += new System.EventHandler(this.btnDecrement_Click);
            // 
            // numIncrementSize
            // 
            resources.ApplyResources(this.numIncrementSize, "numIncrementSize");
            this.numIncrementSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numIncrementSize.Name = "numIncrementSize";
            this.numIncrementSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnIncrement
            // 
            resources.ApplyResources(this.btnIncrement, "btnIncrement");
            this.btnIncrement.Image = Images.ArrowRight;
            this.btnIncrement.Name = "btnIncrement";
            this.toolTip.SetToolTip(this.btnIncrement, resources.GetString("btnIncrement.ToolTip"));
            this.btnIncrement.UseVisualStyleBackColor = true;
            this.btnIncrement.Click += new System.EventHandler(this.btnIncrement_Click);
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.label1);
            this.flowLayoutPanel2.Controls.Add(this.trackBar1);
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
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBar1.Value = 100;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.flowIconHeader, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.listView, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.treeView, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLibraryHeader, 0, 0);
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
            // flowLibraryHeader
            // 
            resources.ApplyResources(this.flowLibraryHeader, "flowLibraryHeader");
            this.flowLibraryHeader.Controls.Add(this.labelLibrariesTitle);
            this.flowLibraryHeader.Controls.Add(this.btnNewLibrary);
            this.flowLibraryHeader.Controls.Add(this.btnRemoveLibrary);
            this.flowLibraryHeader.Controls.Add(this.btnImportLibrary);
            this.flowLibraryHeader.Controls.Add(this.btnExportLibrary);
            this.flowLibraryHeader.Controls.Add(this.btnRenameLibrary);
            this.flowLibraryHeader.Name = "flowLibraryHeader";
            // 
            // labelLibrariesTitle
            // 
            resources.ApplyResources(this.labelLibrariesTitle, "labelLibrariesTitle");
            this.labelLibrariesTitle.Name = "labelLibrariesTitle";
            // 
            // btnNewLibrary
            // 
            resources.ApplyResources(this.btnNewLibrary, "btnNewLibrary");
            this.btnNewLibrary.Image = Images.Add;
            this.btnNewLibrary.Name = "btnNewLibrary";
            this.toolTip.SetToolTip(this.btnNewLibrary, resources.GetString("btnNewLibrary.ToolTip"));
            this.btnNewLibrary.UseVisualStyleBackColor = true;
            this.btnNewLibrary.Click += new System.EventHandler(this.btnNewLibrary_Click);
            // 
            // btnRemoveLibrary
            // 
            resources.ApplyResources(this.btnRemoveLibrary, "btnRemoveLibrary");
            this.btnRemoveLibrary.Image = Images.Trash;
            this.btnRemoveLibrary.Name = "btnRemoveLibrary";
            this.toolTip.SetToolTip(this.btnRemoveLibrary, resources.GetString("btnRemoveLibrary.ToolTip"));
            this.btnRemoveLibrary.UseVisualStyleBackColor = true;
            this.btnRemoveLibrary.Click += new System.EventHandler(this.btnRemoveLibrary_Click);
            // 
            // btnImportLibrary
            // 
            resources.ApplyResources(this.btnImportLibrary, "btnImportLibrary");
            this.btnImportLibrary.Image = Images.ArrowDown;
            this.btnImportLibrary.Name = "btnImportLibrary";
            this.toolTip.SetToolTip(this.btnImportLibrary, resources.GetString("btnImportLibrary.ToolTip"));
            this.btnImportLibrary.UseVisualStyleBackColor = true;
            this.btnImportLibrary.Click += new System.EventHandler(this.btnImportLibrary_Click);
            // 
            // btnRenameLibrary
            // 
            resources.ApplyResources(this.btnRenameLibrary, "btnRenameLibrary");
            this.btnRenameLibrary.Image = Images.IconFolderEdit;
            this.btnRenameLibrary.Name = "btnRenameLibrary";
            this.toolTip.SetToolTip(this.btnRenameLibrary, resources.GetString("btnRenameLibrary.ToolTip"));
            this.btnRenameLibrary.UseVisualStyleBackColor = true;
            this.btnRenameLibrary.Click += new System.EventHandler(this.btnRenameLibrary_Click);
            // 
            // btnExportLibrary
            // 
            resources.ApplyResources(this.btnExportLibrary, "btnExportLibrary");
            this.btnExportLibrary.Image = Images.ArrowUp;
            this.btnExportLibrary.Name = "btnExportLibrary";
            this.toolTip.SetToolTip(this.btnExportLibrary, resources.GetString("btnExportLibrary.ToolTip"));
            this.btnExportLibrary.UseVisualStyleBackColor = true;
            this.btnExportLibrary.Click += new System.EventHandler(this.btnExportLibrary_Click);
            // 
            // projectImageResourcesViewerBindingSource1
            // 
            this.projectImageResourcesViewerBindingSource1.DataSource = typeof(UnicViewAD.ProjectImageResources.ProjectImageResourcesViewer);
            // 
            // projectImageResourcesViewerBindingSource
            // 
            this.projectImageResourcesViewerBindingSource.DataSource = typeof(UnicViewAD.ProjectImageResources.ProjectImageResourcesViewer);
            // 
            // ProjectIconResourcesViewer
            // 
            this.AcceptButton = this.btnOk;
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOk;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ProjectIconResourcesViewer";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ProjectIconResourcesViewer_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ProjectIconResourcesViewer_DragEnter);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.contextMenuStripListView.ResumeLayout(false);
            this.flowIconHeader.ResumeLayout(false);
            this.flowIconHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIncrementSize)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.contextMenuStripTreeView.ResumeLayout(false);
            this.flowLibraryHeader.ResumeLayout(false);
            this.flowLibraryHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageResourcesViewerBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectImageResourcesViewerBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private ListView listView;
        private BindingSource projectImageResourcesViewerBindingSource;
        private FlowLayoutPanel flowIconHeader;
        /// <summary>
        /// Set once in the constructor; every library lookup, creation, rename and removal in this
        /// form goes through it.
        /// </summary>
        private readonly ProjectIconResourcesManager _projectIconResourcesManager;
        private Button btnAddImage;
        private Button btnRemoveImage;
        private TableLayoutPanel tableLayoutPanel1;
        private ContextMenuStrip contextMenuStripListView;
        private ToolStripMenuItem addImageToolStripMenuItem;
        private ToolStripMenuItem removeImageToolStripMenuItem;
        private Button btnIncrement;
        private Button btnDecrement;
        private NumericUpDown numIncrementSize;
        private BindingSource projectImageResourcesViewerBindingSource1;
        private TreeView treeView;
        private Button btnNewLibrary;
        private FlowLayoutPanel flowLibraryHeader;
        private Button btnRemoveLibrary;
        private ContextMenuStrip contextMenuStripTreeView;
        private ToolStripMenuItem newLibraryToolStripMenuItem;
        private ToolStripMenuItem removeCheckedLibrariesToolStripMenuItem;
        private Button btnImportLibrary;
        private Button btnRenameLibrary; 
        private Label labelIconsTitle;
        private Label labelLibrariesTitle;
        private ToolTip toolTip;
        private FlowLayoutPanel flowLayoutPanel2;
        private Label label1;
        /// <summary>
        /// Designer range is 50 to 150 starting at 100, the base for the thumbnail sizes computed
        /// in trackBar1_Scroll.
        /// </summary>
        private TrackBar trackBar1;
        private Button btnExportLibrary;
    }
}
