/*
 * Read VP frame with command 0x83. It is laid out like a register read, but the address and each
 * value take 16 bits, sent high byte first.
 */
using System.Collections.Generic;
using System.Linq;

namespace AdStandardProtocol.SerialPacketBaseClasses
{
    public class ReadVpSerialPacket : IAddressableSerialPacket<short>, IReadSerialPacket
    {
        public byte FrameHeaderHigh { get; set; }
        public byte FrameHeaderLow { get; set; }
        public byte ByteCount { get; set; }
        public byte Command { get => 0x83; set { } }
        public short Address { get; set; }
        public List<short> Values { get; set; } = new List<short>();

        public byte ValueCount { get; set; }

        public int? Crc16 { get; set; }

        /// <summary>
        /// Builds the same payload that ToBytes writes after the count. For example, address 0x1000
        /// with value count 2 and no values gives 0x83 0x10 0x00 0x02. Each call adds 2 to
        /// ByteCount, so call it once.
        /// </summary>
        public void AddCrc()
        {
            List<byte> bytes = new List<byte>();
            bytes.Add(Command);
            bytes.Add((byte)((Address & 0xFF00) >> 8));
            bytes.Add((byte)(Address & 0x00FF));
            bytes.Add(ValueCount);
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
                (byte)(Address & 0x00FF),
                ValueCount,
            };

            if (Values != null)
            {
                // Each short widens to int, and the masks keep only its two bytes, so a negative
                // value splits the same way as its unsigned form.
                foreach (int value in Values)
                {
                    bytes.Add((byte)((value & 0xFF00) >> 8));
                    bytes.Add((byte)(value & 0x00FF));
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
