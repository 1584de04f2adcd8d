/*
 * Write VP frame with command 0x82: a 16-bit address and 16-bit values, all high byte first, with
 * no value count, then an optional CRC.
 */
using System.Collections.Generic;
using System.Linq;

namespace AdStandardProtocol.SerialPacketBaseClasses
{
    public class WriteVpSerialPacket : IAddressableSerialPacket<short>
    {
        public byte FrameHeaderHigh { get; set; }
        public byte FrameHeaderLow { get; set; }
        public byte ByteCount { get; set; }
        public byte Command { get => 0x82; set { } }
        public short Address { get; set; }
        public List<short> Values { get; set; } = new List<short>();

        public int? Crc16 { get; set; }

        /// <summary>
        /// Example: address 0x1000 with one value 0x0001 gives the CRC input 0x82 0x10 0x00 0x00
        /// 0x01. The count should be 5 before this call and becomes 7.
        /// </summary>
        public void AddCrc()
        {
            List<byte> bytes = new List<byte>();
            bytes.Add(Command);
            bytes.Add((byte)((Address & 0xFF00) >> 8));
            bytes.Add((byte)(Address & 0x00FF));
            Values.ForEach(x =>
            {
                bytes.Add((byte)((x & 0xFF00) >> 8));
                bytes.Add((byte)(x & 0x00FF));
            });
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
                (byte)((Address & 0xFF00) >> 8),
                (byte)(Address & 0x00FF)
            };

            if (Values != null)
            {
                // Each short widens to int, and the masks keep only its low 16 bits, high byte
                // first.
                foreach (int value in Values)
                {
                    bytes.Add((byte)((value & 0xFF00) >> 8));
                    bytes.Add((byte)(value & 0x00FF));
                }
            }

            if(Crc16 != null)
            {
                bytes.Add((byte)((Crc16 & 0xFF00) >> 8));
                bytes.Add((byte)(Crc16 & 0x00FF));
            }

            return bytes.ToArray();
        }
    }
}
