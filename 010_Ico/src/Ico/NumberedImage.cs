/*
 * Abstract base giving images an integer Index, by which IcoGenerator sorts them and picks their
 * header slots.
 */
using System.Drawing;

namespace Ico
{
    public abstract class NumberedImage
    {
        public int Index
        {
            get;
            set;
        }

        public virtual Image Image
        {
            get;
            set;
        }

        protected NumberedImage ()
        {
        }
    }
}
