/*
 * Extends a WinForms PaintEventArgs with what CanvasElement needs to paint: the zoom, the element
 * types to show, the caption flags and order number, and the icon and font resource managers with
 * their allocation reports used for previews. It takes Graphics and the clip rectangle from an
 * existing PaintEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectIconResources;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectFontResources;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    public class CanvasPaintEventArgs : PaintEventArgs
    {
        /// <summary>
        /// Set only by the constructors.
        /// </summary>
        public ZoomFactor ZoomFactor { get; private set; }
        public int OrderIndex { get; set; }
        public bool ShowType { get; set; }
        public bool ShowName { get; set; }
        public bool ShowPreview { get; set; }
        public bool ShowOrder { get; set; }
        /// <summary>
        /// An empty array hides every element in PaintCreated.
        /// </summary>
        public Type[] TypesToShow { get; set; }
        public ProjectIconResourcesManager ProjectIconResourcesManager { get; set; }
        public List<IconResourceAllocationReport> IconResourceAllocationReports { get; set; }
        public ProjectFontResourcesManager ProjectFontResourcesManager { get; set; }
        public List<FontResourceAllocationReport> FontResourceAllocationReports { get; set; }

        /// <summary>
        /// OrderIndex stays 0 and all Show flags stay false, so captions are empty until the caller
        /// sets them.
        /// </summary>
        public CanvasPaintEventArgs(PaintEventArgs paintEventArgs, ZoomFactor zoomFactor, Type[] typesToShow)
            : base(paintEventArgs.Graphics, paintEventArgs.ClipRectangle)
        {
            this.ZoomFactor = zoomFactor;
            this.TypesToShow = typesToShow;
        }
        /// <summary>
        /// Same as the constructor above, but it also sets the order number shown in captions when
        /// ShowOrder is on.
        /// </summary>
        public CanvasPaintEventArgs(PaintEventArgs paintEventArgs, ZoomFactor zoomFactor, Type[] typesToShow, int orderIndex)
            : base(paintEventArgs.Graphics, paintEventArgs.ClipRectangle)
        {
            this.ZoomFactor = zoomFactor;
            this.TypesToShow = typesToShow;
            this.OrderIndex = orderIndex;
        }
    }
}
