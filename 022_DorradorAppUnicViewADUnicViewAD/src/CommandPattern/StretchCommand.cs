/*
 * Grows or shrinks one element's Area by a separate amount on each side. CanvasElement.MinimumSize
 * and the screen resolution are passed to StretchArea as limits. The class has no
 * RepeatableCommand marker, so RepeatLastCommand returns false for it.
 */
using System;
using System.Drawing;
using Dorrador.Lib.AdCompiler;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    [ExecutableCommand]
    [UndoableCommand]
    [RedoableCommand]
    class StretchCommand : ICommand
	{
        private readonly ILcmElement _lcmElement;
        private readonly Area _previousArea;

        private readonly int _leftExpansion;
        private readonly int _topExpansion;
        private readonly int _rightExpansion;
        private readonly int _bottomExpansion;
        private readonly Size _resolution;

        public short PicId { get; set; }

        public void Execute()
        {
            // Each run stretches from the current area, so a redo applies the expansions to
            // whatever area the element has at that moment.
            _lcmElement.Area = Area.CopyByValue(_lcmElement.Area.StretchArea(_leftExpansion, _topExpansion, _rightExpansion, _bottomExpansion, CanvasElement.MinimumSize,_resolution));
        }

        public void Undo()
        {
            _lcmElement.Area = Area.CopyByValue(_previousArea);
        }
        
        public string ToFriendlyString()
        {
            return "Expand Object by (" + _leftExpansion + ", " + _topExpansion + ", " + _rightExpansion + ", " + _bottomExpansion + ")";
        }

	    public StretchCommand(ILcmElement lcmElement, int leftExpansion, int topExpansion, int rightExpansion, int bottomExpansion, short picId, Size resolution)
        {
            _lcmElement = lcmElement;
            _resolution = resolution;
            // The area is captured when the command is built. Undo therefore restores that area,
            // not the one from just before the latest Execute.
            _previousArea = Area.CopyByValue(_lcmElement.Area);
            _leftExpansion = leftExpansion;
            _topExpansion = topExpansion;
            _rightExpansion = rightExpansion;
            _bottomExpansion = bottomExpansion;
            PicId = picId;
	    }
    }
}
