using System;
using System.Collections.Generic;
using System.Drawing;

namespace Dorrador.Lib.Font
{
    /// <summary>
    /// A font library: one white-on-black bitmap a character, indexed by character code, all of
    /// the same size.
    /// </summary>
    [Serializable]
    public class CharBitmapsCollection
    {
        public List<Bitmap> CharBitmaps { get; set; }

        /// <summary>
        /// The smallest rectangle that holds the inked pixels of every character; once cropped,
        /// its size is the character cell size.
        /// </summary>
        public Rectangle MinimumRectangle { get; set; }

        /// <summary>
        /// &lt;FontName&gt;_&lt;FontSize&gt;_&lt;Width&gt;x&lt;Height&gt;_AD_&lt;Text|Num&gt;_&lt;Threshold %&gt;.dzk
        /// </summary>
        public string FileName { get; set; }

        public string FontFriendlyName { get; set; }

        public int FontSize { get; set; }

        public FontTypes FontType { get; set; }

        /// <summary>
        /// Brightness, from 0 to 1, above which a pixel is inked.
        /// </summary>
        public double ThresholdLevel { get; set; }
    }
}
