/*
 * Event data holding the list of copied PicIds; the list reference is stored as passed, so the
 * caller's later changes to it show through.
 */
using System;
using System.Collections.Generic;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree
{
    public class ProjectTreeScreensCopiedEventArgs : EventArgs
    {
        public List<short> CopiedPicIds { get; }

        public ProjectTreeScreensCopiedEventArgs(List<short> copiedPicIds)
        {
            this.CopiedPicIds = copiedPicIds;
        }
    }
}
