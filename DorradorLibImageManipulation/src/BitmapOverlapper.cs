using System.Drawing;

namespace Dorrador.Lib.ImageManipulation
{
    public static class BitmapOverlapper
    {
        /// <summary>
        /// Returns the image at path with the colour laid over it at the given alpha (0 leaves it
        /// unchanged, 255 covers it), the same shade the canvas paints over a screen. The file is
        /// not kept locked.
        /// </summary>
        public static Bitmap Colorize(string path, Color color, int alpha)
        {
            var bitmap = ExtensionMethods.Load(path);
            using (var graphics = Graphics.FromImage(bitmap))
            using (var shade = new SolidBrush(Color.FromArgb(alpha, color.R, color.G, color.B)))
            {
                graphics.FillRectangle(shade, 0, 0, bitmap.Width, bitmap.Height);
            }
            return bitmap;
        }
    }
}
