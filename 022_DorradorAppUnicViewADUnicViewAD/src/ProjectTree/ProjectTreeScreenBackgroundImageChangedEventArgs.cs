/*
 * Event data carrying a screen's PicId and a background image file name, both set by the
 * constructor.
 */
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree
{
    public class ProjectTreeScreenBackgroundImageChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Unlike the file name, PicId can still be reassigned after construction.
        /// </summary>
        public short PicId { get; set; }
        public string BackgroundImageFileName { get; }

        public ProjectTreeScreenBackgroundImageChangedEventArgs(short picId, string backgroundImageFileName)
        {
            this.PicId = picId;
            this.BackgroundImageFileName = backgroundImageFileName;
        }
    }
}
