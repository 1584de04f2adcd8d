/*
 * Fixed-layout packet with command 0x80. It writes the command, the low byte of Address, 0x5A,
 * 0x00, and Values[0] high then low: six bytes, matching the default ByteCount of 6.
 * ContinuousParser reads such a frame back as a WriteRegisterSerialPacket with address 0xF5 by
 * default and four one-byte values.
 */
using System.Collections.Generic;
using System.Linq;

namespace AdStandardProtocol.SerialPacketBaseClasses
{
    public class StartPicIdSerialPacket : IAddressableSerialPacket<short>
    {

        public byte FrameHeaderHigh { get; set; }
        public byte FrameHeaderLow { get; set; }
        public byte ByteCount { get; set; } = 0x06;
        public byte Command { get; set; } = 0x80;
        public short Address { get; set; } = 0xF5;

        public List<short> Values { get; set; } = new List<short>();

        public int? Crc16 { get; set; }



        /// <summary>
        /// Values needs at least one element, or indexing throws; this call raises the count from 6
        /// to 8.
        /// </summary>
        public void AddCrc()
        {
            List<byte> bytes = new List<byte>();
            bytes.Add(Command);
            bytes.Add((byte)(Address & 0x00FF));
            bytes.Add(0x5A);
            bytes.Add(0x00);
            bytes.Add((byte)((Values[0] & 0xFF00) >> 8));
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
                0x5A,
                0x00,
                (byte)((Values[0] & 0xFF00) >> 8),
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
