/*
 * Exercises the designer's project resources in a throwaway folder: images are added, overwritten,
 * removed and reloaded from the saved project data; an icon library is reordered, written to an
 * .ICO file and imported into a second project; the icon views are opened after an image file is
 * deleted; and a font library built from a system font is written and decoded back. The
 * constructor runs the program's folder check and creates a project folder structure, and Dispose
 * deletes the whole folder. Private members are reached by reflection, and tests in this assembly
 * run one at a time.
 */
using System.Reflection;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectFontResources;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectIconResources;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.Serialization;
using Dorrador.Lib.Font;
using Dorrador.Lib.HelperClasses.Serialization;
using Ico;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DesignerResources.Tests
{
    public class ResourcesTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each test class instance, and xUnit makes one instance per test, so each
        /// test has its own folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "DesignerResources.Tests", Guid.NewGuid().ToString());
        /// <summary>
        /// The project lives one level below _dir, so the source images in _dir/src stay outside
        /// the project and adding them has to copy them in.
        /// </summary>
        private string _root => Path.Combine(_dir, "project");

        public ResourcesTests()
        {
            // The program's start (after the licence check) writes the default background every
            // new project starts with.
            typeof(Program).GetMethod("VerifyApplicationFolderStructure", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            // The tests later read the Images, Icons and Data folders beneath this root.
            Project.CreateFolderStructure(_root);
        }

        /// <summary>
        /// Recursive delete removes the project, the sources and the second project made by the
        /// icon import test.
        /// </summary>
        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// The default size of 8 keeps pixel (3, 3), which Primary reads, inside the image.
        /// </summary>
        private string SaveBitmap(string path, Color color, int size = 8)
        {
            using (var bitmap = new Bitmap(size, size))
            {
                using (var graphics = Graphics.FromImage(bitmap)) { graphics.Clear(color); }
                bitmap.Save(path);
            }
            return path;
        }

        /// <summary>
        /// CreateDirectory does nothing when the folder already exists, so repeated calls are
        /// harmless. Saving a name that is already in src replaces that source, and the overwrite
        /// test relies on this.
        /// </summary>
        private string Source(string name, Color color)
        {
            Directory.CreateDirectory(Path.Combine(_dir, "src"));
            return SaveBitmap(Path.Combine(_dir, "src", name), color);
        }

        // The .ICO keeps 16-bit colours, so only the strongest primary is compared.
        private static char Primary(Bitmap bitmap)
        {
            var pixel = bitmap.GetPixel(3, 3);
            // The threshold of 127 splits each channel at half. Red (255, 0, 0) gives 'R', lime
            // (0, 255, 0) gives 'G', and any pixel with neither R nor G above 127 gives 'B'.
            return pixel.R > 127 ? 'R' : pixel.G > 127 ? 'G' : 'B';
        }

        /// <summary>
        /// Each call makes a new Project object over the same prepared root.
        /// </summary>
        private Project NewProject() => new Project(Path.Combine(_root, "Project.AdProj"), null, null);

        [Fact]
        public void Images_AddedGetKeysAndFiles_RemovedOneIsGoneAfterSaveAndReopen()
        {
            var project = NewProject();
            var manager = project.ProjectImageResourcesManager;
            manager.AddImages(new[] { Source("a.bmp", Color.Red), Source("b.bmp", Color.Blue) }, null);
            // Keys follow the order of the adds, so a.bmp gets imageKey1 and b.bmp gets imageKey2.
            Assert.Equal(new[] { "a.bmp", "b.bmp" }, new[] { "imageKey1", "imageKey2" }.Select(manager.GetImageNameByKey));
            Assert.True(File.Exists(Path.Combine(_root, "Images", "b.bmp")));

            manager.RemoveImageByKey("imageKey1");
            // The save writes Data/Data.bin, which the reopen below deserialises.
            project.Save();

            // Reopened as the main window loads a project.
            var reopened = ((SerializedProject)new Serializer().DeserializeObject(Path.Combine(_root, "Data", "Data.bin"))).ProjectImageResourcesManager;
            // The deserialised manager is given the root by hand before its image list keys are
            // rebuilt.
            reopened.FolderProjectRoot = _root;
            reopened.InitializeDeserializedImageListKeys();
            Assert.Equal(new[] { "imageKey0", "imageKey2" }, reopened.ImageList.Images.Keys.Cast<string>());
            Assert.Null(reopened.GetImageNameByKey("imageKey1"));
            // NextImageKeyIndex is still 3 after the removal, so the freed number 1 is not handed
            // out again.
            Assert.Equal(3, reopened.NextImageKeyIndex);
        }

        [Fact]
        public void Images_ExistingNameIsOverwrittenOnlyWhenTheUserSaidYes()
        {
            var manager = NewProject().ProjectImageResourcesManager;
            manager.AddImages(new[] { Source("a.bmp", Color.Red) }, null);
            var stored = Path.Combine(_root, "Images", "a.bmp");
            // This replaces the red source with a blue one under the same name, so the stored copy
            // shows which add actually wrote it.
            Source("a.bmp", Color.Blue);

            // The answer given earlier in the batch (with "do this for all"), so no dialog is shown.
            manager.RepeatForAllCurrentFiles = true;
            // RepeatForAllCurrentFiles is set while Overwriting is still false, so this add must
            // leave the red file in place.
            manager.AddImage(Path.Combine(_dir, "src", "a.bmp"), null);
            using (var bitmap = new Bitmap(stored)) { Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(0, 0).ToArgb()); }

            manager.Overwriting = true;
            manager.AddImage(Path.Combine(_dir, "src", "a.bmp"), null);
            using (var bitmap = new Bitmap(stored)) { Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(0, 0).ToArgb()); }
            // The overwrite keeps the existing key, and the count stays at 2, so no second entry
            // is made for a.bmp.
            Assert.Equal("imageKey1", manager.GetImageKeyByName("a.bmp"));
            Assert.Equal(2, manager.ImageNamesDictionary.Count);
        }

        [Fact]
        public void Icons_LibraryGeneratesAnIcoThatImportsBackWithTheSameIndexes()
        {
            var manager = NewProject().ProjectIconResourcesManager;
            Assert.True(manager.CreateLibrary("Arrows"));
            var library = manager.GetIconLibrary("Arrows");
            var colors = new[] { Color.Red, Color.Lime, Color.Blue };
            library.AddImages(colors.Select((c, i) => Tuple.Create(Source(i + ".bmp", c), -1)).ToArray(), null);
            // Moving an icon onto another swaps them; nothing lies below index 0.
            Assert.True(library.KeyIndexes.MoveIndex(0, 1));
            // Traced: red 0, lime 1, blue 2 at the start. Moving 0 up onto 1 swaps red and lime.
            // Moving 2 up to the empty 3 moves blue alone. The result is lime 0, red 1, blue 3.
            Assert.True(library.KeyIndexes.MoveIndex(2, 1));
            Assert.False(library.KeyIndexes.MoveIndex(0, -1));

            // Single also checks that the project holds exactly one library, the one made above.
            var path = manager.GenerateIcoFiles(false).Single();

            Assert.Equal(Path.Combine(_root, "Icons", "Arrows", "Arrows.ICO"), path);
            var icons = IcoGenerator.OpenFile(path);
            // Index 2 stays empty in the file, so the gaps left by the moves survive the round
            // trip.
            Assert.Equal(new[] { 0, 1, 3 }, icons.Select(x => (int)x.IconIndex));
            Assert.Equal("GRB", string.Concat(icons.Select(x => Primary(x.Bitmap))));

            // Imported into another project, as the viewer's import button does.
            var other = new ProjectIconResourcesManager(Path.Combine(_dir, "other"));
            // The second manager's root is _dir/other, so the imported images land in
            // _dir/other/Icons/Arrows, which is read below.
            new ProjectIconResourcesViewer(other, Dorrador.Lib.Forms.ToolForm.DialogControls.Ok).ImportLibrary(new[] { path });
            var imported = other.GetIconLibrary("Arrows");
            Assert.Equal(new[] { 0, 1, 3 }, imported.KeyIndexes.Values.OrderBy(x => x));
            // The keys are sorted by index, and each image file is loaded and disposed once its
            // primary colour is read.
            Assert.Equal("GRB", string.Concat(imported.ImageNamesDictionary.Keys.OrderBy(imported.GetIndexByKey)
                .Select(key => { using (var b = new Bitmap(Path.Combine(_dir, "other", "Icons", "Arrows", imported.GetImageNameByKey(key)))) { return Primary(b); } })));
        }

        [Fact]
        public void Icons_LibraryWhoseImageFileIsMissing_StillOpensInTheViewerAndTheSelector()
        {
            var manager = NewProject().ProjectIconResourcesManager;
            Assert.True(manager.CreateLibrary("Arrows"));
            manager.GetIconLibrary("Arrows").AddImages(new[] { Tuple.Create(Source("0.bmp", Color.Red), -1) }, null);
            // Only the stored copy is deleted, so the library still has an entry for the missing
            // file.
            File.Delete(Path.Combine(_root, "Icons", "Arrows", "0.bmp"));

            // The library is picked in the viewer's tree.
            using (var viewer = new ProjectIconResourcesViewer(manager, Dorrador.Lib.Forms.ToolForm.DialogControls.Ok))
            {
                T Field<T>(string name) => (T)typeof(ProjectIconResourcesViewer).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewer);
                var treeView = Field<TreeView>("treeView");
                // Calling the handler directly stands for picking the first tree node, the only
                // library.
                typeof(ProjectIconResourcesViewer).GetMethod("treeView_AfterSelect", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(viewer, new object[] { treeView, new TreeViewEventArgs(treeView.Nodes[0]) });
                // The item is still listed although its file is gone.
                Assert.Single(Field<ListView>("listView").Items.Cast<ListViewItem>());
            }
            using (var selector = new ProjectIconIdSelector(manager, new[] { Dorrador.Lib.Forms.ToolForm.DialogControls.Ok }, "Arrows"))
                Assert.Single(((ListView)typeof(ProjectIconIdSelector).GetField("listView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(selector)).Items.Cast<ListViewItem>());
        }

        [Fact]
        public void Icons_MoveStoppedAtTheFirstIndex_ShowsAndSavesTheStepsMade()
        {
            var manager = NewProject().ProjectIconResourcesManager;
            Assert.True(manager.CreateLibrary("Arrows"));
            manager.GetIconLibrary("Arrows").AddImages(new[] { Tuple.Create(Source("0.bmp", Color.Red), -1), Tuple.Create(Source("1.bmp", Color.Lime), -1) }, null);

            using (var viewer = new ProjectIconResourcesViewer(manager, Dorrador.Lib.Forms.ToolForm.DialogControls.Ok))
            {
                T Field<T>(string name) => (T)typeof(ProjectIconResourcesViewer).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewer);
                void Call(string name, params object[] args) => typeof(ProjectIconResourcesViewer).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(viewer, args);
                var treeView = Field<TreeView>("treeView");
                Call("treeView_AfterSelect", treeView, new TreeViewEventArgs(treeView.Nodes[0]));
                var saves = 0;
                // Counts ProjectSaveNeeded events. The partial move must raise exactly one.
                viewer.ProjectSaveNeeded += (sender, args) => saves++;

                // Icon 1 moved down by two: one step is made, the second finds nothing below index 0.
                viewer.Show();
                var listView = Field<ListView>("listView");
                // Item text begins with the four-digit index, so "0001" selects the lime icon,
                // 1.bmp.
                listView.Items.Cast<ListViewItem>().Single(item => item.Text.StartsWith("0001")).Selected = true;
                // A step of 2 from index 1 aims at -1. The first step reaches 0 and the second has
                // nowhere to go.
                Field<NumericUpDown>("numIncrementSize").Value = 2;
                Call("btnDecrement_Click", null, EventArgs.Empty);

                // 1.bmp now sits first, at index 0, which shows the one step that was made.
                Assert.StartsWith("0000 - 1.bmp", listView.Items[0].Text);
                Assert.Equal(1, saves);
            }
        }

        [Fact]
        public void Fonts_LibraryFromASystemFontGeneratesADzkTheCodecReadsBack()
        {
            var manager = NewProject().ProjectFontResourcesManager;
            CharBitmapsCollection collection;
            using (var window = new NewFontLibraryWindow())
            {
                window.Show();
                // Closed with OK and no user input, so the collection comes from the window's
                // initial settings.
                window.DialogResult = DialogResult.OK;
                window.Close();
                collection = window.CharBitmapsCollection;
            }
            Assert.True(manager.CreateLibrary(collection.FileName, collection));

            var path = manager.GenerateFontFiles().Single();

            // The cell width and height are read from the generated file's name and must match the
            // collection's minimum rectangle.
            var name = FontFileCodec.ParseFontFileName(Path.GetFileName(path));
            Assert.Equal(collection.MinimumRectangle.Size, new Size(name.FontWidth, name.FontHeight));
            var characters = new FontFileCodec().DecodeFontFile(path, name.FontWidth, name.FontHeight).Characters;
            Assert.Equal(256, characters.Count);
            var a = collection.CharBitmaps['A'];
            // The middle row of 'A' is compared as ink or blank. Any red above 0 counts as ink,
            // and only the first a.Width decoded pixels are compared.
            Assert.Equal(Enumerable.Range(0, a.Width).Select(x => a.GetPixel(x, a.Height / 2).R > 0 ? 1 : 0),
                characters['A'].Rows[a.Height / 2].ToPixelArray().Take(a.Width).Select(p => p > 0 ? 1 : 0));
        }
    }
}
