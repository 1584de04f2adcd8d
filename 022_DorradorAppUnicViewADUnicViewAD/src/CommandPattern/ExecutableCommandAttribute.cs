/*
 * Marker attribute with no data; command classes here carry it.
 */
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    public class ExecutableCommandAttribute : Attribute
    {
        public ExecutableCommandAttribute()
        {
        }
    }
}
