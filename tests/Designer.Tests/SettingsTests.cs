using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using Dorrador.App.UnicView.AD.UnicViewAD;
using Dorrador.App.UnicView.AD.UnicViewAD.Properties;
using Xunit;

namespace Designer.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Under Mono, the save at exit writes a user setting that was only read as an empty value,
        /// unless the program's .config gives it: each needs its default there.
        /// </summary>
        [Fact]
        public void ProgramConfig_GivesEveryUserSettingItsDefault()
        {
            var section = (ClientSettingsSection)ConfigurationManager.OpenExeConfiguration(typeof(Program).Assembly.Location)
                .GetSection("userSettings/" + typeof(Settings).FullName);
            object Text(object value) => value is StringCollection list ? string.Join(",", list.Cast<string>()) : value;

            foreach (SettingsProperty property in Settings.Default.Properties)
            {
                if (!property.Attributes.Contains(typeof(UserScopedSettingAttribute))) continue;
                var configured = section?.Settings.Get(property.Name)?.Value.ValueXml;
                var serialized = property.SerializeAs == SettingsSerializeAs.Xml ? configured?.InnerXml : configured?.InnerText;
                Assert.Equal(property.Name + Text(new SettingsPropertyValue(property).PropertyValue),
                    property.Name + Text(configured == null ? null : new SettingsPropertyValue(property) { SerializedValue = serialized }.PropertyValue));
            }
        }
    }
}
