// Stand-in for MaterialDesignThemes.Wpf's PaletteHelper (2.x API): it replaces the theme brushes
// held in the application's resources, which windows and plug-ins use as dynamic resources.
using System.Windows;
using System.Windows.Media;
using MaterialDesignColors;

namespace MaterialDesignThemes.Wpf
{
    public class PaletteHelper
    {
        public void SetLightDark(bool isDark)
        {
            SetBrush("MaterialDesignPaper", isDark ? Color.FromRgb(0x30, 0x30, 0x30) : Colors.White);
            SetBrush("MaterialDesignBody", isDark ? Color.FromArgb(0xDD, 0xFF, 0xFF, 0xFF) : Color.FromArgb(0xDD, 0, 0, 0));
        }

        public void ReplacePrimaryColor(Swatch swatch) => SetBrush("PrimaryHueMidBrush", swatch.ExemplarHue.Color);

        public void ReplaceAccentColor(Swatch swatch) => SetBrush("SecondaryHueMidBrush", swatch.AccentExemplarHue.Color);

        private static void SetBrush(string key, Color color)
        {
            Application.Current.Resources[key] = new SolidColorBrush(color);
        }
    }
}
