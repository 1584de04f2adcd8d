using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dorrador.Lib.Forms
{
    /// <summary>
    /// Base of every window of the application: each one takes on the font and icon the program
    /// sets once at start.
    /// </summary>
    public class BaseForm : Form
    {
        public static Font OverridingFont { get; set; }

        public static Icon OverridingIcon { get; set; }

        /// <summary>
        /// When set, closing a modeless window hides it instead of disposing it, so the same
        /// instance can be shown again. A modal window is never disposed by closing anyway.
        /// </summary>
        public bool HideOnClose { get; set; }

        public BaseForm()
        {
            if (OverridingFont != null)
            {
                Font = OverridingFont;
            }

            if (OverridingIcon != null)
            {
                Icon = OverridingIcon;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if (HideOnClose && !Modal && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
