using System.Collections.Generic;

namespace Dorrador.Lib.Modbus
{
    public static class Compiler
    {
        public const int GeneralSettingsAddress = 0x5000;
        public const int CommandsAddress = 0x5008;
        public const int WordsPerCommand = 8;

        /// <summary>
        /// Builds the VP words that hold the Modbus settings, as the settings window shows them:
        /// 0x5000 enable, 0x5002 baud rate / 100, 0x5003 serial mode, 0x5005 range start (high
        /// byte) and range end (low byte) in 256-word pages; then 8 words per function from
        /// 0x5008 + id * 8: enable and slave id, command and length, timeout, sending mode, its
        /// parameter, LCM address, Modbus address. The eighth word is the status, left to the
        /// device.
        /// </summary>
        public static List<RamInitializationParameter> GenerateRamInitializationMap(ModbusConfiguration configuration,
            List<ModbusCommand> commands)
        {
            var map = new List<RamInitializationParameter>();

            void Add(int pointer, int value) =>
                map.Add(new RamInitializationParameter { ValuePointer = pointer, Value = value & 0xFFFF });

            Add(GeneralSettingsAddress, (int)configuration.Enabled);
            Add(GeneralSettingsAddress + 2, configuration.Baudrate / 100);
            Add(GeneralSettingsAddress + 3, (int)configuration.SerialMode);
            Add(GeneralSettingsAddress + 5, (configuration.DgusSpaceStart & 0xFF00) | ((configuration.DgusSpaceEnd >> 8) & 0xFF));

            foreach (var command in commands)
            {
                var address = CommandsAddress + command.FunctionId * WordsPerCommand;
                Add(address, ((int)command.Enabled << 8) | (command.SlaveId & 0xFF));
                Add(address + 1, ((int)command.Command << 8) | (command.Length & 0xFF));
                Add(address + 2, command.Timeout);
                Add(address + 3, (int)command.OperationMode);
                Add(address + 4, command.OperationModeParameter);
                Add(address + 5, command.LcmAddress);
                Add(address + 6, command.ModbusAddress);
            }

            return map;
        }
    }
}
