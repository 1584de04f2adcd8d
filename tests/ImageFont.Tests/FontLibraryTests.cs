/*
 * Checks that a font library drawn from an installed font can be written to a .dzk file and read
 * back pixel for pixel. It also checks that the file name parses back into the settings the
 * library was made with, and that importing the decoded bitmaps again gives the same name. Further
 * tests cover numeric cell proportions, a malformed name and the font list's static initializer.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using Dorrador.Lib.Font;
using Xunit;

public class FontLibraryTests
{
    [Fact]
    public void SystemFontLibraryIsWrittenToDzkAndDecodedBack()
    {
        // Character codes 0 to 255 at size 12 and threshold 0.5, cropped to a shared minimum
        // rectangle whose size becomes the cell size.
        var library = FontGenerator.GetCroppedCharBitmaps(
            FontGenerator.GetCharBitmaps(null, "DejaVu Sans", FontTypes.Text, 12, 0.5, 0, 255, false));
        var path = Path.Combine(Path.GetTempPath(), library.FileName);
        FontGenerator.CreateDzkFile(library.CharBitmaps.ToList(), path);

        // The compiled name carries a library id in front, as the D reader sees it.
        var parsed = FontFileCodec.ParseFontFileName("24_" + library.FileName);
        Assert.Equal(new[] { "DejaVu Sans", "12", "Text", "0.5" },
            new[] { parsed.FontFamily, parsed.FontSize.ToString(), parsed.FontType.ToString(), parsed.Threshold.ToString() });
        // The cell width and height are read back from the file name, so they must equal the
        // cropped rectangle's size.
        Assert.Equal(library.MinimumRectangle.Size, new Size(parsed.FontWidth, parsed.FontHeight));

        var decoded = new FontFileCodec().DecodeFontFile(path, parsed.FontWidth, parsed.FontHeight);
        Assert.Equal(256, decoded.Characters.Count);
        for (var c = 0; c < 256; c++)
            for (var y = 0; y < parsed.FontHeight; y++)
                Assert.Equal(Enumerable.Range(0, parsed.FontWidth).Select(x => library.CharBitmaps[c].GetPixel(x, y).R > 0 ? 1 : 0),
                    decoded.Characters[c].Rows[y].ToPixelArray().Select(p => (int)p));
        // These two checks rule out a library that draws nothing, which would pass the pixel
        // comparison above trivially.
        Assert.Contains(decoded.Characters['A'].Rows, r => r.ToPixelArray().Any(p => p > 0));
        Assert.DoesNotContain(decoded.Characters[' '].Rows, r => r.ToPixelArray().Any(p => p > 0));

        // Importing the .dzk again (as the font viewer does) gives the same library name.
        var bitmaps = decoded.Characters.Select(ch =>
        {
            var b = new Bitmap(ch.Width, ch.Height);
            for (var y = 0; y < ch.Height; y++)
                for (var x = 0; x < ch.Width; x++)
                    b.SetPixel(x, y, ch.Rows[y].ToPixelArray()[x] > 0 ? Color.White : Color.Black);
            return b;
        }).ToList();
        var imported = FontGenerator.GetCroppedCharBitmaps(FontGenerator.GetCharBitmaps(bitmaps, parsed.FontFamily,
            parsed.FontType, parsed.FontSize, parsed.Threshold, 0, decoded.Characters.Count - 1, true));
        Assert.Equal(library.FileName, imported.FileName);
        File.Delete(path);
    }

    [Fact]
    public void NumericFontCellsAreTwiceAsHighAsWide()
    {
        var library = FontGenerator.GetCroppedCharBitmaps(
            FontGenerator.GetCharBitmaps(null, "DejaVu Sans", FontTypes.Numeric, 10, 0.5, 48, 57, false));
        Assert.Equal(2 * library.MinimumRectangle.Width, library.MinimumRectangle.Height);
        Assert.Equal(FontTypes.Numeric, FontFileCodec.ParseFontFileName(library.FileName).FontType);
        // A name without the parts the parser expects gives null instead of throwing.
        Assert.Null(FontFileCodec.ParseFontFileName("arial_16x24_.dzk"));
    }

    [Fact]
    public void FontListBoxInitializerListsTheInstalledFonts()
    {
        // As 022's Program.InitializeFontResources runs it.
        typeof(Dorrador.Lib.ControlLibrary1.FontListBox).TypeInitializer.Invoke(null, null);
        Assert.Contains("DejaVu Sans", Dorrador.Lib.ControlLibrary1.FontListBox.FontFamilyNames);
    }
}
