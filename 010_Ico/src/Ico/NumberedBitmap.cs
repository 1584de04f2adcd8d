/*
 * Pairs a Bitmap with an Index; its Image hides the base property, which this constructor leaves
 * unset.
 */
using System.Drawing;

namespace Ico
{
    public class NumberedBitmap : NumberedImage
    {
        public new Bitmap Image
        {
            get;
            set;
        }

        public NumberedBitmap (Bitmap bitmap, int index)
        {
            Image = bitmap;
            Index = index;
        }
    }
}
