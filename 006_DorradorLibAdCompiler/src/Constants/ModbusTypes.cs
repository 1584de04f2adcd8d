namespace Dorrador.Lib.AdCompiler.Constants
{
    /// <summary>
    /// The Modbus role of the display firmware. AdVersion pairs each with a minimum version, and
    /// IsImplemented compares its name with the project's Modbus type ("None", "Master", "Slave").
    /// </summary>
    public enum ModbusTypes
    {
        None,
        Master,
        Slave
    }
}
