/*
 * Moves one element's Area by an offset. The constructor first clamps that offset so the moved
 * area stays inside the screen resolution. Execute sets the area that was computed at
 * construction. Undo shifts the current area back by the clamped offset.
 */
using System;
using System.Drawing;
using Dorrador.App.UnicView.AD.UnicViewAD.ClipBoard;
using Dorrador.Lib.AdCompiler;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.ImageManipulation;

namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    [ExecutableCommand]
    [UndoableCommand]
    [RedoableCommand]
    [RepeatableCommand]
    class MoveCommand : ICommand
    {
        private readonly ILcmElement _lcmElement;
        private readonly Area _newArea;
        private readonly int _deltaX;
        private readonly int _deltaY;

        public short PicId { get; set; }

        public void Execute()
        {
            _lcmElement.Area = Area.CopyByValue(_newArea);
        }

        public void Undo()
        {
            // Undo translates by the negated clamped deltas instead of restoring a stored area. It
            // returns to the start only if the area still sits where Execute put it.
            var translatedArea = Area.CopyByValue(_lcmElement.Area.TranslateArea(-_deltaX, -_deltaY));
            _lcmElement.Area = Area.CopyByValue(translatedArea);
        }

        public string ToFriendlyString()
        {
            return "Move Object by (" + _deltaX + "," + _deltaY + ")";
        }

        public MoveCommand(ILcmElement lcmElement, Point translationOffset, short picId, Size resolution)
        {
            _lcmElement = lcmElement;
            PicId = picId;
            _deltaX = translationOffset.X;
            _deltaY = translationOffset.Y;

            //check for out of bounds movement
            var testArea = Area.CopyByValue(_lcmElement.Area.TranslateArea(_deltaX, _deltaY));

            // Example with width 100: an end X of 105 after translation exceeds 99, so deltaX is
            // reduced by 6. A start X of -5 instead raises deltaX by 5.
            if(testArea.StartCoordinates.X < 0)
                _deltaX -= testArea.StartCoordinates.X;
            if(testArea.StartCoordinates.Y < 0)
                _deltaY -= testArea.StartCoordinates.Y;
            if(testArea.EndCoordinates.X > resolution.Width -1)
                _deltaX -= testArea.EndCoordinates.X - (resolution.Width - 1);
            if(testArea.EndCoordinates.Y > resolution.Height -1)
                _deltaY -= testArea.EndCoordinates.Y - (resolution.Height - 1);

            _newArea = Area.CopyByValue(_lcmElement.Area.TranslateArea(_deltaX, _deltaY));
        }
    }
}
