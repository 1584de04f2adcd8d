using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

// In Dorrador.Lib.ControlLibrary1 because 022's Program resolves FontListBox through that using.
namespace Dorrador.Lib.ControlLibrary1
{
    /// <summary>
    /// A list of the installed font families that have a regular style (those a font library can
    /// be drawn from). The families are read once, in the static initializer, which 022 runs on
    /// a background thread at start-up because reading them is slow.
    /// </summary>
    public class FontListBox : ListBox
    {
        public static readonly string[] FontFamilyNames;

        static FontListBox()
        {
            using (var installedFonts = new InstalledFontCollection())
            {
                FontFamilyNames = installedFonts.Families
                    .Where(x => x.IsStyleAvailable(FontStyle.Regular))
                    .Select(x => x.Name)
                    .ToArray();
            }
        }

        public FontListBox()
        {
            Items.AddRange(FontFamilyNames);
        }
    }
}
