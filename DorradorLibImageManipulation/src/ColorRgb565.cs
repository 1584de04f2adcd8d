using System.Drawing;
using ColorConverter = Dorrador.Lib.ImageTypeConverter.ColorConverter;

namespace Dorrador.Lib.ImageManipulation
{
    /// <summary>
    /// A display colour in 16-bit RGB565 (RRRRRGGGGGGBBBBB), as the LCM elements store it.
    /// </summary>
    public class ColorRgb565
    {
        private readonly short _value;

        public ColorRgb565()
        {
        }

        public ColorRgb565(int value)
        {
            _value = (short)value;
        }

        public ColorRgb565(Color color)
        {
            _value = ColorConverter.PixelBmp24ToBmp16(color);
        }

        public Color ToColor()
        {
            return ColorConverter.PixelBmp16ToBmp24(_value);
        }

        /// <summary>
        /// The colour as an unsigned 16-bit value, 0 to 65535 (white).
        /// </summary>
        public int ToInt()
        {
            return _value & 0xFFFF;
        }
    }
}
