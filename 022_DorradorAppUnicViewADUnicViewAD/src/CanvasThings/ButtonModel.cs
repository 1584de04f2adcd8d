/*
 * Pairs a type with an icon bitmap. Both are set once, in the constructor, because the setters are
 * private.
 */
using System.Drawing;

namespace Dorrador.App.UnicView.AD.UnicViewAD.CanvasThings
{
    public class ButtonModel
    {
        public System.Type ObjectType { get; private set; }
        public Bitmap IconBitmap { get; private set; }

        public ButtonModel(System.Type objectType, Bitmap iconBitmap)
        {
            ObjectType = objectType;
            IconBitmap = iconBitmap;
        }
    }
}
