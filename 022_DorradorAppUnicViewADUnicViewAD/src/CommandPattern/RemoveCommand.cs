/*
 * Removes one canvas element from a screen. On undo it puts the element back at the position given
 * by its OrderIndex, so the element's place comes from whatever value OrderIndex holds at undo
 * time.
 */
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    [ExecutableCommand]
    [UndoableCommand]
    [RedoableCommand]
    public class RemoveCommand : ICommand
    {
        private readonly CanvasElement _canvasElement;

        public Screen Screen { get; set; }

        public short PicId { get; set; }

        public void Execute()
        {
            Screen.RemoveCanvasElement(_canvasElement);
        }

        public void Undo()
        {
            Screen.AddCanvasElement(_canvasElement, _canvasElement.OrderIndex);
        }

        public string ToFriendlyString()
        {
            return "Remove Object.";
        }

        public RemoveCommand(CanvasElement canvasElement, Screen screen)
        {
            _canvasElement = canvasElement;
            Screen = screen;
            // PicId is read from the screen once, here at construction.
            PicId = screen.PicId;
        }
    }
}
