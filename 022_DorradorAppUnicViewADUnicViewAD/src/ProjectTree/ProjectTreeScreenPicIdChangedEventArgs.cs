/*
 * Event data recording a screen's PicId before and after a change; both values are read-only once
 * constructed.
 */
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree
{
    public class ProjectTreeScreenPicIdChangedEventArgs : EventArgs
    {
        public short PreviousPicId { get; }
        public short NewPicId { get; }

        public ProjectTreeScreenPicIdChangedEventArgs(short previousPicId, short newPicId)
        {
            this.PreviousPicId = previousPicId;
            this.NewPicId = newPicId;
        }
    }
}
