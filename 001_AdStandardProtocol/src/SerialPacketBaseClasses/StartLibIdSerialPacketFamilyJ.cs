/*
 * Fixed-layout packet with command 0x8F: count, command, the low byte of Address and the low byte
 * of Values[0], then an optional CRC. ContinuousParser does not accept 0x8F, so this class is only
 * built and sent, never produced by parsing.
 */
using System.Collections.Generic;
using System.Linq;

namespace AdStandardProtocol.SerialPacketBaseClasses
{
    public class StartLibIdSerialPacketFamilyJ : IAddressableSerialPacket<short>
    {

        public byte FrameHeaderHigh { get; set; }
        public byte FrameHeaderLow { get; set; }
        public byte ByteCount { get; set; } = 0x03;
        public byte Command { get; set; } = 0x8F;
        /// <summary>
        /// Only the low byte is written, so any high byte of the address or of the value is
        /// dropped.
        /// </summary>
        public short Address { get; set; } = 0x55;

        public List<short> Values { get; set; } = new List<short>();

        public int? Crc16 { get; set; }



        /// <summary>
        /// Values needs at least one element, or indexing throws. The default count of 3 covers
        /// command, address and value, and this call raises it to 5.
        /// </summary>
        public void AddCrc()
        {
            List<byte> bytes = new List<byte>();
            bytes.Add(Command);
            bytes.Add((byte)(Address & 0x00FF));
            bytes.Add((byte)(Values[0] & 0x00FF));
            Crc16 = ErrorChecking.CalculateCrc16(bytes);
            ByteCount += 2;
        }

        public byte[] ToBytes()
        {
            List<byte> bytes = new List<byte>
            {
                FrameHeaderHigh,
                FrameHeaderLow,
                ByteCount,
                Command,
                (byte)(Address & 0x00FF),
                (byte)(Values[0] & 0x00FF)
            };

            if (Crc16 != null)
            {
                bytes.Add((byte)((Crc16 & 0xFF00) >> 8));
                bytes.Add((byte)(Crc16 & 0x00FF));
            }

            return bytes.ToArray();
        }
    }
}
