/*
 * Undoable z-order change on a screen: Execute applies a reorder operation and Undo restores the
 * prior order.
 */
using System.Collections.Generic;

namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    [ExecutableCommand]
    [UndoableCommand]
    class ReorderCommand : ICommand
    {
        private readonly Screen.ZOperations _operation;
        /// <summary>
        /// Filled by Execute with the list ReorderZs returns, which Undo hands back to the list
        /// overload; it stays null until Execute runs.
        /// </summary>
        private List<int> _ids;

        #region ICommand Properties

        public Screen Screen { get; set; }
        public short PicId { get; set; }

        public void Execute()
        {
            _ids = Screen.ReorderZs(_operation);
        }

        public void Undo()
        {
            Screen.ReorderZs(_ids);
        }

        public string ToFriendlyString()
        {
            return "Reorder objects";
        }
        #endregion

        public ReorderCommand(Screen screen, Screen.ZOperations operation, short picId)
        {
            _operation = operation;
            Screen = screen;
            PicId = picId;
        }
    }
}
