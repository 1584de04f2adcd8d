using System;
using System.ComponentModel;
using System.Drawing;
using Dorrador.Lib.HelperClasses.TypeConverters;

namespace Dorrador.Lib.HelperClasses
{
    /// <summary>
    /// A point on the display, in pixels. A class, so an Area's corners can be changed in place.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(CoordinateConverter))]
    public class Coordinates
    {
        public int X { get; set; }
        public int Y { get; set; }

        public Coordinates(int x, int y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// -1 when this point lies left of or above the other on either axis, 0 when both are
        /// equal, 1 otherwise.
        /// </summary>
        public int Compare(Coordinates other)
        {
            if (X < other.X || Y < other.Y) return -1;
            return X == other.X && Y == other.Y ? 0 : 1;
        }

        /// <summary>
        /// The rectangle spanned by two corners picked in any order.
        /// </summary>
        public static Rectangle GetRectangle(Coordinates c1, Coordinates c2)
        {
            return Rectangle.FromLTRB(Math.Min(c1.X, c2.X), Math.Min(c1.Y, c2.Y), Math.Max(c1.X, c2.X), Math.Max(c1.Y, c2.Y));
        }

        public static Coordinates CopyByValue(Coordinates source)
        {
            return source == null ? null : new Coordinates(source.X, source.Y);
        }

        public override string ToString()
        {
            return X + ", " + Y;
        }
    }
}
