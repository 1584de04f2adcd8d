using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Dorrador.Lib.ImageTypeConverter;

namespace Dorrador.Lib.ImageManipulation
{
    /// <summary>
    /// Converts project images into the files the display reads: 24-bit bitmaps, JPEGs named by
    /// id and RGB565 raw pixel dumps.
    /// </summary>
    public static class FormatChanger
    {
        public static Bitmap ResizeImageKeepingAspect(Image image, int width, int height)
        {
            return image.ResizeImageKeepingAspect(width, height);
        }

        /// <summary>
        /// Writes the image stretched to width x height as a bitmap of the given pixel format, named
        /// like the source with the .bmp extension, in outputDirectory. The source may be that
        /// same file. Returns the written path.
        /// </summary>
        public static string SaveAsBitmap(string sourceFilePath, string outputDirectory, int width, int height,
            PixelFormat pixelFormat)
        {
            var bitmapFilePath = Path.Combine(outputDirectory, Path.GetFileNameWithoutExtension(sourceFilePath) + ".bmp");
            using (var source = ExtensionMethods.Load(sourceFilePath))
            using (var result = source.Resize(width, height, pixelFormat))
            {
                result.Save(bitmapFilePath, ImageFormat.Bmp);
            }
            return bitmapFilePath;
        }

        /// <summary>
        /// Writes the image stretched to width x height as "&lt;id&gt;.jpg" in outputDirectory. An
        /// angle of 90, 180 or 270 is the display's clockwise mounting, so the picture is turned
        /// back by that much (90 gives the same 270-degree turn as the bitmap families); -1 means
        /// no rotation. Returns the written path.
        /// </summary>
        public static string ConvertToJpg(string filePath, int id, string outputDirectory, int width, int height,
            double angle, bool highQuality = false)
        {
            var jpgFilePath = Path.Combine(outputDirectory, id + ".jpg");
            using (var source = ExtensionMethods.Load(filePath))
            // 32 bits a pixel: libgdiplus (Mono) crashes turning a 24-bit bitmap by 90 degrees.
            using (var result = source.Resize(width, height, PixelFormat.Format32bppArgb))
            using (var parameters = new EncoderParameters(1))
            {
                switch ((int)angle)
                {
                    case 90: result.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
                    case 180: result.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
                    case 270: result.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
                }
                parameters.Param[0] = new EncoderParameter(Encoder.Quality, highQuality ? 100L : 85L);
                var jpegEncoder = ImageCodecInfo.GetImageEncoders().First(x => x.FormatID == ImageFormat.Jpeg.Guid);
                result.Save(jpgFilePath, jpegEncoder, parameters);
            }
            return jpgFilePath;
        }

        /// <summary>
        /// Writes the bitmap's pixels as RGB565, two bytes a pixel, high byte first, row by row from
        /// the top, with no header. The file is named outputFileName, or when that is null like the
        /// bitmap with the .raw extension. Returns the written path.
        /// </summary>
        public static string SaveAsRgb565Raw(string bitmapFilePath, string outputDirectory, string outputFileName)
        {
            var rawFilePath = Path.Combine(outputDirectory,
                outputFileName ?? Path.GetFileNameWithoutExtension(bitmapFilePath) + ".raw");
            var bitmap16 = new Bitmap16rgb565();
            using (var bitmap = ExtensionMethods.Load(bitmapFilePath))
            {
                bitmap16.SetBmp24(bitmap);
            }
            var pixels = bitmap16.GetBmp16InRaw();
            using (var writer = new BinaryWriter(File.Create(rawFilePath)))
            {
                for (var y = 0; y < pixels.GetLength(1); y++)
                    for (var x = 0; x < pixels.GetLength(0); x++)
                        writer.Write(Bitmap16rgb565.ReverseBytes(pixels[x, y]));
            }
            return rawFilePath;
        }
    }
}
