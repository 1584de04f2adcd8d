// Stand-in for MaterialDesignColors' Swatch, Hue and SwatchesProvider: only the members the terminal calls.
using System.Collections.Generic;
using System.Windows.Media;

namespace MaterialDesignColors
{
    public class Hue
    {
        public Hue(string name, Color color)
        {
            Name = name;
            Color = color;
        }

        public string Name { get; }
        public Color Color { get; }
    }

    /// <summary>
    /// A named colour set: its main (exemplar) hue and, for accented swatches, an accent hue.
    /// </summary>
    public class Swatch
    {
        public Swatch(string name, Hue exemplarHue, Hue accentExemplarHue)
        {
            Name = name;
            ExemplarHue = exemplarHue;
            AccentExemplarHue = accentExemplarHue;
        }

        public string Name { get; }
        public Hue ExemplarHue { get; }
        public Hue AccentExemplarHue { get; }
        public bool IsAccented => AccentExemplarHue != null;
    }

    public class SwatchesProvider
    {
        // Name, main colour and accent colour (0 for none) of the Material palette.
        private static readonly (string Name, uint Primary, uint Accent)[] Palette =
        {
            ("red", 0xF44336, 0xFF5252), ("pink", 0xE91E63, 0xFF4081), ("purple", 0x9C27B0, 0xE040FB),
            ("deeppurple", 0x673AB7, 0x7C4DFF), ("indigo", 0x3F51B5, 0x536DFE), ("blue", 0x2196F3, 0x448AFF),
            ("lightblue", 0x03A9F4, 0x40C4FF), ("cyan", 0x00BCD4, 0x18FFFF), ("teal", 0x009688, 0x64FFDA),
            ("green", 0x4CAF50, 0x69F0AE), ("lightgreen", 0x8BC34A, 0xB2FF59), ("lime", 0xCDDC39, 0xEEFF41),
            ("yellow", 0xFFEB3B, 0xFFFF00), ("amber", 0xFFC107, 0xFFD740), ("orange", 0xFF9800, 0xFFAB40),
            ("deeporange", 0xFF5722, 0xFF6E40), ("brown", 0x795548, 0), ("grey", 0x9E9E9E, 0),
            ("bluegrey", 0x607D8B, 0)
        };

        /// <summary>
        /// Builds the swatches from the fixed table, each with a single Primary500 hue and an
        /// Accent200 hue or none. This differs from MaterialDesignColors, which reads every swatch
        /// and its full hue lists from its embedded resources.
        /// </summary>
        public SwatchesProvider()
        {
            var swatches = new List<Swatch>();
            foreach (var (name, primary, accent) in Palette)
            {
                swatches.Add(new Swatch(name, new Hue("Primary500", ToColor(primary)),
                                        accent == 0 ? null : new Hue("Accent200", ToColor(accent))));
            }
            Swatches = swatches;
        }

        public IEnumerable<Swatch> Swatches { get; }

        private static Color ToColor(uint rgb) =>
            Color.FromRgb((byte) (rgb >> 16), (byte) (rgb >> 8), (byte) rgb);
    }
}
