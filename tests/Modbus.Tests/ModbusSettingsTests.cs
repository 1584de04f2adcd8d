/*
 * Exercises Modbus settings in three ways. It checks that a clone keeps the edited commands and
 * the configuration without sharing them with its source. It checks that the RAM initialization
 * map puts a command's words at fixed addresses. It checks that every Commands member's display
 * name leads back to that member's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dorrador.Lib.Modbus;
using Xunit;

namespace Modbus.Tests
{
    public class ModbusSettingsTests
    {
        [Fact]
        public void EditedAndClonedSettingsKeepTheirCommandsAndCopyIsIndependent()
        {
            var settings = new ModbusSettings { UseModbus = true };
            settings.ModbusCommands.Add(new ModbusCommand { FunctionId = 0, SlaveId = 3, Command = Commands.ReadHoldingRegisters });
            settings.ModbusCommands[0].Length = 4;

            var copy = (ModbusSettings)settings.Clone();
            copy.ModbusCommands[0].SlaveId = 9;
            copy.ModbusConfiguration.Baudrate = 9600;

            Assert.True(copy.UseModbus);
            // The copy shows the edited SlaveId 9 and Length 4. Enabled reads Disabled because the
            // command is built without setting it.
            Assert.Equal(new object[] { 0, EnableStates.Disabled, 9, Commands.ReadHoldingRegisters, 4, 0, OperationModes.None, 0, 0, 0 },
                copy.ModbusCommands.Single().GetFields());
            // The source still holds SlaveId 3 and baudrate 115200, so changes to the copy's
            // command and configuration did not reach it.
            Assert.Equal(3, settings.ModbusCommands[0].SlaveId);
            Assert.Equal(115200, settings.ModbusConfiguration.Baudrate);
        }

        [Fact]
        public void RamMapPlacesEachFunctionInItsEightWordBlock()
        {
            var configuration = new ModbusConfiguration { Enabled = EnableStates.Enabled, DgusSpaceStart = 0x1000, DgusSpaceEnd = 0x2F00 };
            var command = new ModbusCommand
            {
                FunctionId = 3, Enabled = EnableStates.Enabled, SlaveId = 7, Command = Commands.WriteMultipleRegisters,
                Length = 2, Timeout = 200, LcmAddress = 0x1234, ModbusAddress = 0x0040
            };

            // ToDictionary throws on a repeated key, so this also fails if the map holds one
            // ValuePointer twice.
            var map = Compiler.GenerateRamInitializationMap(configuration, new List<ModbusCommand> { command })
                .ToDictionary(p => p.ValuePointer, p => p.Value);

            Assert.Equal(1, map[0x5000]);
            Assert.Equal(1152, map[0x5002]);
            Assert.Equal(0x102F, map[0x5005]);
            // With FunctionId 3 the command's words start at 0x5020, 32 words past 0x5000. The
            // check on 0x5027, the eighth word from 0x5020, shows that address is not written.
            Assert.Equal(0x0107, map[0x5020]);
            Assert.Equal(0x1002, map[0x5021]);
            Assert.Equal(0x1234, map[0x5025]);
            Assert.Equal(0x0040, map[0x5026]);
            Assert.False(map.ContainsKey(0x5027));
        }

        [Fact]
        public void DisplayNamesMapBackToTheirMember()
        {
            var enumType = typeof(Commands);
            foreach (var name in Enum.GetNames(enumType))
            {
                var displayName = Localization.GetDisplayName(enumType, Enum.Parse(enumType, name));
                // Every name goes through a round trip, so a display name shared by two members
                // would make the check fail for one of them.
                Assert.Equal(name, Localization.GetDisplayNameInEnum(enumType, displayName));
            }
        }
    }
}
