/*
 * Event data listing the removed PicIds and a flag for whether all screens were removed; the array
 * reference is stored as passed, not copied.
 */
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree
{
    public class ProjectTreeScreensRemovedEventArgs : EventArgs
    {
        public short[] RemovedPicIds { get; }
        public bool AllScreensRemoved { get; }

        public ProjectTreeScreensRemovedEventArgs(short[] removedPicIds, bool allScreensRemoved)
        {
            this.RemovedPicIds = removedPicIds;
            this.AllScreensRemoved = allScreensRemoved;
        }
    }
}
