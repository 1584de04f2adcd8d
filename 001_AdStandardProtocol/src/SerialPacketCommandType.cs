/*
 * Each value equals its command byte, so a command byte maps straight to its type.
 */
namespace AdStandardProtocol
{
    public enum SerialPacketCommandType
    {
        Null = 0x00,
        WriteReg = 0x80,
        ReadReg = 0x81,
        WriteVp = 0x82,
        ReadVp = 0x83,
        WriteCurve = 0x84
    }
}
