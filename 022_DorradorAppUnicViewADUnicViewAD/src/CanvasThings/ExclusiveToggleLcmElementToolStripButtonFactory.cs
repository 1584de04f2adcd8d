/*
 * Builds an ExclusiveToggleILcmElementToolStripButton for the given type. The object initializer
 * sets its name, image and image scaling after the constructor runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.Menu;

namespace Dorrador.App.UnicView.AD.UnicViewAD.CanvasThings
{
    class ExclusiveToggleLcmElementToolStripButtonFactory
    {
        public ExclusiveToggleILcmElementToolStripButton CreateButton(Type t, string name, Bitmap icon,
            ToolStripItemImageScaling imageScaling)
        {
            return new ExclusiveToggleILcmElementToolStripButton(t) {Name = name, Image = icon, ImageScaling = imageScaling};
        }
    }
}
