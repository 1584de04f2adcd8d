using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Dorrador.Lib.Modbus
{
    /// <summary>
    /// The project's Modbus settings, saved with the project.
    /// </summary>
    [Serializable]
    public class ModbusSettings : ICloneable
    {
        public ModbusConfiguration ModbusConfiguration { get; set; } = new ModbusConfiguration();
        public List<ModbusCommand> ModbusCommands { get; set; } = new List<ModbusCommand>();

        /// <summary>
        /// The words written to the RAM-initialisation file when UseModbus is set, built by
        /// Compiler.GenerateRamInitializationMap.
        /// </summary>
        public List<RamInitializationParameter> RamInitializationParameters { get; set; } = new List<RamInitializationParameter>();

        public bool UseModbus { get; set; }

        /// <summary>
        /// A deep copy: edits to the copy leave this object as it was.
        /// </summary>
        public object Clone()
        {
            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, this);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }
    }

    /// <summary>
    /// One 16-bit word of the RAM-initialisation map and its VP address.
    /// </summary>
    [Serializable]
    public class RamInitializationParameter
    {
        public int ValuePointer { get; set; }
        public int Value { get; set; }
    }
}
