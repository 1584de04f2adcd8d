using System.IO;
using System.Text.RegularExpressions;

namespace Dorrador.Lib.Font
{
    /// <summary>
    /// Reads .dzk font files. A .dzk file has no header: it holds the characters one after the
    /// other from code 0, each Height rows from the top, each row (Width + 7) / 8 bytes with the
    /// leftmost pixel in the highest bit and 1 for an inked pixel. Width and height come from the
    /// "_&lt;Width&gt;x&lt;Height&gt;_" part of the file name.
    /// </summary>
    public class FontFileCodec
    {
        public class ParsedFontFileName
        {
            public string FontFamily { get; set; }
            public int FontSize { get; set; }
            public int FontWidth { get; set; }
            public int FontHeight { get; set; }
            public FontTypes FontType { get; set; }

            /// <summary>
            /// The name's percentage as a fraction: 50 gives 0.5.
            /// </summary>
            public double Threshold { get; set; }
        }

        // [<LibId>_]<FontName>_<FontSize>_<Width>x<Height>_AD_<Text|Num>_<Threshold>[.dzk]
        private static readonly Regex FileNamePattern = new Regex(
            @"^(?:\d+_)?(?<FontFamily>.+?)_(?<FontSize>\d+)_(?<FontWidth>\d+)x(?<FontHeight>\d+)_AD_(?<FontType>Text|Num)_(?<Threshold>\d+)(?:\.dzk)?$",
            RegexOptions.IgnoreCase);

        /// <summary>
        /// Returns null when the name is not in the font file name format.
        /// </summary>
        public static ParsedFontFileName ParseFontFileName(string fileName)
        {
            var match = FileNamePattern.Match(fileName ?? string.Empty);
            if (!match.Success)
                return null;

            return new ParsedFontFileName
            {
                FontFamily = match.Groups["FontFamily"].Value,
                FontSize = int.Parse(match.Groups["FontSize"].Value),
                FontWidth = int.Parse(match.Groups["FontWidth"].Value),
                FontHeight = int.Parse(match.Groups["FontHeight"].Value),
                FontType = match.Groups["FontType"].Value.ToLowerInvariant() == "text" ? FontTypes.Text : FontTypes.Numeric,
                Threshold = int.Parse(match.Groups["Threshold"].Value) / 100.0
            };
        }

        internal static int BytesPerRow(int width)
        {
            return (width + 7) / 8;
        }

        /// <summary>
        /// Splits the file into width x height characters; trailing bytes short of a whole
        /// character are ignored.
        /// </summary>
        public FontCharacterSet DecodeFontFile(string filePath, int width, int height)
        {
            var bytes = File.ReadAllBytes(filePath);
            var bytesPerRow = BytesPerRow(width);
            var characterCount = bytes.Length / (bytesPerRow * height);
            var characterSet = new FontCharacterSet();
            var offset = 0;
            for (var c = 0; c < characterCount; c++)
            {
                var character = new FontCharacter { Width = width, Height = height };
                for (var y = 0; y < height; y++, offset += bytesPerRow)
                {
                    var row = new byte[bytesPerRow];
                    System.Array.Copy(bytes, offset, row, 0, bytesPerRow);
                    character.Rows.Add(new FontCharacterRow { Bytes = row, Width = width });
                }
                characterSet.Characters.Add(character);
            }
            return characterSet;
        }
    }
}
