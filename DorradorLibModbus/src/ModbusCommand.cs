/*
 * Holds one Modbus function's settings. The compiler packs them into the words at 0x5008 plus
 * FunctionId times 8, and Serializable lets ModbusSettings deep-copy them through BinaryFormatter.
 */
using System;

namespace Dorrador.Lib.Modbus
{
    [Serializable]
    public class ModbusCommand
    {
        public int FunctionId { get; set; }
        public EnableStates Enabled { get; set; }
        /// <summary>
        /// Only the low byte is compiled, next to Enabled in the high byte of the function's first
        /// word; Length shares Command's word in the same way.
        /// </summary>
        public int SlaveId { get; set; }
        public Commands Command { get; set; }
        public int Length { get; set; }
        public int Timeout { get; set; }
        public OperationModes OperationMode { get; set; }
        public int OperationModeParameter { get; set; }
        public int LcmAddress { get; set; }
        public int ModbusAddress { get; set; }

        /// <summary>
        /// The fields in the order of a command line in a *.MBC file.
        /// </summary>
        public object[] GetFields()
        {
            return new object[]
            {
                FunctionId, Enabled, SlaveId, Command, Length, Timeout, OperationMode, OperationModeParameter,
                LcmAddress, ModbusAddress
            };
        }
    }
}
