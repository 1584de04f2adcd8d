using System.ComponentModel;

namespace Dorrador.Lib.Modbus
{
    public enum ModbusFirmwareTypes
    {
        [Description("Class 1")] Class1,
        [Description("Class 2")] Class2
    }

    public enum EnableStates
    {
        Disabled = 0,
        Enabled = 1
    }

    public enum SerialModes
    {
        [Description("8N1")] Mode8N1 = 0,
        [Description("8E1")] Mode8E1 = 1,
        [Description("8O1")] Mode8O1 = 2,
        [Description("8N2")] Mode8N2 = 3
    }

    /// <summary>
    /// Modbus function codes; the value is the code sent to the slave.
    /// </summary>
    public enum Commands
    {
        None = 0x00,
        [Description("Read Coils (0x01)")] ReadCoils = 0x01,
        [Description("Read Discrete Inputs (0x02)")] ReadDiscreteInputs = 0x02,
        [Description("Read Holding Registers (0x03)")] ReadHoldingRegisters = 0x03,
        [Description("Read Input Registers (0x04)")] ReadInputRegisters = 0x04,
        [Description("Write Single Coil (0x05)")] WriteSingleCoil = 0x05,
        [Description("Write Single Register (0x06)")] WriteSingleRegister = 0x06,
        [Description("Write Multiple Coils (0x0F)")] WriteMultipleCoils = 0x0F,
        [Description("Write Multiple Registers (0x10)")] WriteMultipleRegisters = 0x10
    }

    /// <summary>
    /// When a command is sent. Every mode but None takes the sending mode parameter.
    /// </summary>
    public enum OperationModes
    {
        None = 0,
        [Description("Periodic (parameter: period)")] Periodic = 1,
        [Description("On Change (parameter: watched address)")] OnChange = 2
    }
}
