/*
 * Marker: UndoLastCommand moves commands carrying it onto the redo stack.
 */
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    public class RedoableCommandAttribute : Attribute
    {
        public RedoableCommandAttribute() { }
    }
}
