/*
 * Contract for an executable, undoable command carrying a PicId and a readable label.
 */
#region


#endregion

namespace Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern
{
    public interface ICommand
    {
        short PicId { get; set; }
        void Execute();
        void Undo();
        string ToFriendlyString();
    }
}
