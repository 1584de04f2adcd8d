namespace Dorrador.Lib.SerialPort.AdLayer
{

    /// <summary>
    /// Command codes of the AD frames.
    /// </summary>
    public enum CommandType
    {
        /// <summary>
        /// Register write; the file sender uses it for config values and the end marker.
        /// </summary>
        WriteReg = 0x80,
        ReadReg = 0x81,
        WriteVp = 0x82,
        ReadVp = 0x83,
        TrendCurve = 0x84,
        WriteRegister = WriteReg,
        ReadRegister = ReadReg,
        WriteVariable = WriteVp,
        ReadVariable = ReadVp
    }
}
