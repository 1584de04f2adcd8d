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

                // OK fills in 1023 functions, and the map holds four configuration words plus
                // seven per function.
                Assert.Equal(1023, window.ModbusSettings.ModbusCommands.Count);
                Assert.Equal(4 + 1023 * 7, window.ModbusSettings.RamInitializationParameters.Count);
                // The settings passed in stay empty because the window edits a copy.
                Assert.Empty(settings.ModbusCommands);
                Assert.Empty(settings.RamInitializationParameters);
            }
        }
    }
}
