/*
 * Delegates through which a menu item or toolbar button requests a command by name.
 */
using System.Windows.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Menu
{
    public delegate void MenuItemCommandRequestedHandler(ToolStripMenuItem menuItem, string command);
    public delegate void ButtonCommandRequestedHandler(ToolStripButton button, string command);
}
