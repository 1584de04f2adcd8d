using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Dorrador.Lib.ImageManipulation
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Loads the image at path into a new bitmap that holds no lock on the file, so the file
        /// can be overwritten or deleted while the bitmap lives. The bitmap it is called on is
        /// only a seed and is left as it is.
        /// </summary>
        public static Bitmap GetUnlockedImage(this Bitmap bitmap, string path)
        {
            return Load(path);
        }

        internal static Bitmap Load(string path)
        {
            using (var stream = new MemoryStream(File.ReadAllBytes(path)))
            using (var image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// Scales the image to fit within width x height without changing its aspect ratio: a
        /// 200x100 image fitted to 100x80 becomes 100x50.
        /// </summary>
        public static Bitmap ResizeImageKeepingAspect(this Image image, int width, int height)
        {
            var scale = Math.Min((double)width / image.Width, (double)height / image.Height);
            return image.Resize(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)),
                PixelFormat.Format32bppArgb);
        }

        /// <summary>
        /// Draws the whole image stretched onto a new bitmap of the given size and pixel format.
        /// </summary>
        internal static Bitmap Resize(this Image image, int width, int height, PixelFormat pixelFormat)
        {
            var result = new Bitmap(width, height, pixelFormat);
            using (var graphics = Graphics.FromImage(result))
            using (var attributes = new ImageAttributes())
            {
                // Tiling the border pixels keeps the interpolation from fading the edges.
                attributes.SetWrapMode(WrapMode.TileFlipXY);
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, new Rectangle(0, 0, width, height), 0, 0, image.Width, image.Height,
                    GraphicsUnit.Pixel, attributes);
            }
            return result;
        }
    }
}
