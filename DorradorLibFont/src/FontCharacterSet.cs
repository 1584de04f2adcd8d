using System.Collections.Generic;

namespace Dorrador.Lib.Font
{
    /// <summary>
    /// The characters of a decoded .dzk file, in file order (character code order).
    /// </summary>
    public class FontCharacterSet
    {
        public List<FontCharacter> Characters { get; } = new List<FontCharacter>();
    }

    public class FontCharacter
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public List<FontCharacterRow> Rows { get; } = new List<FontCharacterRow>();
    }

    /// <summary>
    /// One row of a character: its pixels packed eight to a byte, leftmost pixel in the highest bit.
    /// </summary>
    public class FontCharacterRow
    {
        public byte[] Bytes { get; set; }
        public int Width { get; set; }

        /// <summary>
        /// One entry a pixel: 1 where inked, 0 elsewhere.
        /// </summary>
        public byte[] ToPixelArray()
        {
            var pixels = new byte[Width];
            for (var x = 0; x < Width; x++)
                pixels[x] = (byte)((Bytes[x / 8] >> (7 - x % 8)) & 1);
            return pixels;
        }
    }
}
