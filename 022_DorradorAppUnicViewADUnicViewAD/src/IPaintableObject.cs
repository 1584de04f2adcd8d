/*
 * Contract for objects painted in two states: while being created and once created.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    public interface IPaintableObject
    {
        void PaintCreating(object sender, CanvasPaintEventArgs eventArgs);   

        void PaintCreated(object sender, CanvasPaintEventArgs eventArgs);
    }
}
