using System;
using System.Drawing;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    /// <summary>
    /// The canvas resolution before and after a change; the project rescales its elements from
    /// the one to the other.
    /// </summary>
    public class ResolutionChangedEventArgs : EventArgs
    {
        public Size PreviousResolution { get; }
        public Size NewResolution { get; }

        public ResolutionChangedEventArgs(Size previousResolution, Size newResolution)
        {
            PreviousResolution = previousResolution;
            NewResolution = newResolution;
        }
    }
}
