/*
 * Tests the shared forms library without a real property grid or designer. A hand-made editor
 * service opens the ASCII code editor's dialog modeless, so the test can click its keys. Other
 * tests show real forms to check that the docking layout saves and loads, that only the requested
 * dialog buttons show, that the wait splash reports when it has closed, and that the proxy grid
 * raises change requests. A last test checks the shortcut parser. FindAll walks a control tree to
 * find controls by type.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Dorrador.Lib.ControlLibrary1;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using Dorrador.Lib.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Forms.Tests
{
    public class FormsTests
    {
        /// <summary>Stands for the property grid: shows the dialog modeless and lets the test act in it.</summary>
        private sealed class EditorService : IWindowsFormsEditorService, IServiceProvider
        {
            private readonly Func<Form, DialogResult> _onShow;
            public EditorService(Func<Form, DialogResult> onShow) => _onShow = onShow;
            /// <summary>
            /// Returns itself for IWindowsFormsEditorService and null for every other service type.
            /// </summary>
            public object GetService(Type serviceType) => serviceType == typeof(IWindowsFormsEditorService) ? this : null;
            /// <summary>
            /// Show returns at once, unlike ShowDialog, so _onShow can click inside the open
            /// dialog. The dialog is then closed and the callback's result is returned.
            /// </summary>
            public DialogResult ShowDialog(Form dialog) { dialog.Show(); var result = _onShow(dialog); dialog.Close(); return result; }
            public void DropDownControl(Control control) { }
            public void CloseDropDown() { }
        }

        /// <summary>
        /// Depth-first over the whole control tree, each parent before its children; the starting
        /// control itself is not included.
        /// </summary>
        private static T[] FindAll<T>(Control parent) where T : Control =>
            parent.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(FindAll<T>(c))).ToArray();

        [Fact]
        public void AsciiCodeSelector_ReturnsTheKeyCodePickedOnItsKeyboard()
        {
            // This is a static setting, so it is set here explicitly instead of keeping whatever
            // an earlier use left.
            AsciiCodeUiEditorWindow.Numeric = false;
            var service = new EditorService(form =>
            {
                // Visible is part of the match, and the test expects exactly one visible key with
                // the capital code Q.
                FindAll<KeyboardCharacterButton>(form).Single(b => b.Visible && b.CapitalCode == 'Q').PerformClick();
                FindAll<Button>(form).Single(b => b.Name == "btnOk").PerformClick();
                return form.DialogResult;
            });

            var value = new AsciiCharacterUiEditor().EditValue(null, service, 0x20);

            // The result packs the capital in the high byte and the small letter in the low byte:
            // ('Q' << 8) + 'q' = 0x5100 + 0x71 = 0x5171; the starting value 0x20 is replaced.
            Assert.Equal(('Q' << 8) + 'q', value);
        }

        [Fact]
        public void DockingContainer_LoadsTheSavedLayoutBack()
        {
            var path = Path.GetTempFileName();
            using (var host = new Form { Width = 1000, Height = 700 })
            {
                var container = new MdiContainerForDocking2 { Dock = DockStyle.Fill, DefaultSerializationFilePath = path };
                host.Controls.Add(container);
                // Both are shown so the split containers get their real sizes before the splitter
                // distances are set.
                container.Show();
                host.Show();
                var splits = new[] { "splitContainerLeft", "splitContainerRight", "splitContainerCenter" }
                    .Select(name => (SplitContainer)container.Controls.Find(name, true).Single()).ToArray();
                // Measures the left panel, the right side panel and the bottom panel from their
                // own outer edges, so the values don't depend on how large the center ends up.
                int[] Lengths() => new[] { splits[0].Panel1.Width, splits[1].Panel2.Width, splits[2].Panel2.Height };

                splits[0].SplitterDistance = 150;
                // Sets the right panel to 200 pixels and the bottom panel to 120 pixels, both
                // counted from the far edge.
                splits[1].SplitterDistance = splits[1].Width - 200;
                splits[2].SplitterDistance = splits[2].Height - 120;
                var saved = Lengths();
                container.SaveDefault();

                // Moves every splitter, so LoadDefault has to restore the saved lengths instead of
                // leaving them in place.
                foreach (var split in splits) { split.SplitterDistance = 60; }
                container.LoadDefault();

                Assert.Equal(saved, Lengths());
            }
            File.Delete(path);
        }

        private sealed class ButtonsForm : FixedToolForm
        {
            /// <summary>
            /// Exposes the base form's buttons to the test.
            /// </summary>
            public Button Ok => btnOk;
            public Button Cancel => btnCancel;
        }

        [Fact]
        public void FixedToolForm_ShowsOnlyTheDialogButtonsAskedFor()
        {
            using (var form = new ButtonsForm())
            {
                form.ShowDialogControls(ToolForm.DialogControls.Cancel);
                // A child control's Visible reads false until its form is shown, so the form is
                // shown before the asserts.
                form.Show();

                Assert.True(form.Cancel.Visible);
                Assert.False(form.Ok.Visible);
            }
        }

        [Fact]
        public void WaitCircularForm_ReportsClosedOnceCloseFormHasRun()
        {
            WaitCircularForm.ShowSplashScreen(null);
            WaitCircularForm.SetStatus("Compiling");
            Assert.False(WaitCircularForm.SplashClosed);

            WaitCircularForm.CloseForm();

            // The flag may turn true only after CloseForm returns, so the test checks it
            // repeatedly for up to five seconds.
            Assert.True(SpinWait.SpinUntil(() => WaitCircularForm.SplashClosed, 5000));
        }

        private sealed class Element { public string Name { get; set; } = "old"; }

        [Fact]
        public void PropertyGridProxy_RequestsTheChangeWithoutWritingIt()
        {
            using (var grid = new PropertyGridProxy())
            {
                var elements = new[] { new Element(), new Element() };
                PropertyGridProxy.PropertyChangeRequestedEventArgs request = null;
                int requests = 0;
                grid.PropertyChangeRequested += (sender, args) => { request = args; requests++; };
                // Proxying two elements makes the edit below an edit of several selected objects
                // at once.
                grid.ProxiedObjects = elements;

                foreach (var proxy in grid.SelectedObjects)
                {
                    TypeDescriptor.GetProperties(proxy)["Name"].SetValue(proxy, "new");
                }

                // The edit across the selection gives exactly one request carrying the property
                // name and the new value. Neither element is written; applying the change is left
                // to whoever handles the request.
                Assert.Equal(1, requests);
                Assert.Equal(("Name", (object)"new"), (request.PropertyName, request.NewValue));
                Assert.All(elements, e => Assert.Equal("old", e.Name));
            }
        }

        [Theory]
        [InlineData(Keys.Up | Keys.Shift | Keys.Control, KeyboardShortcutParser.Shortcuts.ShiftControlUp)]
        [InlineData(Keys.A | Keys.Control | Keys.Shift, KeyboardShortcutParser.Shortcuts.None)]
        public void KeyboardShortcutParser_NamesTheShortcut(Keys keys, KeyboardShortcutParser.Shortcuts expected)
        {
            // Modifier keys are flags combined with OR, so their order in the test data doesn't
            // matter; Ctrl+Shift+A has no named shortcut and gives None.
            Assert.Equal(expected, KeyboardShortcutParser.GetShortcut(new PreviewKeyDownEventArgs(keys)));
        }
    }
}
