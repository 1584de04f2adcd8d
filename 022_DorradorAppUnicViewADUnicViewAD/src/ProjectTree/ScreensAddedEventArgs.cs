/*
 * Event data carrying the added PicIds array and the WasEmpty flag, both fixed at construction;
 * the array reference is stored as passed.
 */
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree
{
    public class ScreensAddedEventArgs : EventArgs
    {

        public short[] AddedPicIds { get; }
        public bool WasEmpty { get; }

        public ScreensAddedEventArgs(short[] addedPicIds, bool wasEmpty)
        {
            this.AddedPicIds = addedPicIds;
            this.WasEmpty = wasEmpty;
        }
    }
}
