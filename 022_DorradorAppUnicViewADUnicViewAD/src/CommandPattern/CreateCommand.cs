/*
 * Undoable element creation on a screen: Execute adds the element and Undo removes it.
 */
using System;
namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    [ExecutableCommand]
    [UndoableCommand]
    [RedoableCommand]
    public class CreateCommand : ICommand
    {
        /// <summary>
        /// The same instance is added on every Execute and removed on Undo, so redo puts back the
        /// very object that was undone, along with any state it kept.
        /// </summary>
        private readonly CanvasElement _canvasElement;

        #region ICommand Properties

        public Screen Screen { get; set; }
        public short PicId { get; set; }

        public void Execute()
        {
            Screen.AddCanvasElement(_canvasElement);
        }

        public void Undo()
        {
            Screen.RemoveCanvasElement(_canvasElement);
        }

        public string ToFriendlyString()
        {
            return "Create Object";
        }
        #endregion

        public CreateCommand(CanvasElement canvasElement, Screen screen)
        {
            _canvasElement = canvasElement;
            Screen = screen;
            PicId = screen.PicId;
        }
    }
}
