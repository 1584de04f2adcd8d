/*
 * Cut as copy then delete: Execute puts snapshots of the elements on the clipboard, then removes
 * each element from the screen through one grouped set of RemoveCommands.
 */
using Dorrador.App.UnicView.AD.UnicViewAD.ClipBoard;
using System.Collections.Generic;


namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    [ExecutableCommand]
    [UndoableCommand]
    public class CutCommand : ICommand
    {
        private readonly CanvasElement[] _canvasElements;
        /// <summary>
        /// Set only in Execute, so Undo needs Execute to have run; Undo restores the removed
        /// elements but leaves the clipboard holding the cut copies.
        /// </summary>
        private CommandGroupCommand _commandGroup;

        #region ICommand Properties

        public Screen Screen { get; set; }
        public short PicId { get; set; }

        public void Execute()
        {
            // The copy is built here, so it reflects the elements as they are when the cut runs.
            var copyCommand = new CopyCommand(_canvasElements, Screen);
            var removeCommands = new List<ICommand>();
            foreach (var item in _canvasElements)
            {
                removeCommands.Add(new RemoveCommand(item, Screen));
            }


            copyCommand.Execute();
            _commandGroup = new CommandGroupCommand(removeCommands.ToArray(), PicId);
            _commandGroup.Execute();
        }

        public void Undo()
        {
            _commandGroup.Undo();
        }

        public string ToFriendlyString()
        {
            return "Cut Object(s)";
        }
        #endregion
        public CutCommand(CanvasElement[] canvasElements, Screen screen)
        {
            _canvasElements = canvasElements;
            Screen = screen;
            PicId = screen.PicId;
        }
    }
}
