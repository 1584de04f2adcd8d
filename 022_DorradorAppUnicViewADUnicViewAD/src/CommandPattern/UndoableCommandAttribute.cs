/*
 * Marker: commands carrying it are pushed onto the undo stack after they are executed or redone.
 */
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    public class UndoableCommandAttribute : Attribute
    {
        public UndoableCommandAttribute() { }
    }
}
