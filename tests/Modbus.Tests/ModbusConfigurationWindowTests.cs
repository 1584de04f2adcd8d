/*
 * Checks that ModbusConfigurationWindow edits a copy of the settings it is given: pressing OK
 * fills the copy's commands and RAM initialization parameters and leaves the caller's object
 * empty. Class2 settings open with 63 commands.
 */
using System.Linq;
using System.Windows.Forms;
using Dorrador.Lib.Modbus;
using Dorrador.Lib.ModbusInterface;
using Xunit;

namespace Modbus.Tests
{
    public class ModbusConfigurationWindowTests
    {
        [Fact]
        public void OkBuildsTheRamMapOnTheEditedCopyOnly()
        {
            var settings = new ModbusSettings();
            using (var window = new ModbusConfigurationWindow(settings))
            {
                window.Show();
                ((Button)window.AcceptButton).PerformClick();

                Assert.Equal(1023, window.ModbusSettings.ModbusCommands.Count);
                // Four parameters plus seven per command: 4 + 1023 × 7 = 7165.
                Assert.Equal(4 + 1023 * 7, window.ModbusSettings.RamInitializationParameters.Count);
                Assert.Empty(settings.ModbusCommands);
                Assert.Empty(settings.RamInitializationParameters);
            }
        }

        [Fact]
        public void Class2SettingsOpenWithTheir63CommandsAtTheSameAddresses()
        {
            var settings = new ModbusSettings();
            settings.ModbusConfiguration.ModbusFirmwareType = ModbusFirmwareTypes.Class2;
            using (var window = new ModbusConfigurationWindow(settings))
            {
                Assert.Equal(63, window.ModbusSettings.ModbusCommands.Count);
                // Find with true searches the whole control tree, and Single fails unless exactly
                // one label has that name.
                Assert.Equal("0x5008H", window.Controls.Find("label5008H", true).Single().Text);
            }
        }
    }
}
