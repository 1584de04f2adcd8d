/*
 * Copy-to-clipboard command that snapshots the selected canvas elements when it is constructed and
 * writes those snapshots to the clipboard when executed. It can only be executed: Undo throws
 * NotSupportedException.
 */
using Dorrador.App.UnicView.AD.UnicViewAD.ClipBoard;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.AdCompiler.Controls;
using System.Linq;
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    [ExecutableCommand]
    public class CopyCommand : ICommand
    {
        public CanvasElement[] CanvasElements { get; set; }

        #region ICommand Properties

        public Screen Screen { get; set; }
        public short PicId { get; set; }

        public void Execute()
        {
            ClipboardManager.WriteClipboard(CanvasElements.Cast<object>().ToArray());
        }

        public void Undo()
        {
            throw new NotSupportedException();
        }

        public string ToFriendlyString()
        {
            return "Copy Object(s)";
        }

        #endregion

        public CopyCommand(CanvasElement[] canvasElements, Screen screen)
        {
            CanvasElements = new CanvasElement[canvasElements.Length];
            for (var index = 0; index < canvasElements.Length; index++)
            {
                // Each clone starts as a placeholder with position 0,0, a 1 by 1 area, the
                // source's resolution and a fresh Control, and CloneProperties then copies the
                // source's settings onto it.
                CanvasElements[index] = new CanvasElement(0, 0, new Area(0, 0, 1, 1), canvasElements[index].Resolution, new Control());
                canvasElements[index].CloneProperties(CanvasElements[index]);
                CanvasElements[index].Area = Area.CopyByValue(canvasElements[index].Area);
                // t is read after CloneProperties has handed the clone the source's element, so it
                // is the source's element type.
                var t = CanvasElements[index].LcmElement.GetType();
                // A new element of the same runtime type replaces the one the clone received, so
                // that type needs a public parameterless constructor; its properties and Area are
                // then taken from the source's element.
                CanvasElements[index].LcmElement = Activator.CreateInstance(t) as Lib.AdCompiler.ILcmElement;
                canvasElements[index].LcmElement.CloneProperties(CanvasElements[index].LcmElement);
                CanvasElements[index].LcmElement.Area = Area.CopyByValue(canvasElements[index].LcmElement.Area);
            }
            Screen = screen;
            PicId = screen.PicId;
        }
    }
}
