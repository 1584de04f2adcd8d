/*
 * Common shape of all packets: header bytes, count, command, and an optional CRC that ToBytes
 * omits when null.
 */
namespace AdStandardProtocol
{
    public interface ISerialPacket
    {
        byte FrameHeaderHigh { get; set; }
        byte FrameHeaderLow { get; set; }
        byte ByteCount { get; set; }
        byte Command { get; set; }
        int? Crc16 { get; set; }
        void AddCrc();
        byte[] ToBytes();
    }
}
