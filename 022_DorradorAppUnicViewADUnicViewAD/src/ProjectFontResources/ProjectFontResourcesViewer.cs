/*
 * Provides a resizable tool window that lists a project's font libraries in a tree, previews the
 * selected library's character bitmaps and details, and creates, removes, imports and exports
 * libraries. All library data lives in the shared ProjectFontResourcesManager, and tree nodes are
 * keyed by library name: selecting a node looks the library up by the node's text, and removing a
 * node removes the library of that name. Imports, from .dzk files or from a folder of bitmaps,
 * rebuild a CharBitmapsCollection through FontGenerator, crop it and name the new library from its
 * font parameters. Successful creations and every removal raise ProjectSaveNeeded so the owner can
 * save the project.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.Lib.Font;
using Dorrador.Lib.Forms;
using WK.Libraries.BetterFolderBrowserNS;
using WK.Libraries.BetterFolderBrowserNS.Helpers;
using ExtensionMethods = Dorrador.Lib.HelperClasses.ExtensionMethods;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectFontResources
{
    [DesignTimeVisible(false)]
    public partial class ProjectFontResourcesViewer : SizeableToolForm
    {
        #region Properties

        /// <summary>
        /// Holds the font libraries this window shows and edits; it is assigned in the constructor
        /// before the tree is first filled, and temporary viewers made during import share the same
        /// instance.
        /// </summary>
        private readonly ProjectFontResourcesManager _projectFontResourcesManager;

        /// <summary>
        /// Thumbnail size applied to _imageList in the constructor, 100 by 80 pixels.
        /// </summary>
        private static readonly Size ImageSize = new Size(100, 80);
        
        /// <summary>
        /// Collection of selected items from the browserListView
        /// </summary>
        public System.Windows.Forms.ListView.SelectedListViewItemCollection SelectedListViewItemCollection { get; set; }
        /// <summary>
        /// The active tree node, the last tree node clicked
        /// </summary>
        public TreeNode ActiveNode { get; set; }

        /// <summary>
        /// Is Font List Box Initilized
        /// </summary>
        public static bool IsFontListBoxInitilized { get; set; }

        /// <summary>
        /// The browser list view view, small, medium, or large image
        /// </summary>
        public View ListViewView { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Raised when the project has changed and needs to be saved
        /// </summary>
        public event EventHandler<EventArgs> ProjectSaveNeeded; 
        #endregion

        #region Methods

        /// <summary>
        /// Adds a library to the manager and raises ProjectSaveNeeded only when the manager reports
        /// that it was created; it does not touch the tree, so callers refresh it themselves.
        /// </summary>
        public bool CreateNewLibrary(string libraryName, CharBitmapsCollection charBitmapsCollection)
        {
            // A false result is treated by ImportLibrary as a name that already exists.
            var created = _projectFontResourcesManager.CreateLibrary(libraryName, charBitmapsCollection);

            if (created)
            {
                if (ProjectSaveNeeded != null)
                {
                    ProjectSaveNeeded(this, new EventArgs());
                }
            }

            return created;
        }

        public void RemoveSelectedLibraries()
        {
            // Only root nodes are checked. A WinForms TreeView selects at most one node, so this
            // list holds zero or one node; it is materialised first because the loop removes nodes
            // from the collection it was built from.
            var nodesToRemove = treeView.Nodes.Cast<TreeNode>().Where(x => x.IsSelected).ToList();
            foreach (var node in nodesToRemove)
            {
                // The node text is the library name, so the manager entry and the tree node are
                // removed together.
                _projectFontResourcesManager.RemoveLibrary(node.Text);
                treeView.Nodes.Remove(node);
            }

            // Raised even when no node was selected and nothing was removed.
            if (ProjectSaveNeeded != null)
            {
                ProjectSaveNeeded(this, new EventArgs());
            }
        }

        /// <summary>
        /// Rebuilds the preview panel and the info labels for the named library; an unknown name
        /// leaves the current preview unchanged.
        /// </summary>
        private void UpdateListView(string libraryName)
        {
            var library = _projectFontResourcesManager.GetFontLibrary(libraryName);
            if (library == null)
                return;

            // The old controls are copied out before Clear, because Clear detaches them without
            // disposing them; they are disposed afterwards to release their handles.
            var oldPictureBoxes = flowPreview.Controls.Cast<Control>().ToList();
            flowPreview.Controls.Clear();
            foreach (var oldPictureBox in oldPictureBoxes)
                oldPictureBox.Dispose();

            List<Control> pictureBoxes = new List<Control>();
            // One auto-sized PictureBox per character bitmap, in collection order, so the preview
            // reads in character-index order.
            foreach (var item in library.CharBitmapsCollection.CharBitmaps)
            {
                var pictureBox = new PictureBox()
                {
                    Image = item,
                    AutoSize = true
                };
                pictureBoxes.Add(pictureBox);
            }
            

            // Adding all boxes in one AddRange call lays the panel out once instead of once per
            // character.
            flowPreview.Controls.AddRange(pictureBoxes.ToArray());
            
            labelFontName.Text = "Font Name: " + library.CharBitmapsCollection.FontFriendlyName;
            labelCharacterSize.Text = "Character Size: " + library.CharBitmapsCollection.MinimumRectangle.Width + "x" + library.CharBitmapsCollection.MinimumRectangle.Height;
            // The threshold is stored as a fraction and shown as a percentage, e.g. 0.5 times 100
            // gives 50.
            labelThreshold.Text = "Threshold Level :" + ExtensionMethods.ToInt32(library.CharBitmapsCollection.ThresholdLevel * 100) ;
            labelOriginalFontSize.Text = "Original Font Size: " + library.CharBitmapsCollection.FontSize;
            // A font type other than Numeric or Text leaves the label with its previous text.
            switch (library.CharBitmapsCollection.FontType)
            {
                case FontTypes.Numeric:
                    labelFontType.Text = "Font Type: Numeric";
                    break;
                case FontTypes.Text:
                    labelFontType.Text = "Font Type: Text";
                    break;
            }
        }

        /// <summary>
        /// Updates the tree view with the font libraries held within the library manager
        /// </summary>
        private void UpdateTreeView()
        {
            //clears the tree view of existing node
            treeView.Nodes.Clear();
            //adds all the nodes back into the treeview
            treeView.Nodes.AddRange(_projectFontResourcesManager.FontLibraries.Select(x => new TreeNode(x.LibraryName)).ToArray());
        }


        /// <summary>
        /// Creates a library from the New Font window; IsFontListBoxInitilized is static and set
        /// outside this class, and until it is true only an error message is shown.
        /// </summary>
        private void CreateNewFontLibrary()
        {
            if (!IsFontListBoxInitilized)
            {
                MessageBox.Show(
                         "Font Libraries have not been initialized yet. Please try again in a few moments.",
                         "Error",
                         MessageBoxButtons.OK,
                         MessageBoxIcon.Error,
                         MessageBoxDefaultButton.Button1);
                return;
            }
            try
            {
                var newFontForm = new NewFontLibraryWindow();
                // The dialog is modal, so the result and collection are read only after it closes.
                newFontForm.ShowDialog();

                if (newFontForm.DialogResult == DialogResult.Cancel)
                    return;
                var bitmapCollection = newFontForm.CharBitmapsCollection;
                if (bitmapCollection == null)
                    return;
                // The collection's FileName becomes the library name, and the tree is rebuilt
                // afterwards whether or not the manager accepted it.
                CreateNewLibrary(bitmapCollection.FileName, bitmapCollection);
                UpdateTreeView();
            }
            catch (ArgumentException)
            {
                MessageBox.Show(
                        "Couldn't load New Font window. There's possibly a corrupted font file in your OS. Please contact our technical support.",
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                // After the message the exception is rethrown, so it still reaches the caller of
                // the click handler.
                throw;
            }

        }

        /// <summary>
        /// Creates the library and then rebuilds this instance's tree, returning the manager's
        /// result so import can report a duplicate name.
        /// </summary>
        private bool CreateNewFontLibrary(string libraryName, CharBitmapsCollection charBitmapsCollection)
        {
            var created = CreateNewLibrary(libraryName, charBitmapsCollection);
            UpdateTreeView();
            return created;
        }
        
        /// <summary>
        /// Needs ActiveNode, which treeView_AfterSelect sets; with no node ever selected nothing
        /// happens.
        /// </summary>
        private void RemoveCheckedIconLibraries()
        {
            if (ActiveNode == null)
                return;
            // Button2, "No", is the default so pressing Enter does not delete.
            var dr = MessageBox.Show("Remove selected Font Libraries from project?\n\nWarning: This operation cannot be undone!", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);

            if (dr == DialogResult.No)
            {
                return;
            }

            RemoveSelectedLibraries();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Create a new font library
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNewLibrary_Click(object sender, EventArgs e)
        {
            // The toolbar button and the context menu item share this path.
            CreateNewFontLibrary();
           
           
        }

        /// <summary>
        /// Create a new font library, is associated with the tree node responds to right click command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newLibraryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateNewFontLibrary();
        }
        
        /// <summary>
        /// Import multiple font library files, .dzk
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImportLibrary_Click(object sender, EventArgs e)
        {
            // Only .dzk files are offered and several can be picked at once.
            var filter = "Font Library Files|*.dzk";

            var fileBrowser = new OpenFileDialog { Multiselect = true, Filter = filter};

            if (fileBrowser.ShowDialog() != DialogResult.OK)
                return;

            // Each import gets its own folder under the system temp path, made unique by a new
            // GUID, so parallel or repeated imports cannot collide.
            string CreateTemporaryFolder()
            {
                string folderPath = Path.Combine(Path.GetTempPath(), string.Format("UnicViewImport{0}", Guid.NewGuid()));
                Directory.CreateDirectory(folderPath);
                return folderPath;
            }

            // Copies the source file under its own name, overwriting any copy already there, so
            // decoding reads the copy rather than the user's file.
            string CreateTemporaryFile(string temporaryFolder, string sourceFilePath, string cleanFileName)
            {
                string filePath = Path.Combine(temporaryFolder, cleanFileName);
                File.Copy(sourceFilePath, filePath, true);
                return filePath;
            }

            void DeleteTemporaryFolder(string temporaryFolder)
            {
                Directory.Delete(temporaryFolder, true);
            }

            // One temporary folder serves every selected file and is deleted recursively after the
            // loop.
            var temporaryFolder = CreateTemporaryFolder();
            foreach (var fileName in fileBrowser.FileNames)
            {
                var temporaryFile = CreateTemporaryFile(temporaryFolder, fileName, Path.GetFileName(fileName));
                // The name alone carries the font parameters, such as family, size, width by
                // height, type and threshold; a null result means the name fits none of the
                // accepted formats.
                var parsedFontFileName = FontFileCodec.ParseFontFileName(Path.GetFileName(temporaryFile));

                if (parsedFontFileName == null)
                {
                    var message = new StringBuilder();
                    message.AppendLine("Library not imported, incorrect file name! The font file name must be in one of these formats:");
                    message.AppendLine();
                    message.AppendLine("<FontName>_<FontSize>_<FontWidth>x<FontHeight>_AD_<FontType>_<Threshold>.dzk");
                    message.AppendLine();
                    message.AppendLine("<LibId>_<FontName>_<FontSize>_<FontWidth>x<FontHeight>_AD_<FontType>_<Threshold>.dzk");
                    message.AppendLine();
                    message.AppendLine("Examples:");
                    message.AppendLine("Algerian_18_25x26_AD_Text_50.dzk");
                    message.AppendLine("24_Algerian_18_25x26_AD_Text_50.dzk");

                    MessageBox.Show(message.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // A hidden viewer with only a Cancel button performs the import on the same
                    // manager; its save requests are forwarded as coming from this window.
                    var tempView = new ProjectFontResourcesViewer(_projectFontResourcesManager, new[] { DialogControls.Cancel });
                    tempView.ProjectSaveNeeded += (s, args) => ProjectSaveNeeded?.Invoke(this, args);
                    // ImportLibrary refreshes only the hidden viewer's tree, which is why this
                    // window's tree is rebuilt after the loop.
                    tempView.ImportLibrary(temporaryFile, parsedFontFileName);
                }
            }

            UpdateTreeView();
            DeleteTemporaryFolder(temporaryFolder);
        }

        /// <summary>
        /// Builds a library from a set of bitmap files, one per character, and returns the new
        /// library name or null when that name is already taken.
        /// </summary>
        public string ImportLibrary(List<System.IO.FileInfo> bitmapFilePaths, FontFileCodec.ParsedFontFileName parsedFontFileName)
        {
            List<Bitmap> originalBitmaps = new List<Bitmap>();
            // Files are ordered by their name without extension converted to an integer, a numeric
            // key matching the 0.bmp, 1.bmp and so on written by ExportFontLibraryAsBitmap.
            foreach (var fileInfo in bitmapFilePaths.OrderBy(x=> ExtensionMethods.ToInt32(Path.GetFileNameWithoutExtension(x.Name))))
            {
                Bitmap memoryImage;
                // The bitmap is copied into memory and the file-backed one disposed at once,
                // because a GDI+ bitmap loaded from a file keeps that file locked while it lives.
                using (Bitmap originalImage = new Bitmap(fileInfo.FullName))
                {
                    memoryImage = new Bitmap(originalImage);
                }

                originalBitmaps.Add(memoryImage);
            }
            var fontFamily = parsedFontFileName.FontFamily;
            var fonttype = parsedFontFileName.FontType;
            var fontSize = parsedFontFileName.FontSize;
            var threshold = parsedFontFileName.Threshold;
            var startCharIndex = 0;
            // Characters 0 through 255 are requested, 256 in all.
            var endCharIndex = 255;
            var charBitmapsCollection = FontGenerator.GetCharBitmaps(
                    originalBitmaps,
                    fontFamily,
                    fonttype,
                    fontSize,
                    Convert.ToDouble(threshold),
                    startCharIndex,
                    endCharIndex,
                    true);

            // Cropping sets MinimumRectangle, so the width and height in the name come from the
            // cropped glyphs and can differ from those in the source name.
            charBitmapsCollection = FontGenerator.GetCroppedCharBitmaps(charBitmapsCollection);
            var fontWidth = charBitmapsCollection.MinimumRectangle.Width;
            var fontHeight = charBitmapsCollection.MinimumRectangle.Height;
            // For example family Algerian, size 18, cropped 25x26, Text and threshold 0.5 give
            // "Algerian_18_25x26_AD_Text_50.dzk"; any non-Text type is written as "Num" and the
            // percentage is truncated by the int cast.
            var libraryName =
                    $"{fontFamily}_{fontSize}_{fontWidth}x{fontHeight}_AD_{(fonttype == FontTypes.Text ? "Text" : "Num")}_{(int)(threshold * 100)}.dzk";
            
            if (!CreateNewFontLibrary(libraryName, charBitmapsCollection))
            {
                MessageBox.Show("Library name already exists. Library not created.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            return libraryName;
        }

        /// <summary>
        /// Builds a library from a .dzk file whose parameters come from its parsed name; it follows
        /// the same steps as the bitmap overload but takes its images and character count from the
        /// decoded file.
        /// </summary>
        public string ImportLibrary(string fileName, FontFileCodec.ParsedFontFileName parsedFontFileName)
        {
            // The decoded model is used here only for its character count; the images are decoded
            // separately by ExtractBitmapsFromFontLibraryFile.
            var fontCharacterSetModel = new FontFileCodec().DecodeFontFile(fileName, parsedFontFileName.FontWidth, parsedFontFileName.FontHeight);
            var originalBitmaps = ExtractBitmapsFromFontLibraryFile(fileName, parsedFontFileName);
            var fontFamily = parsedFontFileName.FontFamily;
            var fontType = parsedFontFileName.FontType;
            var fontSize = parsedFontFileName.FontSize;
            var threshold = parsedFontFileName.Threshold;
            var startCharIndex = 0;
            // The end index is the last decoded character, e.g. 96 characters give the range 0 to
            // 95.
            var endCharIndex = fontCharacterSetModel.Characters.Count - 1;
            var charBitmapsCollection = FontGenerator.GetCharBitmaps(
                originalBitmaps
                    ,
                fontFamily
                    ,
                fontType
                    ,
                fontSize
                    ,
                Convert.ToDouble(threshold)
                    ,
                startCharIndex
                    ,
                endCharIndex
                    ,
                true);

            charBitmapsCollection = FontGenerator.GetCroppedCharBitmaps(charBitmapsCollection);
            var fontWidth = charBitmapsCollection.MinimumRectangle.Width;
            var fontHeight = charBitmapsCollection.MinimumRectangle.Height;
            // Built the same way as in the bitmap overload, so a reimported library is named by
            // its cropped size, not by the size in the file name.
            var libraryName = $"{fontFamily}_{fontSize}_{fontWidth}x{fontHeight}_AD_{(fontType == FontTypes.Text ? "Text" : "Num")}_{(int)(threshold * 100)}.dzk";

            if (!CreateNewFontLibrary(libraryName, charBitmapsCollection))
            {
                MessageBox.Show("Library name already exists. Library not created.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            return libraryName;
        }

        /// <summary>
        /// Turns each decoded character into a black and white bitmap of the character's own width
        /// and height, in the decoder's character order.
        /// </summary>
        private List<Bitmap> ExtractBitmapsFromFontLibraryFile(string fileName, FontFileCodec.ParsedFontFileName parsedFontFileName)
        {
            var fontCharacterSetModel = new FontFileCodec().DecodeFontFile(fileName, parsedFontFileName.FontWidth, parsedFontFileName.FontHeight);

            var bitmaps = new List<Bitmap>();
            foreach (var fontCharacterSetModelCharacter in fontCharacterSetModel.Characters)
            {
                var blankImage = new Bitmap(fontCharacterSetModelCharacter.Width, fontCharacterSetModelCharacter.Height);
                var y = 0;
                foreach (var fontCharacterSetModelCharacterRow in fontCharacterSetModelCharacter.Rows)
                {
                    // Each row becomes one image line; y advances once per row, so row n of the
                    // character is drawn at y equal to n.
                    var pixelArray = fontCharacterSetModelCharacterRow.ToPixelArray();

                    for (var x = 0; x < fontCharacterSetModelCharacter.Width; x++)
                    {
                        // Any positive pixel value is drawn white and zero or below black.
                        blankImage.SetPixel(x, y, pixelArray[x] > 0 ? Color.White : Color.Black);
                    }
                    y++;
                }
                bitmaps.Add(blankImage);
            }
            return bitmaps;
        }

        /// <summary>
        /// Writes every character bitmap to a CUSTOM-&lt;LibraryName&gt; subfolder of the chosen
        /// folder, named by character index.
        /// </summary>
        public void ExportFontLibraryAsBitmap(FontLibrary fontLibrary, string destinationFolderPath)
        {
            var imageIndex = 0;
            var destinationSubFolderPath = Path.Combine(destinationFolderPath, $"CUSTOM-{fontLibrary.LibraryName}");
            // An existing subfolder is emptied first, so images left from an earlier export with
            // more characters are removed.
            if (!Directory.Exists(destinationSubFolderPath))
            {
                try
                {
                    // A creation failure is caught here; the saves below are still attempted and
                    // any that throw are skipped.
                    Directory.CreateDirectory(destinationSubFolderPath);
                }
                catch (Exception)
                {

                }
            }
            else
            {
                foreach (var filePath in Directory.GetFiles(destinationSubFolderPath))
                {
                    try
                    {
                        File.Delete(filePath);
                    }
                    catch (Exception e)
                    {
                        // Files that cannot be deleted are left in place and the rest are still
                        // removed.
                        continue;
                    }
                }
            }
            foreach (var bitmap in fontLibrary.CharBitmapsCollection.CharBitmaps)
            {
                // The index advances even when a save fails, so each file name always equals the
                // character's position in the collection.
                var filePath = Path.Combine(destinationSubFolderPath, $"{imageIndex++}.bmp");
                try
                {
                    bitmap.Save(filePath);
                }
                catch (Exception)
                {
                    continue;
                }

            }
        }

        /// <summary>
        /// Remove a font library
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemoveLibrary_Click(object sender, EventArgs e)
        {
            // When the removal leaves no selected node, the preview panel and labels are reset to
            // their empty captions.
            RemoveCheckedIconLibraries();
            if (treeView.SelectedNode == null)
            {
                flowPreview.Controls.Clear();
                labelFontName.Text = "Font Name: ";
                labelCharacterSize.Text = "Character Size: ";
                labelThreshold.Text = "Threshold Level :";
                labelOriginalFontSize.Text = "Original Font Size: ";
                labelFontType.Text = "Font Type:";
            }
        }
        private void btnRenameLibrary_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Remove a font library, is associated with the tree node responds to right click command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void removeCheckedLibrariesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same behaviour as the Remove button: remove after confirmation, then reset the
            // preview when nothing is selected.
            RemoveCheckedIconLibraries();
            if (treeView.SelectedNode == null)
            {
                flowPreview.Controls.Clear();
                labelFontName.Text = "Font Name: ";
                labelCharacterSize.Text = "Character Size: ";
                labelThreshold.Text = "Threshold Level :";
                labelOriginalFontSize.Text = "Original Font Size: ";
                labelFontType.Text = "Font Type:";
            }
        }

        /// <summary>
        /// Hot key commands
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Only the Delete shortcut is handled; it removes after confirmation but does not
            // reset the preview.
            switch (KeyboardShortcutParser.GetShortcut(e))
            {
                case KeyboardShortcutParser.Shortcuts.Delete:
                    RemoveCheckedIconLibraries();
                    break;
            }
        }

        /// <summary>
        /// The tree view tree node has been changed, update the font preview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Stores the node for RemoveCheckedIconLibraries and shows its library in the preview.
            ActiveNode = e.Node;
            if (ActiveNode == null)
                return;
            UpdateListView(ActiveNode.Text); 
        }

      
        private void btnExportAsBitmap_Click(object sender, EventArgs e)
        {
            // Only the first selected root node is exported.
            var checkedNodes = treeView.Nodes.Cast<TreeNode>().Where(x => x.IsSelected).ToList();
            if (checkedNodes.Count == 0)
                return;
            var library = _projectFontResourcesManager.GetFontLibrary(checkedNodes[0].Text);
            var folderDialog = new BetterFolderBrowserDialog() { AllowMultiselect = false };
            // This folder browser returns a bool instead of a DialogResult; FileName then holds
            // the chosen folder.
            if (!folderDialog.ShowDialog())
                return;
            ExportFontLibraryAsBitmap(library, folderDialog.FileName);

            // Shown after ExportFontLibraryAsBitmap returns, whether or not every image was
            // written.
            MessageBox.Show("Font exported as Bitmap images!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btnImportFromBitmaps_Click(object sender, EventArgs e)
        {
            var folderDialog = new BetterFolderBrowserDialog() { AllowMultiselect = false };
            if (!folderDialog.ShowDialog())
                return;

            // Every file in the chosen folder is passed on, and the folder's own name is parsed
            // for the font parameters.
            var folderInfo = new DirectoryInfo(folderDialog.FileName);
            var bitmapInfos = folderInfo.GetFiles().ToList();
            // Any exception from parsing, loading the bitmaps or generating the font is shown as a
            // failure message instead of leaving the handler.
            try
            {
                var parsedFontFileName = FontFileCodec.ParseFontFileName(folderInfo.Name);
                ImportLibrary(bitmapInfos, parsedFontFileName);

                if (ProjectSaveNeeded != null)
                {
                    ProjectSaveNeeded(this, new EventArgs());
                }

                MessageBox.Show("Font imported from Bitmap images!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception exception)
            {
                MessageBox.Show($"Font library import failed. Details:\n\n{exception.Message}", "Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            
        } 
        #endregion

        public ProjectFontResourcesViewer(ProjectFontResourcesManager projectFontResourcesManager, params DialogControls[] dialogButtonsToShow)
        {
            // Controls must exist before the tree is filled, and the manager must be assigned
            // before UpdateTreeView reads it.
            InitializeComponent();
            _imageList.ImageSize = ImageSize;
            _imageList.ColorDepth = ColorDepth.Depth16Bit;
            _projectFontResourcesManager = projectFontResourcesManager;
            UpdateTreeView();
            StartPosition = FormStartPosition.CenterScreen;
            

            // dialogButtonsToShow picks which base-form dialog buttons appear; import passes only
            // Cancel for its hidden viewer.
            ShowDialogControls(dialogButtonsToShow);
        }
    }
}
