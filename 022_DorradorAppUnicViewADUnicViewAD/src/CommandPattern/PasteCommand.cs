/*
 * Pastes the CanvasElement objects found on the clipboard into a given screen. The constructor
 * reads and prepares the elements once. Execute creates them through a group of CreateCommand
 * objects and then selects them. Undo reverses that group.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Dorrador.App.UnicView.AD.UnicViewAD.ClipBoard;

namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    [ExecutableCommand]
    [UndoableCommand]
    [RedoableCommand]
    public class PasteCommand : ICommand
    {
        private readonly CanvasElement[] _canvasElements;
        private CommandGroupCommand _commandGroup;
        public Screen Screen { get; set; }
        public short PicId { get; set; }
        public bool InvalidCommand { get; set; }

        public void Execute()
        {
            var commands = new List<ICommand>();

            if (_canvasElements == null)
                return;

            foreach (var canvasElement in _canvasElements)
            {
                commands.Add(new CreateCommand(canvasElement, Screen));
            }

            // Each Execute, including a redo, builds a new group, so Undo reverses the latest run.
            _commandGroup = new CommandGroupCommand(commands.ToArray(), Screen.PicId);
            _commandGroup.Execute();

            Screen.DeselectAllCanvasElements();
            Screen.SelectSomeCanvasElements(_canvasElements.ToList());
        }

        public void Undo()
        {
            _commandGroup.Undo();
        }

        public string ToFriendlyString()
        {
            return "Paste Object(s)";
        }

        public PasteCommand(Screen screen, System.Drawing.Size resolution)
        {
            var objs = ClipboardManager.ReadClipboard();
            var canvasElements = new List<CanvasElement>();

            // With no clipboard data, _canvasElements stays null and InvalidCommand is true, while
            // Screen and PicId are left unset. Execute then returns early and _commandGroup stays
            // null.
            if (objs == null)
            {
                _canvasElements = null;
                InvalidCommand = true;
                return;
            }

            // Entries that aren't CanvasElement are skipped. A clipboard holding none of them
            // gives an empty paste that is still marked valid.
            foreach (var obj in objs)
            {
                var canvasElement = obj as CanvasElement;

                if (canvasElement != null)
                {
                    canvasElements.Add(canvasElement);
                }
            }

            //paste always to selected screen
            canvasElements.ForEach(x =>
            {
                // The elements are changed here in the constructor, not in Execute. Each one gets
                // the target screen's PicId and is resized by ResolutionResizer, given the target
                // resolution and the element's own Resolution.
                x.LcmElement.PicId = screen.PicId;
                ResolutionResizer.ResizeCanvasElement(x,resolution,x.Resolution);
            });

            _canvasElements = canvasElements.ToArray();

            Screen = screen;
            PicId = Screen.PicId;
            InvalidCommand = false;
        }
    }
}
