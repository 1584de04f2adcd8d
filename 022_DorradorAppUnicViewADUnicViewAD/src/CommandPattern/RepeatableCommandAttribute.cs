/*
 * Marker: RepeatLastCommand re-runs only commands that carry it.
 */
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    public class RepeatableCommandAttribute : Attribute
    {
        public RepeatableCommandAttribute() { }
    }
}
