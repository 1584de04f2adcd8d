/*
 * Holds one icon's header fields and its pixels as a 16-bit array indexed [column, row]. Setting
 * Bitmap converts every pixel to 16 bits and takes width and height from it. Reading Bitmap builds
 * a new 24-bit Bitmap from the stored array on each call, so changes made to a returned bitmap are
 * not kept.
 */
using System;
using System.Drawing;
using ImageConverter = Dorrador.Lib.ImageTypeConverter.ColorConverter;

namespace Ico
{
    public class IconInfo
    {
        public ushort IconIndex { get; set; }

        public ushort AlphaColor { get; set; }

        public uint ImageAddress { get; set; }

        public byte ImageWidth { get; set; }
        public byte ImageHeight { get; set; }

        /// <summary>
        /// The number of 16-bit values OpenFile reads for this image.
        /// </summary>
        public int ImageLength
        {
            get { return ImageWidth * ImageHeight; }
        }

        private Int16 [,] _bynaryImage = null;
        private Bitmap _bitmap = null;

        public Bitmap Bitmap
        {
            set
            {
                // Sizes are cast to byte, so in an unchecked context a side of 256 becomes 0,
                // while the pixel array keeps the full size.
                ImageWidth = (byte)(value).Width;
                ImageHeight = (byte)(value).Height;
                _bynaryImage = BitmapToShortArray (value);
            }
            get
            {
                return GetBitmap ();
            }
        }

        public Int16 [,] BynaryImage
        {
            get { return _bynaryImage; }
            set { _bynaryImage = value; }
        }

        public string SourceFileInformation { get; set; }

        /// <summary>
        /// Header-only constructor: BynaryImage stays null until it is assigned, and reading Bitmap
        /// before that throws.
        /// </summary>
        public IconInfo (ushort iconId, byte imageWidth, byte imageHeight, uint address, ushort alphaColor)
        {
            IconIndex = iconId;
            AlphaColor = alphaColor;
            ImageAddress = address;

            ImageWidth = imageWidth;
            ImageHeight = imageHeight;
        }

        public IconInfo (ushort iconId, uint address, UInt16 alphaColor, Bitmap bitmap)
        {
            IconIndex = iconId;
            AlphaColor = alphaColor;
            ImageAddress = address;

            Bitmap = bitmap;
        }

        private Color [,] GetConvertedImage ()
        {
            Color [,] imageArray = new Color [ImageWidth, ImageHeight];
            // Each stored 16-bit value is turned back into a Color in the same [column, row]
            // order, with y counting columns and x counting rows.
            for (int y = 0; y < ImageWidth; y++)
            {
                for (int x = 0; x < ImageHeight; x++)
                {
                    imageArray [y, x] = ImageConverter.PixelBmp16ToBmp24 (BynaryImage [y, x]);
                }
            }
            return imageArray;
        }

        private Bitmap GetBitmap ()
        {
            var bitmap = new Bitmap (ImageWidth, ImageHeight);
            var base24Image = GetConvertedImage ();
            for (int x = 0; x < ImageWidth; x++)
            {
                for (int y = 0; y < ImageHeight; y++)
                {
                    bitmap.SetPixel (x, y, base24Image [x, y]);
                }
            }
            return bitmap;
        }

        private static Int16 [,] BitmapToShortArray (Bitmap bitmap)
        {
            Int16 [,] shortArray = new Int16 [bitmap.Width, bitmap.Height];
            for (int x = 0; x < bitmap.Width; x++)
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    shortArray [x, y] = ImageConverter.PixelBmp24ToBmp16 (bitmap.GetPixel (x, y));
                }
            }
            return shortArray;
        }

        public bool ValidInfo ()
        {
            // An entry is valid when its fields sum to a nonzero value, which is how OpenFile
            // skips all-zero header slots.
            return (AlphaColor + ImageAddress + ImageWidth + ImageHeight != 0);
        }

        public override string ToString ()
        {
            // Alpha and address print as at least four hex digits.
            return string.Concat (
                "IconId: ", IconIndex.ToString (), Environment.NewLine,
                "AlphaColor: 0x", AlphaColor.ToString ("X4"), Environment.NewLine,
                "ImageAddress: 0x", ImageAddress.ToString ("X4"), Environment.NewLine,
                "Width: ", ImageWidth.ToString (), Environment.NewLine,
                "Height: ", ImageHeight.ToString (), Environment.NewLine);
        }
    }
}
