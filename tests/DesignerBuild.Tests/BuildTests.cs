/*
 * Builds small projects in temporary folders through the same calls the designer's jobs use, then
 * checks what those calls produce. The calls run in a fixed order: NewProject gives a project
 * joined to a project tree, AddScreenWithElements puts one screen with a red background and four
 * elements under PicId, and CompileAll runs the compile steps and the merge into the Output
 * folder. The tests check output files and their names, image rotation, resource ids and the
 * allocation table, importing a build into a new project, copying to a drive, error rows in the
 * output window, and the per-series transfer selection.
 */
using System.Reflection;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD;
using Dorrador.App.UnicView.AD.UnicViewAD.BuildAndSend;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectImport;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.AdCompiler;
using Dorrador.Lib.AdCompiler.Compiler;
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.AdCompiler.DisplayVariables;
using Dorrador.Lib.Font;
using Dorrador.Lib.HelperClasses;
using Xunit;
using Screen = Dorrador.App.UnicView.AD.UnicViewAD.Screen;

namespace DesignerBuild.Tests
{
    public class BuildTests
    {
        /// <summary>
        /// The one screen id used throughout; output image names and allocation reports are
        /// expected to carry it.
        /// </summary>
        private const short PicId = 3;

        /// <summary>
        /// A project folder as the new-project job leaves it, with one screen on a background
        /// image, added through the project tree as the main window joins them.
        /// </summary>
        private static (Project project, ProjectTreeWindow tree) NewProject(string family)
        {
            // The program's start (after the licence check) writes the default resources.
            typeof(Program).GetMethod("VerifyApplicationFolderStructure", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

            // A GUID in the folder name gives every call its own project root, so the two projects
            // in the import test never share files.
            var root = Path.Combine(Path.GetTempPath(), "DesignerBuild" + Guid.NewGuid().ToString("N"));
            Project.CreateFolderStructure(root);
            var project = new Project(Path.Combine(root, "Project.AdProj"), null, null, new DisplayInformation(family, "C", new Size(320, 240)));
            var tree = new ProjectTreeWindow(project.ProjectImageResourcesManager);
            // Each id the tree reports becomes a Screen in the project, so the project's screen
            // list is filled through this handler and project.Screens.Single() later finds it.
            tree.ScreensAdded += (s, e) => e.AddedPicIds.ToList().ForEach(id => project.AddScreen(null, new Screen(project.UniqueIdMngr) { PicId = id }));
            return (project, tree);
        }

        private static void SaveImage(string path, Color color)
        {
            // A solid-colour PNG the size of the 320 by 240 display set in NewProject.
            using (var bitmap = new Bitmap(320, 240))
            {
                using (var g = Graphics.FromImage(bitmap)) g.Clear(color);
                bitmap.Save(path, ImageFormat.Png);
            }
        }

        private static void AddScreenWithElements(Project project, ProjectTreeWindow tree, bool overlappingTouches = false)
        {
            // Six random hex characters keep background file names apart within the shared temp
            // folder.
            var image = Path.Combine(Path.GetTempPath(), "background" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".png");
            SaveImage(image, Color.Red);
            // The image must be in the project's resources before its key can be looked up by file
            // name for the tree, and the background is then set by that same file name.
            project.ProjectImageResourcesManager.AddImage(image, null);
            tree.AddScreen(PicId, project.ProjectImageResourcesManager.GetImageKeyByName(Path.GetFileName(image)));
            project.ChangeScreenBackgroundImage(PicId, Path.GetFileName(image));

            var screen = project.Screens.Single();
            ILcmElement[] elements =
            {
                new BasicTouch(), new BasicTouch(), new NumericDisplay(), new TextDisplay { LibId = 0 }
            };
            // Areas pair with elements by index: two touches, a numeric display and a text
            // display. With overlappingTouches the second touch area moves from 100,0 onto the
            // first, starting at 20,20.
            var areas = new[]
            {
                new Area(0, 0, 49, 49), overlappingTouches ? new Area(20, 20, 79, 79) : new Area(100, 0, 149, 49),
                new Area(0, 100, 79, 119), new Area(100, 100, 199, 119)
            };
            // Each element gets a freshly registered unique id and is placed on screen PicId at
            // the project's resolution.
            for (var i = 0; i < elements.Length; i++)
                screen.AddCanvasElement(new CanvasElement(project.UniqueIdMngr.GetAndRegisterId(), PicId, areas[i], project.Resolution, elements[i]));
        }

        /// <summary>The compile-all job: the steps CompileFiles runs, then the merged file.</summary>
        private static string CompileAll(Project project, OutputWindow outputWindow = null)
        {
            // A caller passes its own OutputWindow only to read the reported rows afterwards.
            outputWindow = outputWindow ?? new OutputWindow();
            // Each compile result goes to the output window, so errors show as rows there rather
            // than as exceptions.
            outputWindow.ShowCompilationResultsSystemConfiguration(ProjectBuilder.CompileSystemConfiguration(project));
            outputWindow.ShowCompilationResultsControls13(ProjectBuilder.CompileControls13(project));
            outputWindow.ShowCompilationResultsDisplayVariables14(ProjectBuilder.CompileDisplayVariables14(project, false, project.ModbusSettings));
            ProjectBuilder.CompileResources(project, false, false);
            var output = Path.Combine(project.FolderProjectRoot, "Output");
            // Joins the three config files into UnicViewAD.bin in the Output folder that is
            // returned.
            FileGenerator.MergeFiles(output, "13Touch_Control_Config.bin", "14Variable_Config.bin", "22_Config.bin", "UnicViewAD.bin");
            return output;
        }

        [Fact]
        public void FamilyDProjectBuildsIntoOutputWithImageUnderItsId()
        {
            var (project, tree) = NewProject("D");
            AddScreenWithElements(project, tree);

            var output = CompileAll(project);

            Assert.True(File.Exists(Path.Combine(output, "CONFIG.txt")));
            Assert.True(new FileInfo(Path.Combine(output, "13Touch_Control_Config.bin")).Length > 0);
            Assert.True(new FileInfo(Path.Combine(output, "14Variable_Config.bin")).Length > 0);
            // Only the background is an image resource, and it takes the screen's id rather than a
            // separate one.
            var image = project.ResourceAllocationReports.OfType<ImageResourceAllocationReport>().Single();
            Assert.Equal(PicId, image.Id);
            Assert.True(File.Exists(Path.ChangeExtension(image.GetOutputFilePath(output), ".bmp")));
            // The text display was given LibId 0, and the build is expected to report a font under
            // id 0.
            Assert.Contains(project.ResourceAllocationReports, x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Font && x.Id == 0);

            var table = new ResourceAllocationTableWindow(project.FolderProjectRoot) { ResourceAllocationReports = project.ResourceAllocationReports.ToArray() };
            // Rows come out in id order, font 0 then image 3. Column 4 holds the path relative to
            // the project output, under Images.
            table.Populate();
            var rows = table.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().ToList();
            Assert.Equal(new object[] { (short)0, PicId }, rows.Select(x => x.Cells[0].Value));
            Assert.Equal(Path.Combine("Images", image.FileName), rows[1].Cells[4].Value);
        }

        [Theory]
        [InlineData(SystemConfiguration.Rotations.Clockwise90, true)]
        [InlineData(SystemConfiguration.Rotations.Clockwise270, false)]
        public void FamilyDImageIsTurnedBackByTheDisplaysMounting(SystemConfiguration.Rotations rotation, bool topGoesLeft)
        {
            var (project, tree) = NewProject("D");
            var image = Path.Combine(Path.GetTempPath(), "halves" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".png");
            // The top half of the source is red and the bottom half is blue.
            using (var bitmap = new Bitmap(320, 240))
            {
                using (var g = Graphics.FromImage(bitmap)) { g.Clear(Color.Blue); g.FillRectangle(Brushes.Red, 0, 0, 320, 120); }
                bitmap.Save(image, ImageFormat.Png);
            }
            project.ProjectImageResourcesManager.AddImage(image, null);
            tree.AddScreen(PicId, project.ProjectImageResourcesManager.GetImageKeyByName(Path.GetFileName(image)));
            project.ChangeScreenBackgroundImage(PicId, Path.GetFileName(image));
            // The rotation is set before CompileResources, which writes the turned bitmap.
            project.SystemConfiguration.Rotation = rotation;

            ProjectBuilder.CompileResources(project, false, false);

            var report = project.ResourceAllocationReports.OfType<ImageResourceAllocationReport>().Single();
            // A pixel near the left edge must be red exactly when the mounting is expected to move
            // the top of the image to the left.
            using (var turned = new Bitmap(Path.ChangeExtension(report.GetOutputFilePath(Path.Combine(project.FolderProjectRoot, "Output")), ".bmp")))
                Assert.Equal(topGoesLeft, turned.GetPixel(10, 160).R > 128);
        }

        [Theory]
        [InlineData("D")]
        [InlineData("V")]
        public void BuildImportsBackIntoNewProject(string family)
        {
            // Returns the single element of type T on the first screen of the given project.
            T Element<T>(Project owner) => owner.Screens[0].CanvasElements.Select(x => x.LcmElement).OfType<T>().Single();
            var (project, tree) = NewProject(family);
            AddScreenWithElements(project, tree);
            // Two icon libraries (ids 24 and 25), one icon each; a dynamic icon shows the second.
            foreach (var (name, color) in new[] { ("Arrows", Color.Red), ("Signs", Color.Lime) })
            {
                var icon = Path.Combine(project.FolderProjectRoot, name + ".png");
                SaveImage(icon, color);
                project.ProjectIconResourcesManager.CreateLibrary(name);
                project.ProjectIconResourcesManager.GetIconLibrary(name).AddImages(new[] { Tuple.Create(icon, -1) }, null);
            }
            // LibId 25 points the dynamic icon at the second, lime, library.
            project.Screens[0].AddCanvasElement(new CanvasElement(project.UniqueIdMngr.GetAndRegisterId(), PicId, new Area(200, 0, 231, 31),
                project.Resolution, new DynamicIcon { LibId = 25 }));
            // Two font libraries (ids 26 and 27); the text display uses the second, so only that
            // one is imported, where it takes the id after the icons.
            foreach (var name in new[] { "DejaVu Sans Mono", "DejaVu Sans" })
            {
                var font = FontGenerator.GetCroppedCharBitmaps(FontGenerator.GetCharBitmaps(null, name, FontTypes.Text, 12, 0.5, 0, 127, false));
                project.ProjectFontResourcesManager.CreateLibrary(font.FileName, font);
            }
            var text = Element<TextDisplay>(project);
            // 27 is the second font library, which keeps the first font from being imported.
            text.LibId = 27;
            text.FontHorizontalSize = 10;
            text.FontVerticalSize = 16;
            var output = CompileAll(project);
            // With PicId 3, a V build writes 3.jpg and a D build writes 3_ plus the background
            // name with a .bmp extension.
            Assert.True(File.Exists(Path.Combine(output, PicId + (family == "V" ? ".jpg" : "_" + Path.ChangeExtension(project.Screens[0].ImageName, ".bmp")))));

            // The target project is built the same way, so imported screens reach it through its
            // own tree's ScreensAdded handler.
            var (imported, importedTree) = NewProject(family);
            ICompiledProjectImporter importer = family == "V" ? (ICompiledProjectImporter)new CompiledProjectImporterV() : new CompiledProjectImporterD();
            importer.OnScreenBackgroundImageChanged += (s, e) => imported.ChangeScreenBackgroundImage(e.PicId, e.BackgroundImageFileName);
            // The callback adds each imported screen id with its image key to the new tree, and
            // the last delegate compiles the imported project's resources so its allocation
            // reports can be read below.
            importer.Process(output, null, imported, (picId, imageKey) => importedTree.AddScreen(picId, imageKey, false),
                () => ProjectBuilder.CompileResources(imported, false, false));

            Assert.Equal(new[] { PicId }, imported.Screens.Select(x => x.PicId));
            // A numeric display keeps only its place; its size comes from the font and digits.
            string Describe(CanvasElement x) => x.LcmElement.GetType().Name + x.LcmElement.Area.ToRectangle().Location;
            // Type name plus top-left corner, sorted, so the comparison ignores element order and
            // size.
            Assert.Equal(project.Screens[0].CanvasElements.Select(Describe).OrderBy(x => x),
                imported.Screens[0].CanvasElements.Select(Describe).OrderBy(x => x));
            var importedText = Element<TextDisplay>(imported);
            Assert.Equal((10, 16), (importedText.FontHorizontalSize, importedText.FontVerticalSize));
            // A V output names its fonts by id alone, so only a D import brings the font back.
            if (family == "D")
                Assert.Equal(imported.ResourceAllocationReports.OfType<FontResourceAllocationReport>().Single(x => x.Id != 0).Id, (short)importedText.LibId);
            // The dynamic icon moves to the id of the library imported from the second one.
            var iconLibId = Element<DynamicIcon>(imported).LibId;
            // The icon report with the dynamic icon's new id names the library file; its name
            // without extension is the imported library name.
            var library = imported.ProjectIconResourcesManager.GetIconLibrary(Path.GetFileNameWithoutExtension(
                imported.ResourceAllocationReports.OfType<IconResourceAllocationReport>().Single(x => x.Id == iconLibId).FileName));
            Color pixel;
            using (var bitmap = new Bitmap(Path.Combine(imported.FolderProjectRoot, "Icons", library.LibraryName, library.ImageNamesDictionary.Values.Single())))
                pixel = bitmap.GetPixel(0, 0);
            // Red and blue at zero show that the icon came from the lime library rather than the
            // red one.
            Assert.Equal((0, 0), (pixel.R, pixel.B)); // green, stored in 16 bits
        }

        [Fact]
        public void CopyToDrivePutsSelectedFilesInFamilyFolder()
        {
            var (project, tree) = NewProject("D");
            AddScreenWithElements(project, tree);
            var output = CompileAll(project);
            var drive = Path.Combine(project.FolderProjectRoot, "drive");
            // OutputFilesTransferSelection is static, so defaults are loaded before only the 14
            // file is turned off.
            OutputFilesTransferSelection.LoadDefaultSettings();
            OutputFilesTransferSelection.FileDisplayVariables14 = false;

            // Family D output lands in the XRD_TFT folder under the drive path.
            ProjectSender.CopyFiles(drive, output, project, tree, "D", false);

            var copied = Directory.GetFiles(Path.Combine(drive, "XRD_TFT")).Select(Path.GetFileName).ToList();
            Assert.Contains("CONFIG.txt", copied);
            Assert.Contains("13Touch_Control_Config.bin", copied);
            Assert.DoesNotContain("14Variable_Config.bin", copied);
            // The background is copied under the same name it has in Output.
            Assert.Contains(PicId + "_" + Path.ChangeExtension(project.Screens[0].ImageName, ".bmp"), copied);
        }

        [Fact]
        public void OverlappingTouchAreasBuildWithTheErrorInTheOutputWindow()
        {
            var (project, tree) = NewProject("D");
            AddScreenWithElements(project, tree, overlappingTouches: true);
            var outputWindow = new OutputWindow();

            var output = CompileAll(project, outputWindow);

            // The overlapping touch areas stop the 13 file from being written, while the variables
            // file is still built.
            Assert.False(File.Exists(Path.Combine(output, "13Touch_Control_Config.bin")));
            Assert.True(File.Exists(Path.Combine(output, "14Variable_Config.bin")));
            var rows = outputWindow.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().ToList();
            // The error is expected as a row with code 13102 in the Controls category; column 2 is
            // not checked.
            Assert.Contains(rows, x => x.SubItems[0].Text == "Error" && x.SubItems[1].Text == "13102" && x.SubItems[3].Text == "Controls");
        }

        [Fact]
        public void TransferSelectionIsKeptPerSeries()
        {
            var kept = new OutputFilesTransferSelectionSerializationObject();
            OutputFilesTransferSelection.LoadDefaultSettings();
            OutputFilesTransferSelection.Pictures = false;
            // Pictures is saved as false under series D only.
            OutputFilesTransferSelection.SaveSettings(kept, "D");

            // Reading series V from the same object gives V's own values, so Pictures is true
            // there and FileOs23 is false.
            OutputFilesTransferSelection.LoadSettings(kept, "V");
            Assert.True(OutputFilesTransferSelection.Pictures);
            Assert.False(OutputFilesTransferSelection.FileOs23);
            OutputFilesTransferSelection.LoadSettings(kept, "D");
            Assert.False(OutputFilesTransferSelection.Pictures);
        }

        [Fact]
        public void LibrariesTakeOneIdPerStarted256KiBFromTheirStart()
        {
            var folder = Path.Combine(Path.GetTempPath(), "DesignerBuildIds" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string Make(string name, int length)
            {
                var path = Path.Combine(folder, name);
                // The files are zero-filled; only their names and lengths vary.
                File.WriteAllBytes(path, new byte[length]);
                return path;
            }

            // Starting at 24, the 600000-byte icon library spans three started 256 KiB blocks
            // (262144 bytes each), so it takes ids 24 to 26 and the next font file gets 27. The
            // .hzk file is expected to get id 0.
            var reports = ResourceIdAllocator.AllocateIconLibrariesAndFonts(new[] { Make("a.ICO", 600000), Make("b.dzk", 10), Make("c.hzk", 10) }, 24);

            Assert.Equal(new short[] { 24, 27, 0 }, reports.Select(x => x.Id));
            Assert.Equal(3, ((IconResourceAllocationReport)reports[0]).Length);
            // A file with an extension the allocator does not accept throws ArgumentException.
            Assert.Throws<ArgumentException>(() => ResourceIdAllocator.AllocateIconLibrariesAndFonts(new[] { Make("d.png", 1) }));
        }
    }
}
