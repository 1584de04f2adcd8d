/*
 * Write register frame: header, byte count, command 0x80, one-byte address, one byte per value,
 * then an optional CRC. Unlike reads, it has no value count.
 */
using System.Collections.Generic;
using System.Linq;

namespace AdStandardProtocol.SerialPacketBaseClasses
{
    public class WriteRegisterSerialPacket : IAddressableSerialPacket<byte>
    {
        public byte FrameHeaderHigh { get; set; }
        public byte FrameHeaderLow { get; set; }
        public byte ByteCount { get; set; }
        public byte Command { get => 0x80; set { } }
        public byte Address { get; set; }
        public List<byte> Values { get; set; } = new List<byte>();

        public int? Crc16 { get; set; }

        /// <summary>
        /// The CRC covers command, address and values, and ByteCount grows by 2 on every call.
        /// Example: an address with two values needs a count of 4 before the call (command,
        /// address, two values), and 6 after it.
        /// </summary>
        public void AddCrc()
        {
            List<byte> bytes = new List<byte>
            {
                Command,
                Address
            };
            Values.ForEach(x => bytes.Add(x));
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
                Address
            };

            if (Values != null)
            {
                foreach (var value in Values)
                {
                    bytes.Add(value);
                }
            }

            if (Crc16 != null)
            {
                bytes.Add((byte)((Crc16 & 0xFF00) >> 8));
                bytes.Add((byte)(Crc16 & 0x00FF));
            }

            return bytes.ToArray();
        }
    }
}
