/*
 * Extends the library's selectable picture box with a public zoom setting, a colorizing color and
 * alpha, and a method to change the mouse cursor.
 */
using System.Drawing;
using System.Windows.Forms;

using Dorrador.Lib.ControlLibrary1;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    internal class Canvas : SelectablePictureBox
    {
        #region Instance Variables

        /// <summary>
        /// Public field, so callers can replace the whole object; it starts as one built from 1.
        /// </summary>
        public ZoomFactor ZoomFactor = new ZoomFactor( 1 );
       
        #endregion

        #region Public Properties

        public Color ColorizingColor { get; set; }
        public int ColorizingAlpha { get; set; }

        #endregion

        #region public void SetCursor(Cursor cursor)

        /******************************************************************
        * METHOD: SetCursor
        *
        * DESCRIPTION: Sets the cursor for the panel
        *
        * PARAMETERS: Cursor cursor
        *
        * RETURNS: nothing
        *
        ******************************************************************/
        public void SetCursor(Cursor cursor)
        {
            // Sets the inherited Control.Cursor, which Windows Forms shows while the pointer is
            // over this control.
            Cursor = cursor;
        }
        #endregion
    }
}
