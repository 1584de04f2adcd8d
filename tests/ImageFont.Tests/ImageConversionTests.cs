/*
 * Converts a 40 by 30 blue PNG into the display's file formats and checks their sizes and bytes.
 * It makes JPEG files named by id at 32 by 24, turned when a rotation is given, and a 24-bit BMP
 * tinted red and then turned into raw RGB565. A second test converts RGB565 colours both ways.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Dorrador.Lib.ImageManipulation;
using Xunit;

public class ImageConversionTests
{
    private static string MakeSource(string folder)
    {
        var path = Path.Combine(folder, "screen.png");
        using (var bitmap = new Bitmap(40, 30))
        {
            using (var graphics = Graphics.FromImage(bitmap))
                graphics.Clear(Color.Blue);
            bitmap.Save(path, ImageFormat.Png);
        }
        return path;
    }

    [Fact]
    public void ImagesAreConvertedToTheDisplayFileSizes()
    {
        var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        var source = MakeSource(folder);

        // Families V and J: "<id>.jpg" at the resolution, turned for a display mounted at 90 degrees.
        FormatChanger.ConvertToJpg(source, 7, folder, 32, 24, -1, true);
        FormatChanger.ConvertToJpg(source, 8, folder, 32, 24, 90);
        using (Image jpg7 = new Bitmap(1, 1).GetUnlockedImage(Path.Combine(folder, "7.jpg")),
                     jpg8 = new Bitmap(1, 1).GetUnlockedImage(Path.Combine(folder, "8.jpg")))
        {
            Assert.Equal(new Size(32, 24), jpg7.Size);
            // The 90 degree turn swaps width and height.
            Assert.Equal(new Size(24, 32), jpg8.Size);
        }

        // Family D and J class C: the same steps as the build's bitmap strategy.
        var bmpFilePath = FormatChanger.SaveAsBitmap(source, folder, 32, 24, PixelFormat.Format24bppRgb);
        var colorized = BitmapOverlapper.Colorize(bmpFilePath, Color.Red, 255);
        colorized.Save(bmpFilePath);
        FormatChanger.SaveAsBitmap(bmpFilePath, folder, 32, 24, PixelFormat.Format24bppRgb);
        // 54 bytes of BMP headers plus 24 rows of 32 × 3 = 96 bytes each. 96 is a multiple of 4,
        // so the rows need no padding, giving 2358 bytes.
        Assert.Equal(54 + 32 * 3 * 24, new FileInfo(bmpFilePath).Length);

        var rawFilePath = FormatChanger.SaveAsRgb565Raw(bmpFilePath, folder, null);
        var raw = File.ReadAllBytes(rawFilePath);
        // Two bytes per pixel makes 1536 bytes. The first pixel is pure red, 0xF800 in RGB565,
        // stored high byte first.
        Assert.Equal(32 * 24 * 2, raw.Length);
        Assert.Equal(new byte[] { 0xF8, 0x00 }, new[] { raw[0], raw[1] });
        Directory.Delete(folder, true);
    }

    [Fact]
    public void Rgb565ColoursConvertBothWays()
    {
        Assert.Equal(65535, new ColorRgb565(Color.White).ToInt());
        // White fills all 16 bits (65535). In 0xF800 the 5-bit red value is 31, which shifted left
        // by 3 gives 248; the low three bits are not filled back in.
        Assert.Equal(Color.FromArgb(248, 0, 0).ToArgb(), new ColorRgb565(0xF800).ToColor().ToArgb());
    }
}
