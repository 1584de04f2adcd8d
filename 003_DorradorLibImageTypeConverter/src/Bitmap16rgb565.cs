/*
 * Converts a 24-bit Bitmap into a 16-bit RGB565 array held by this object, then turns that array
 * back into a Bitmap, into four-digit hex strings, or hands it out raw. SetBmp24 must run first,
 * since every getter reads _bmp16 and throws on a null array before that.
 */
using System.Drawing;

namespace Dorrador.Lib.ImageTypeConverter
{
    public class Bitmap16rgb565
    {
        /// <summary>
        /// Indexed [x, y], so dimension 0 is the width and dimension 1 the height.
        /// </summary>
        private short[,] _bmp16;

        public void SetBmp24(Bitmap bmp24)
        {
            _bmp16 = new short[bmp24.Width, bmp24.Height];
            Bmp888ToBmp565(bmp24, _bmp16);
        }

        public Bitmap GetBmp16In24()
        {
            var bmp24 = new Bitmap(_bmp16.GetLength(0), _bmp16.GetLength(1));
            Bmp565ToBmp888(_bmp16, bmp24);
            return bmp24;
        }

        public string[,] GetBmp16InAscii()
        {
            var stringBmp16 = new string[_bmp16.GetLength(0), _bmp16.GetLength(1)];
            Bmp565ToAscii(_bmp16, stringBmp16);

            return stringBmp16;
        }

        public short[,] GetBmp16InRaw()
        {
            // Returns the stored array itself, so a caller's edits show up in later conversions.
            return _bmp16;
        }

        private static void Bmp888ToBmp565(Bitmap bmp24, short[,] bmp16)
        {
            var point = new Point(0, 0);

            for (point.Y = 0; point.Y < bmp24.Height; point.Y++ )
            {
                for (point.X = 0; point.X < bmp24.Width; point.X++)
                {
                    bmp16[point.X, point.Y] = ColorConverter.PixelBmp24ToBmp16(bmp24.GetPixel(point.X, point.Y));
                }
            }
        }

        private static void Bmp565ToBmp888(short[,] bmp16, Bitmap bmp24)
        {
            var point = new Point(0, 0);

            for (point.Y = 0; point.Y < bmp16.GetLength(1); point.Y++)
            {
                for (point.X = 0; point.X < bmp16.GetLength(0); point.X++)
                {
                    // Decoded colours keep only the top bits of each channel, so white comes back
                    // as 248, 252, 248.
                    bmp24.SetPixel(point.X, point.Y, ColorConverter.PixelBmp16ToBmp24(bmp16[point.X, point.Y]));
                }
            }
        }

        private static void Bmp565ToAscii(short[,] bmp16, string[,] stringBmp16)
        {
            var point = new Point(0, 0);

            for (point.Y = 0; point.Y < bmp16.GetLength(1); point.Y++)
            {
                for (point.X = 0; point.X < bmp16.GetLength(0); point.X++)
                {
                    // A negative short still prints as four hex digits of its bit pattern, so
                    // white (-1) gives FFFF.
                    stringBmp16[point.X, point.Y] = bmp16[point.X, point.Y].ToString("X4");
                }
            }
        }
        public static short ReverseBytes(short value)
        {
            // Swaps the two bytes, so 0x1234 becomes 0x3412.
            return (short)(((value & 0xFF) << 8) | ((value & 0xFF00) >> 8));
        }
    }
}
