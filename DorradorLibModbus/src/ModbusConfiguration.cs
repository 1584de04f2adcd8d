using System;

namespace Dorrador.Lib.Modbus
{
    [Serializable]
    public class ModbusConfiguration
    {
        public ModbusFirmwareTypes ModbusFirmwareType { get; set; } = ModbusFirmwareTypes.Class1;
        public EnableStates Enabled { get; set; } = EnableStates.Disabled;
        public int Baudrate { get; set; } = 115200;
        public SerialModes SerialMode { get; set; } = SerialModes.Mode8N1;
        public int DgusSpaceStart { get; set; }
        public int DgusSpaceEnd { get; set; }

        /// <summary>
        /// The fields in the order of a *.MBC file's first line. The firmware type is not stored.
        /// </summary>
        public object[] GetFields()
        {
            return new object[] { Enabled, Baudrate, SerialMode, DgusSpaceStart, DgusSpaceEnd };
        }
    }
}
