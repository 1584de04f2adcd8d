/*
 * Drives the designer's main window in process, as a user would, through reflection on its private
 * fields and methods. A modal dialog is answered by a callback queued with BeginInvoke before the
 * click that opens it; the dialog's own message loop runs the callback, which fills it in and sets
 * DialogResult to close it. Each test gets a fresh temporary folder and window; Dispose saves and
 * closes any open project, closes the window and deletes the folder. Test parallelization is
 * turned off for the whole assembly because the tests share static state such as the open project,
 * the transfer selection and the last compilation report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.NamedPipes;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.App.UnicView.AD.UnicViewAD.Properties;
using Dorrador.Lib.AdCompiler;
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.AdCompiler.DisplayVariables;
using Dorrador.Lib.HelperClasses;
using NamedPipeWrapper;
using Newtonsoft.Json.Linq;
using Xunit;
using Control = System.Windows.Forms.Control;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Designer.Tests
{
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder per test instance for the projects and images each test creates.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "Designer.Tests", Guid.NewGuid().ToString());
        private readonly MainDockingWindow _window;

        public MainWindowTests()
        {
            Directory.CreateDirectory(_dir);
            // Program.Main, once the licence check has passed: the font the canvas captions take,
            // application folders, then the window.
            Dorrador.Lib.Forms.BaseForm.OverridingFont = GlobalApplicationVariables.DefaultApplicationFont;
            // The private static method is invoked with no target and no arguments; a renamed or
            // removed method would make GetMethod return null and fail the constructor.
            typeof(Program).GetMethod("VerifyApplicationFolderStructure", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            // Program.MainDockingWindowInstance is set to this window, so code that reaches the
            // main window through Program finds the one under test.
            Program.MainDockingWindowInstance = _window = new MainDockingWindow();
            _window.Show();
        }

        public void Dispose()
        {
            // Saving and closing first leaves Close with no open project, so no unsaved-changes
            // question is left without an answer.
            if (_window.ProjectIsOpen)
                SaveAndCloseProject();
            _window.Close();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// A null owner means the field is read from MainDockingWindow with no instance, which only
        /// works for a static field; OpenProject uses this for _project. Static is also among the
        /// flags, so static fields are found with an instance owner too.
        /// </summary>
        private T Field<T>(object owner, string name) =>
            (T)(owner?.GetType() ?? typeof(MainDockingWindow)).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static).GetValue(owner);

        /// <summary>
        /// The arguments must match the private method's parameter list; event handlers take (null,
        /// EventArgs.Empty) as sender and e.
        /// </summary>
        private void Call(string method, params object[] args) =>
            typeof(MainDockingWindow).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_window, args);

        /// <summary>File > New Project: the dialog is filled in and confirmed as a user would.</summary>
        private string NewProject(string name)
        {
            // The callback is queued before the click because PerformClick does not return until
            // the modal dialog is closed; the dialog's message loop then runs it, and setting
            // DialogResult closes the dialog.
            _window.BeginInvoke((Action)(() =>
            {
                var dialog = Application.OpenForms.OfType<NewProjectWindow>().Single();
                Field<TextBox>(dialog, "_textBoxName").Text = name;
                Field<TextBox>(dialog, "_textBoxDirectory").Text = _dir;
                dialog.DialogResult = DialogResult.OK;
            }));
            Field<ToolStripMenuItem>(_window, "menuItemNewProject").PerformClick();
            // Only builds the path the project is expected at, from the name and the storage
            // extension; its existence is not checked here.
            return Path.Combine(_dir, name + PersistenceManager.StorageSpaceFileExtension);
        }

        private void SaveAndCloseProject()
        {
            Field<ToolStripMenuItem>(_window, "menuItemSaveProject").PerformClick();
            Field<ToolStripMenuItem>(_window, "menuItemCloseProject").PerformClick();
        }

        /// <summary>
        /// Finds a project toolbar item by its tooltip; Single throws when none or more than one
        /// matches.
        /// </summary>
        private ToolStripItem Tool(string toolTip) =>
            Field<ToolStrip>(_window, "toolStripProject").Items.Cast<ToolStripItem>().Single(item => item.ToolTipText == toolTip);

        /// <summary>Answers the "Save current Project before closing?" question once it is shown.</summary>
        private void AnswerSaveQuestion(DialogResult answer) =>
            _window.BeginInvoke((Action)(() => Application.OpenForms.Cast<Form>().Single(form => form.Text == "Question").DialogResult = answer));

        private ProjectTreeWindow Tree => Field<ProjectTreeWindow>(_window, "_projectTreeWindow");
        /// <summary>
        /// Reads the static _project field through the null-owner case of Field.
        /// </summary>
        private Project OpenProject => Field<Project>(null, "_project");

        private static string[] TreeTexts(ProjectTreeWindow tree) =>
            tree.GetItems().ListViewItemPropertiesCollection.Select(x => x.ListViewItemProperties.Text).ToArray();

        [Fact]
        public void MainWindow_OpensWithMenus_NewProjectShowsItsScreens_SavedClosedAndReopened()
        {
            var menu = Field<MenuStrip>(_window, "menuStrip1");
            Assert.Contains(menu.Items.Cast<ToolStripItem>(), item => item.Text == "File");
            Assert.True(Field<ToolStripMenuItem>(_window, "menuItemNewProject").Enabled);
            Assert.False(Field<ToolStripMenuItem>(_window, "menuItemSaveProject").Enabled);

            var file = NewProject("Panel");
            Assert.True(_window.ProjectIsOpen);
            Assert.True(Field<ToolStripMenuItem>(_window, "menuItemSaveProject").Enabled);

            // Two screens added with the tree's Add button; screen 1 gets its own background as the
            // tree gives it one picked in the image selector.
            var add = Field<Button>(Tree, "btnAdd");
            // Two clicks add two screens, PicIds 0 and 1, as the assertion below checks.
            add.PerformClick();
            add.PerformClick();
            var image = Path.Combine(_dir, "bg.bmp");
            new System.Drawing.Bitmap(8, 8).Save(image);
            OpenProject.ProjectImageResourcesManager.AddImage(image, _window);
            // Only the item named "picId 1" is left selected, so the background change that
            // follows applies to screen 1 alone.
            Field<ListView>(Tree, "listView").Items.Cast<ListViewItem>().ToList().ForEach(x => x.Selected = x.Name == "picId 1");
            typeof(ProjectTreeWindow).GetMethod("ChangeScreenBackgroundImageDifferent", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Tree, new object[] { new List<ProjectImageResourceSelectorImageKeyGroup> { new ProjectImageResourceSelectorImageKeyGroup(1, "imageKey1") } });
            Assert.Equal(new short[] { 0, 1 }, OpenProject.Screens.Select(x => x.PicId));

            SaveAndCloseProject();
            Assert.False(_window.ProjectIsOpen);

            // Reopens through the private LoadProject with the saved file and null, the same path
            // the other tests use to open a project.
            Call("LoadProject", file, null);
            Assert.True(_window.ProjectIsOpen);
            Assert.Equal(new short[] { 0, 1 }, OpenProject.Screens.Select(x => x.PicId));
            Assert.Equal("bg.bmp", OpenProject.Screens[1].ImageName);
            // Tree items read "PicId" with a four-digit number and the screen's image name; screen
            // 0 kept the default image, and the canvas shows screen 0 after opening.
            Assert.Equal(new[] { "PicId 0000 - DefaultBackgroundImage.dbi", "PicId 0001 - bg.bmp" }, TreeTexts(Tree));
            Assert.Same(OpenProject.Screens[0], Field<CanvasWindow>(_window, "_canvasWindow").Screen);
        }

        /// <summary>The visible controls under parent that lie, wholly or in part, outside their parent.</summary>
        private static List<string> Clipped(Control parent)
        {
            // Recursive: each visible control is checked against its own parent's client
            // rectangle, then its children against it; a hidden control is skipped together with
            // everything inside it.
            var clipped = new List<string>();
            foreach (var control in parent.Controls.Cast<Control>().Where(x => x.Visible))
            {
                if (!parent.ClientRectangle.Contains(control.Bounds))
                    clipped.Add(control.Name);
                clipped.AddRange(Clipped(control));
            }
            return clipped;
        }

        /// <summary>Opens a modal dialog, as its menu item or button does, and cancels it once laid out.</summary>
        private List<string> ClippedInDialog<T>(Action open) where T : Form
        {
            var clipped = new List<string>();
            // The list is filled inside the queued callback while the dialog is up; open blocks
            // until Cancel closes it, so the list is complete when it is returned.
            _window.BeginInvoke((Action)(() =>
            {
                var dialog = Application.OpenForms.OfType<T>().Single();
                clipped.AddRange(Clipped(dialog));
                dialog.DialogResult = DialogResult.Cancel;
            }));
            open();
            return clipped;
        }

        /// <summary>
        /// Layouts Mono can't take from a .resx: the canvas row takes the free height and its tool
        /// strips stand side by side, the tree's column spans its list and its buttons lie inside the
        /// pane, the object grid fills its page, and System Configuration, Colors and Copy Screen
        /// show every control whole.
        /// </summary>
        [Fact]
        public void ProjectWindows_ShowTheirContentWhole()
        {
            NewProject("Panel");
            Field<Button>(Tree, "btnAdd").PerformClick();
            // Lets pending messages, layout among them, run before any size is measured.
            Application.DoEvents();
            var canvas = Field<CanvasWindow>(_window, "_canvasWindow");
            // The scrolling canvas must take more than three quarters of the table's height: with
            // a 400-pixel table it needs more than 300.
            Assert.True(Field<Control>(canvas, "scrollingContainer").Height > Field<TableLayoutPanel>(canvas, "tableLayoutPanel1").Height * 3 / 4);
            var strips = Field<ToolStripContainer>(canvas, "toolStripContainer1").TopToolStripPanel.Controls.Cast<Control>().Where(x => x.Visible).ToList();
            // No two visible tool strips in the top panel may overlap; each strip is only compared
            // against the others.
            Assert.DoesNotContain(strips, x => strips.Any(y => x != y && x.Bounds.IntersectsWith(y.Bounds)));
            var list = Field<ListView>(Tree, "listView");
            Assert.True(list.Columns[0].Width > list.Width / 2);
            var buttons = Field<Control>(Tree, "flowLayoutPanel1");
            Assert.Empty(Clipped(buttons));
            // The buttons panel's right edge must lie inside the tree window's client width, and
            // none of its buttons may stick out of it.
            Assert.True(buttons.Right <= Tree.ClientSize.Width);

            // The object table opens non-modally, so it is measured directly and closed, with no
            // queued callback.
            Call("objectTableToolStripMenuItem_Click", null, EventArgs.Empty);
            var table = Field<Form>(_window, "_lcmElementTableWindow");
            Assert.True(Field<DataGridView>(table, "dataGridView").Height > table.ClientSize.Height / 2);
            table.Close();

            Assert.Empty(ClippedInDialog<SystemConfigurationWindow>(() => Call("systemConfigurationToolStripMenuItem_Click", null, EventArgs.Empty)));
            Assert.Empty(ClippedInDialog<ColorSettingsWindow>(() => Call("colorsToolStripMenuItem_Click", null, EventArgs.Empty)));
            Assert.Empty(ClippedInDialog<ScreenCopyOffsetWindow>(() => Field<Button>(Tree, "btnCopyScreens").PerformClick()));
        }

        [Fact]
        public void CopyingAScreenWithOffsets_ShiftsItsPicIdAndPointers()
        {
            NewProject("Panel");
            Field<Button>(Tree, "btnAdd").PerformClick();
            var source = OpenProject.Screens.Single();
            // Both elements are placed on the one source screen with the same area; the display
            // carries the pointers the offsets must shift, and the touch carries a jump target and
            // an FxId of -1.
            var display = new NumericDisplay { ValuePointer = 0x10, ParameterPointer = 0x20 };
            var touch = new BasicTouch { JumpId = 3, FxId = -1 };
            foreach (var element in new ILcmElement[] { display, touch })
                source.AddCanvasElement(new CanvasElement(0, 0, new Area(10, 10, 50, 40), OpenProject.Resolution, element));

            // The tree's Copy button asks for the offsets; they are typed in and confirmed.
            decimal offeredPpOffset = 0;
            _window.BeginInvoke((Action)(() =>
            {
                var dialog = Application.OpenForms.OfType<ScreenCopyOffsetWindow>().Single();
                // The value the dialog first offers is read before the offsets are typed over it.
                offeredPpOffset = Field<NumericUpDown>(dialog, "ppOffset").Value;
                Field<NumericUpDown>(dialog, "picIdOffset").Value = 5;
                Field<NumericUpDown>(dialog, "vpOffset").Value = 0x100;
                Field<NumericUpDown>(dialog, "ppOffset").Value = 0x200;
                dialog.DialogResult = DialogResult.OK;
            }));
            Field<Button>(Tree, "btnCopyScreens").PerformClick();

            // The offered PP offset starts past the project's last PP.
            Assert.Equal(0x21, offeredPpOffset);
            Assert.Equal(new short[] { 0, 5 }, OpenProject.Screens.Select(x => x.PicId));
            Assert.Equal("PicId 0005 - DefaultBackgroundImage.dbi", TreeTexts(Tree).Last());
            var copies = OpenProject.Screens[1].CanvasElements.Select(x => x.LcmElement).ToArray();
            var copiedDisplay = Assert.IsType<NumericDisplay>(copies[0]);
            var copiedTouch = Assert.IsType<BasicTouch>(copies[1]);
            // Each value shifts by its offset: PicId 0 + 5 = 5, value pointer 0x10 + 0x100 =
            // 0x110, parameter pointer 0x20 + 0x200 = 0x220.
            Assert.Equal(new[] { 5, 0x110, 0x220 }, new[] { copiedDisplay.PicId, copiedDisplay.ValuePointer, copiedDisplay.ParameterPointer });
            // The jump target shifts with the PicId offset, 3 + 5 = 8, while the FxId of -1 stays
            // -1.
            Assert.Equal(new[] { 8, -1 }, new[] { copiedTouch.JumpId, copiedTouch.FxId }.Select(x => (int)x));
            // The originals keep their values, so the copy is made of new element objects rather
            // than shifting the source ones.
            Assert.Equal(new[] { 0x10, 0x20, 3 }, new[] { display.ValuePointer, display.ParameterPointer, touch.JumpId });
        }

        [Fact]
        public void OpeningAProject_SendsItsConfigurationToConnectedTerminals()
        {
            var file = NewProject("Panel");
            SaveAndCloseProject();
            // A terminal started from the toolbar: its pipe joins the window's list, and it connects.
            var processId = Guid.NewGuid().ToString("N");
            // The client below connects by name, so the factory's pipe name has to be
            // "UnicViewAdNamedPipe_Terminal-" followed by the process id.
            var pipe = NamedPipeServerFactory.CreateNamedPipeServerForTerminalProcessProjectUpdateNotification(processId);
            var connected = new ManualResetEventSlim();
            pipe.ClientConnected += (sender, args) => connected.Set();
            pipe.Start();
            Field<List<INamedPipeServer<JObject>>>(_window, "_pipes").Add(pipe);
            var client = new NamedPipeClient<string>("UnicViewAdNamedPipe_Terminal-" + processId);
            string message = null;
            var received = new ManualResetEventSlim();
            client.ServerMessage += (connection, pushed) => { message = pushed; received.Set(); };
            client.Start();
            // The connection is awaited before the project is loaded, since a message pushed while
            // no client is connected reaches no one.
            Assert.True(connected.Wait(TimeSpan.FromSeconds(10)));

            Call("LoadProject", file, null);

            // The wait result is kept and both pipe ends are stopped before asserting, so a failed
            // assertion does not leave them running.
            var arrived = received.Wait(TimeSpan.FromSeconds(10));
            client.Stop();
            pipe.Stop();
            Assert.True(arrived);
            // The pushed message is JSON whose "directory" is the output folder under the
            // project's root.
            Assert.Equal(Path.Combine(OpenProject.FolderProjectRoot, GlobalApplicationVariables.FolderOutput), (string)JObject.Parse(message)["directory"]);
        }

        [Fact]
        public void OutputTransferOptions_ShowTheSelectionOfTheProjectCreatedOrOpened()
        {
            var options = ((ToolStripMenuItem)Tool("Output Transfer Options")).DropDownItems.OfType<ToolStripMenuItem>().ToArray();
            var pictures = options.Single(x => x.Text == "Pictures");
            var file = NewProject("A");
            // A new project starts with every transfer option checked; clicking Pictures clears
            // the shared static selection as well as the menu check.
            Assert.All(options, x => Assert.True(x.Checked));
            pictures.PerformClick();
            Assert.False(OutputFilesTransferSelection.Pictures);
            SaveAndCloseProject();

            NewProject("B");
            // Project B starts with Pictures checked again, and reopening A restores its own
            // selection, Pictures off and the rest on, so the selection is kept with each project.
            Assert.True(pictures.Checked);
            SaveAndCloseProject();
            Call("LoadProject", file, null);
            Assert.Equal(options.Select(x => x != pictures), options.Select(x => x.Checked));
        }

        [Fact]
        public void ObjectTable_ReopenedOnItsRamMapTab_ShowsTheMapOfTheLastCompile()
        {
            NewProject("Panel");
            // The report is a static field, so it is cleared here to keep a compile from an
            // earlier test out of this one.
            LcmElementTableWindow.CompilationReportDisplayVariables14 = null; // nothing compiled yet
            Tool("Object Table").PerformClick();
            var table = Field<LcmElementTableWindow>(_window, "_lcmElementTableWindow");
            var tabs = Field<TabControl>(table, "tabControl1");
            // The RAM map tab is left selected when the table is closed, so it is the tab shown
            // when the table reopens.
            tabs.SelectedTab = tabs.TabPages["ramPage"];
            Field<Button>(table, "btnClose").PerformClick();

            Tool("Compile Display Variables").PerformClick();
            Tool("Object Table").PerformClick();
            // The grid is read from the window captured before closing, so the table window is
            // expected to be reused rather than rebuilt, and to show the map of the compile just
            // run.
            Assert.NotEqual(0, Field<DataGridView>(table, "dataGridViewRamMap").RowCount);
        }

        [Fact]
        public void Exit_WithUnsavedChanges_AsksToSave_CancelKeepsTheWindowOpen()
        {
            NewProject("Panel");
            Field<Button>(Tree, "btnAdd").PerformClick();
            var exit = Field<ToolStripMenuItem>(_window, "menuItemExit");

            // The answer is queued before each Exit click, as the question only appears during it;
            // Cancel leaves the window visible with the project open, while Yes saves, disposes
            // the window and closes the project in the persistence manager.
            AnswerSaveQuestion(DialogResult.Cancel);
            exit.PerformClick();
            Assert.True(_window.Visible && _window.ProjectIsOpen);

            AnswerSaveQuestion(DialogResult.Yes);
            exit.PerformClick();
            Assert.True(_window.IsDisposed);
            Assert.False(Field<PersistenceManager>(_window, "_persistenceManager").IsProjectOpen);
        }
    }
}
