using System.Configuration;
using System.Drawing;
using System.Reflection;
using Dorrador.App.UnicView.AD.UnicViewAD;
using Dorrador.App.UnicView.AD.UnicViewAD.Properties;
using Xunit;

namespace Designer.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// The save at exit: at the next start a changed setting is kept and an untouched one has its
        /// default (Mono writes a setting that was only read back as an empty value).
        /// </summary>
        [Fact]
        public void SaveAtExit_KeepsChangedSettingAndDefaultOfUntouchedOne()
        {
            var save = typeof(Program).GetMethod("SavePersistentSettings", BindingFlags.Static | BindingFlags.NonPublic);
            object Default(string name) => new SettingsPropertyValue(Settings.Default.Properties[name]).PropertyValue;
            var pink = Color.FromArgb(255, 255, 128, 128);
            Settings.Default.ColorFillCreatingControl = pink;
            try
            {
                save.Invoke(null, null);
                Settings.Default.Reload();

                Assert.Equal(pink, Settings.Default.ColorFillCreatingControl);
                Assert.Equal(Default(nameof(Settings.ColorFillExistingControl)), Settings.Default.ColorFillExistingControl);
            }
            finally
            {
                Settings.Default.ColorFillCreatingControl = (Color)Default(nameof(Settings.ColorFillCreatingControl));
                save.Invoke(null, null);
            }
        }
    }
}
