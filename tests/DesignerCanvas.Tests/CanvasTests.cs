/*
 * Drives the screen designer through its real entry points: each test gets a fresh temporary
 * project with screens 0 and 1, a canvas, and a property window whose change requests are sent
 * back into the canvas's command methods, so those edits can be undone. Mouse input is replayed by
 * calling the canvas's private mouse handlers through reflection with made-up event arguments.
 * Elements are placed by clicking a toolbar button and then dragging out their area. Select keeps
 * the project's selected screen, the canvas's Screen and its selected-element list in step, and
 * the project also calls it back when it selects a screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD;
using Dorrador.App.UnicView.AD.UnicViewAD.Menu;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.AdCompiler.DisplayVariables;
using Dorrador.Lib.ControlLibrary1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DesignerCanvas.Tests
{
    /// <summary>
    /// A project created and opened through PersistenceManager, with a canvas and property window
    /// joined as the main window joins them, and screens 0 and 1.
    /// </summary>
    public sealed class CanvasTests : IDisposable
    {
        /// <summary>
        /// Owns the temporary project file; Dispose closes it only after the canvas has been
        /// disposed.
        /// </summary>
        private readonly PersistenceManager _persistence = new PersistenceManager();
        private readonly Project _project;
        private readonly CanvasWindow _canvas;

        public CanvasTests()
        {
            // The program's start (after the licence check) writes the default background every screen starts with.
            typeof(Program).GetMethod("VerifyApplicationFolderStructure", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            // Each test gets a fresh file name in the temp folder, with the extension
            // PersistenceManager expects, so no two tests open the same project.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + PersistenceManager.StorageSpaceFileExtension);
            _persistence.CreateProject(file, workspace => Project.CreateFolderStructure(workspace), false);
            // The project has to be created and loaded before the Project below is built, because
            // its constructor reads the loaded workspace's project file path.
            _persistence.LoadProject(file);
            // The selection callback sends the project's screen changes through Select, so the
            // canvas follows whichever screen the project picks; the display is 800 by 480.
            _project = new Project(_persistence.CurrentWorkspaceProjectDataProjectFile, (sender, args) => Select(args.SelectedPicId), null,
                new DisplayInformation("D", "C", new Size(800, 480)));
            var propertyWindow = new PropertyWindow();
            _canvas = new CanvasWindow(_project) { PropertyWindow = propertyWindow };
            // Property grid edits arrive here as requests, not as direct writes, and
            // TaskChangeProperty applies them as commands the canvas can undo; the
            // selected-element list is rebuilt afterwards.
            propertyWindow.PropertyChangeRequested += (sender, args) =>
            {
                _canvas.TaskChangeProperty(_canvas, args.PropertyName, args.NewValue);
                _canvas.UpdateSelectedLcmElementsList();
            };
            // Both screens must exist before the first Select, because Select looks its screen up
            // with Single and throws when the PicId is absent.
            _project.AddScreen(_canvas, 0);
            _project.AddScreen(_canvas, 1);
            Select(0);
        }

        public void Dispose()
        {
            // The canvas goes first, while the project it was built on is still open.
            _canvas.Dispose();
            _persistence.CloseProject();
        }

        /// <summary>
        /// Selects the screen in the project, points the canvas at the one screen with that PicId
        /// (Single throws on none or several) and rebuilds the canvas's selected-element list for
        /// it.
        /// </summary>
        private void Select(short picId)
        {
            _project.SelectScreen(_canvas, picId);
            _canvas.Screen = _project.Screens.Single(x => x.PicId == picId);
            _canvas.UpdateSelectedLcmElementsList();
        }

        /// <summary>
        /// Reads a private instance field by name. With a wrong name GetField returns null and the
        /// call fails with a NullReferenceException; a wrong T fails the cast.
        /// </summary>
        private T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>
        /// Calls a private mouse handler with a null sender, one click and no wheel delta; x and y
        /// are canvas pixels.
        /// </summary>
        private void Mouse(string handler, int x, int y, MouseButtons button = MouseButtons.Left) =>
            typeof(CanvasWindow).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                                .Invoke(_canvas, new object[] { null, new MouseEventArgs(button, 1, x, y, 0) });

        /// <summary>
        /// One press, a single move to the end point, then release. When start and end are equal
        /// this is a plain click, which the tests use to select the element under the cursor.
        /// </summary>
        private void Drag(int x1, int y1, int x2, int y2)
        {
            Mouse("Canvas_MouseDown", x1, y1);
            Mouse("Canvas_MouseMove", x2, y2);
            Mouse("Canvas_MouseUp", x2, y2);
        }

        /// <summary>Picks the element's toolbar button, then draws it on the canvas.</summary>
        private CanvasElement Place(Type type, int x1, int y1, int x2, int y2)
        {
            var strip = Field<ToolStrip>(_canvas, "_toolStripCanvasCanvasButtonsDisplayVariables");
            // Single throws unless exactly one button on the display-variable strip creates this
            // type; clicking it arms the canvas so that the next drag draws that element.
            strip.Items.OfType<ExclusiveToggleILcmElementToolStripButton>().Single(b => b.ObjectType == type).PerformClick();
            Drag(x1, y1, x2, y2);
            // Assumes that a newly drawn element is appended to the end of the screen's list.
            return _canvas.Screen.CanvasElements.Last();
        }

        private static Rectangle Bounds(CanvasElement element) => element.LcmElement.Area.ToRectangle();

        [Fact]
        public void PlacedElements_MoveByMouse_UndoAndRedoRestorePositions()
        {
            // A drag from (10,10) to (50,40) gives LTRB (10,10,51,41): the right and bottom edges
            // end one pixel past the release point.
            var first = Place(typeof(NumericDisplay), 10, 10, 50, 40);
            var second = Place(typeof(NumericDisplay), 100, 100, 150, 150);
            Assert.Equal(new[] { first, second }, _canvas.Screen.CanvasElements);
            Assert.Equal(Rectangle.FromLTRB(10, 10, 51, 41), Bounds(first));

            // The press at (20,20) lands inside the first element only, so only that element moves
            // by (10,5): left 10 to 20, top 10 to 15, right 51 to 61, bottom 41 to 46.
            Drag(20, 20, 30, 25);

            Assert.Equal(Rectangle.FromLTRB(20, 15, 61, 46), Bounds(first));
            Assert.Equal(Rectangle.FromLTRB(100, 100, 151, 151), Bounds(second));
            // The whole move is one undoable step: undo returns to the placed area and redo
            // applies the move again.
            _canvas.TaskUndo();
            Assert.Equal(Rectangle.FromLTRB(10, 10, 51, 41), Bounds(first));
            _canvas.TaskRedo();
            Assert.Equal(Rectangle.FromLTRB(20, 15, 61, 46), Bounds(first));
        }

        [Fact]
        public void CopyPasteOntoAnotherScreen_GivesAnElementOfItsOwn()
        {
            var original = Place(typeof(NumericDisplay), 10, 10, 50, 40);
            original.LcmElement.Name = "Speed";
            // Clicking inside the element selects it, and TaskCopy copies the selection.
            Drag(20, 20, 20, 20);
            _canvas.TaskCopy();

            // Screen 1 starts empty, so after the paste the new element is the only one there.
            Select(1);
            _canvas.TaskPaste();

            var pasted = _canvas.Screen.CanvasElements.Single();
            // The paste must build a new element: a different object, on screen 1, with the copied
            // area, and renaming it must leave the original's name unchanged.
            Assert.NotSame(original.LcmElement, pasted.LcmElement);
            Assert.Equal(1, pasted.LcmElement.PicId);
            Assert.Equal(Bounds(original), Bounds(pasted));
            pasted.LcmElement.Name = "Speed2";
            Assert.Equal("Speed", original.LcmElement.Name);
        }

        [Fact]
        public void DraggingTheCornerHandle_StretchesTheArea()
        {
            var element = Place(typeof(NumericDisplay), 10, 10, 50, 40);
            Drag(20, 20, 20, 20);

            // (51,41) is the bottom-right corner of the selected element. Dragging it by (10,10)
            // moves only the right and bottom edges, to 61 and 51.
            Drag(51, 41, 61, 51);

            Assert.Equal(Rectangle.FromLTRB(10, 10, 61, 51), Bounds(element));
        }

        [Fact]
        public void PropertyGridEdit_GoesThroughTheCommandStackAndUndoes()
        {
            var element = Place(typeof(NumericDisplay), 10, 10, 50, 40);
            // Set directly, outside the command stack, so the undo below stops at this value.
            element.LcmElement.Name = "Before";
            Drag(20, 20, 20, 20);
            var grid = _canvas.PropertyWindow.Controls.OfType<PropertyGridProxy>().Single();

            // Writing through the grid's property descriptor raises PropertyChangeRequested, which
            // the constructor's handler turns into a TaskChangeProperty call.
            TypeDescriptor.GetProperties(grid.SelectedObject)["Name"].SetValue(grid.SelectedObject, "After");

            Assert.Equal("After", element.LcmElement.Name);
            _canvas.TaskUndo();
            Assert.Equal("Before", element.LcmElement.Name);
        }

        [Fact]
        public void CommandLineMove_MovesTheSelection_AndIgnoresBadInput()
        {
            var element = Place(typeof(NumericDisplay), 10, 10, 50, 40);
            Drag(20, 20, 20, 20);
            var cmdLine = Field<TextBox>(_canvas, "cmdLine");
            // Types a line into the command box and replays Return through the box's private key
            // handler.
            void Run(string line)
            {
                cmdLine.Text = line;
                typeof(CanvasWindow).GetMethod("cmdLine_PreviewKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                                    .Invoke(_canvas, new object[] { cmdLine, new PreviewKeyDownEventArgs(Keys.Return) });
            }

            // Only the first line is a valid move. The non-numeric argument and the unknown verb
            // leave the element in place, so the net shift is 5 in x: 10 to 15 and 51 to 56.
            Run("move 5 0");
            Run("move five 0");
            Run("jump 5 0");

            Assert.Equal(Rectangle.FromLTRB(15, 10, 56, 41), Bounds(element));
        }

        [Fact]
        public void BringToFrontAndSendToBack_MoveEverySelectedElement()
        {
            var a = Place(typeof(NumericDisplay), 10, 10, 50, 40);
            var b = Place(typeof(NumericDisplay), 100, 100, 150, 150);
            var c = Place(typeof(NumericDisplay), 200, 200, 250, 250);
            // Selects a and c but not b by setting the flags directly instead of clicking.
            foreach (var element in _canvas.Screen.CanvasElements)
                element.IsSelected = element != b;
            _canvas.UpdateSelectedLcmElementsList();

            // The list runs from back to front. Bring-to-front moves a and c after b and keeps
            // their own order, giving b, a, c.
            _canvas.TaskBringToFront();
            Assert.Equal(new[] { b, a, c }, _canvas.Screen.CanvasElements);
            // Undo restores a, b, c, so send-to-back starts from the placed order and moves a and
            // c ahead of b.
            _canvas.TaskUndo();
            _canvas.TaskSendToBack();
            Assert.Equal(new[] { a, c, b }, _canvas.Screen.CanvasElements);
        }

        [Fact]
        public void CheckingAnElementButton_UnchecksTheButtonsOfTheOtherStrips()
        {
            // The strips are joined into the top panel as the window's load joins them.
            var positions = typeof(CanvasWindow).GetMethod("GetToolStripDefaultPositions", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_canvas, null);
            typeof(CanvasWindow).GetMethod("InsertToolStrips", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_canvas, new[] { positions });
            ExclusiveToggleILcmElementToolStripButton FirstButton(string strip) =>
                Field<ToolStrip>(_canvas, strip).Items.OfType<ExclusiveToggleILcmElementToolStripButton>().First();
            var variableButton = FirstButton("_toolStripCanvasCanvasButtonsDisplayVariables");
            var controlButton = FirstButton("_toolStripCanvasCanvasButtonsControls");

            // Checking the control button must clear the variable button, even though the two sit
            // on different strips.
            variableButton.PerformClick();
            controlButton.PerformClick();

            Assert.False(variableButton.Checked);
            Assert.True(controlButton.Checked);
        }
    }
}
