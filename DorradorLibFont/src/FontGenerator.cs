using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;

namespace Dorrador.Lib.Font
{
    /// <summary>
    /// Makes font libraries (one thresholded bitmap a character) from a system font or from
    /// existing character bitmaps, crops them to a common cell and writes them as .dzk files.
    /// </summary>
    public static class FontGenerator
    {
        /// <summary>
        /// Writes the bitmaps in the .dzk layout that FontFileCodec reads: a pixel whose red is
        /// above zero is inked.
        /// </summary>
        public static void CreateDzkFile(List<Bitmap> charBitmaps, string filePath)
        {
            using (var stream = File.Create(filePath))
            {
                foreach (var bitmap in charBitmaps)
                {
                    for (var y = 0; y < bitmap.Height; y++)
                    {
                        var row = new byte[FontFileCodec.BytesPerRow(bitmap.Width)];
                        for (var x = 0; x < bitmap.Width; x++)
                            if (bitmap.GetPixel(x, y).R > 0)
                                row[x / 8] |= (byte)(0x80 >> (x % 8));
                        stream.Write(row, 0, row.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the characters 0 to endCharIndex, white on black, a pixel being inked where its
        /// brightness is above threshold (0 to 1). Characters from startCharIndex on come from
        /// sourceBitmaps (first bitmap for startCharIndex) when fromBitmaps is set, else they are
        /// drawn with the installed font fontFamily at fontSize points; control characters and
        /// those below startCharIndex stay blank. MinimumRectangle is set to the inked area.
        /// </summary>
        public static CharBitmapsCollection GetCharBitmaps(List<Bitmap> sourceBitmaps, string fontFamily,
            FontTypes fontType, int fontSize, double threshold, int startCharIndex, int endCharIndex, bool fromBitmaps)
        {
            var charBitmaps = new List<Bitmap>();
            using (var font = fromBitmaps ? null : new System.Drawing.Font(fontFamily, fontSize))
            {
                var lineHeight = fromBitmaps ? 0 : (int)Math.Ceiling(font.GetHeight(96f));
                var cellSize = fromBitmaps
                    ? new Size(sourceBitmaps.Max(x => x.Width), sourceBitmaps.Max(x => x.Height))
                    : new Size(2 * lineHeight, lineHeight);

                for (var code = 0; code <= endCharIndex; code++)
                {
                    var character = NewBlackBitmap(cellSize);
                    if (code >= startCharIndex && !(fromBitmaps || char.IsControl((char)code)))
                    {
                        using (var graphics = Graphics.FromImage(character))
                        {
                            graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                            // A quarter line in from the left keeps overhanging glyphs whole.
                            graphics.DrawString(((char)code).ToString(), font, Brushes.White, lineHeight / 4, 0,
                                StringFormat.GenericTypographic);
                        }
                    }
                    var source = fromBitmaps && code >= startCharIndex ? sourceBitmaps[code - startCharIndex] : character;
                    for (var y = 0; y < source.Height; y++)
                        for (var x = 0; x < source.Width; x++)
                            character.SetPixel(x, y, source.GetPixel(x, y).GetBrightness() > threshold ? Color.White : Color.Black);
                    charBitmaps.Add(character);
                }
            }

            return Describe(new CharBitmapsCollection
            {
                CharBitmaps = charBitmaps,
                MinimumRectangle = GetInkedArea(charBitmaps),
                FontFriendlyName = fontFamily,
                FontSize = fontSize,
                FontType = fontType,
                ThresholdLevel = threshold
            });
        }

        /// <summary>
        /// Cuts every character to the collection's MinimumRectangle. A numeric font's cell is then
        /// widened or heightened, at the right or bottom, to twice as high as wide.
        /// </summary>
        public static CharBitmapsCollection GetCroppedCharBitmaps(CharBitmapsCollection charBitmapsCollection)
        {
            var area = charBitmapsCollection.MinimumRectangle;
            var cellSize = area.Size;
            if (charBitmapsCollection.FontType == FontTypes.Numeric)
            {
                var width = Math.Max(cellSize.Width, (cellSize.Height + 1) / 2);
                cellSize = new Size(width, 2 * width);
            }

            var charBitmaps = new List<Bitmap>();
            foreach (var bitmap in charBitmapsCollection.CharBitmaps)
            {
                var character = NewBlackBitmap(cellSize);
                for (var y = 0; y < Math.Min(cellSize.Height, bitmap.Height - area.Y); y++)
                    for (var x = 0; x < Math.Min(cellSize.Width, bitmap.Width - area.X); x++)
                        character.SetPixel(x, y, bitmap.GetPixel(area.X + x, area.Y + y));
                charBitmaps.Add(character);
            }

            return Describe(new CharBitmapsCollection
            {
                CharBitmaps = charBitmaps,
                MinimumRectangle = new Rectangle(Point.Empty, cellSize),
                FontFriendlyName = charBitmapsCollection.FontFriendlyName,
                FontSize = charBitmapsCollection.FontSize,
                FontType = charBitmapsCollection.FontType,
                ThresholdLevel = charBitmapsCollection.ThresholdLevel
            });
        }

        /// <summary>
        /// Names the file as the font viewer names the library, e.g. Algerian_18_25x26_AD_Text_50.dzk.
        /// </summary>
        private static CharBitmapsCollection Describe(CharBitmapsCollection collection)
        {
            collection.FileName = $"{collection.FontFriendlyName}_{collection.FontSize}_{collection.MinimumRectangle.Width}x{collection.MinimumRectangle.Height}" +
                                  $"_AD_{(collection.FontType == FontTypes.Text ? "Text" : "Num")}_{(int)(collection.ThresholdLevel * 100)}.dzk";
            return collection;
        }

        /// <summary>
        /// The smallest rectangle holding every inked pixel; the whole cell when nothing is inked.
        /// </summary>
        private static Rectangle GetInkedArea(List<Bitmap> charBitmaps)
        {
            int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
            foreach (var bitmap in charBitmaps)
                for (var y = 0; y < bitmap.Height; y++)
                    for (var x = 0; x < bitmap.Width; x++)
                        if (bitmap.GetPixel(x, y).R > 0)
                        {
                            left = Math.Min(left, x);
                            top = Math.Min(top, y);
                            right = Math.Max(right, x);
                            bottom = Math.Max(bottom, y);
                        }
            return right < 0
                ? new Rectangle(Point.Empty, charBitmaps.Count > 0 ? charBitmaps[0].Size : Size.Empty)
                : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        private static Bitmap NewBlackBitmap(Size size)
        {
            var bitmap = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), PixelFormat.Format24bppRgb);
            using (var graphics = Graphics.FromImage(bitmap))
                graphics.Clear(Color.Black);
            return bitmap;
        }
    }
}
