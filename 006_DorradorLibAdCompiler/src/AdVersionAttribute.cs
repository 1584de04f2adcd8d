using System;
using Dorrador.Lib.AdCompiler.Constants;

namespace Dorrador.Lib.AdCompiler
{
    /// <summary>
    /// Names a firmware series and Modbus type that accept the element, from the given firmware
    /// version on. An element carries one attribute per supported combination.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class AdVersionAttribute : Attribute
    {
        public string FirmwareSeries { get; }

        public ModbusTypes ModbusType { get; }

        /// <summary>
        /// A version such as "6.3", read with '.' as the decimal separator.
        /// </summary>
        public string MinimumVersion { get; }

        public AdVersionAttribute(string firmwareSeries, ModbusTypes modbusType, string minimumVersion)
        {
            FirmwareSeries = firmwareSeries;
            ModbusType = modbusType;
            MinimumVersion = minimumVersion;
        }
    }
}
