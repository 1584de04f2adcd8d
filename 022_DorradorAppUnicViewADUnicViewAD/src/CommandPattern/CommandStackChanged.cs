/*
 * Delegate for handlers called with CommandStackChangedEventArgs when the command stack changes.
 */
#region


#endregion

namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    public delegate void CommandStackChangedEventHandler(object sender, CommandStackChangedEventArgs eventArgs);
}
