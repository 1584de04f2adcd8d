/*
 * Read register frame: header, byte count, command 0x81, one-byte address, value count, one byte
 * per value, then an optional CRC. The same class holds frames parsed by ContinuousParser and
 * frames built for sending.
 */
using System.Collections.Generic;
using System.Linq;

namespace AdStandardProtocol.SerialPacketBaseClasses
{
    public class ReadRegisterSerialPacket : IAddressableSerialPacket<byte>, IReadSerialPacket
    {
        public byte FrameHeaderHigh { get; set; }
        public byte FrameHeaderLow { get; set; }
        public byte ByteCount { get; set; }
        /// <summary>
        /// The command is fixed, and assignments to it are ignored.
        /// </summary>
        public byte Command { get => 0x81; set { } }
        public byte Address { get; set; }
        public List<byte> Values { get; set; } = new List<byte>();

        public byte ValueCount { get; set; }

        public int? Crc16 { get; set; }

        /// <summary>
        /// The CRC covers the command through the values, not the header or count. The call adds 2
        /// to ByteCount, so set ByteCount without the CRC first and call this once, after the other
        /// fields are final.
        /// </summary>
        public void AddCrc()
        {
            List<byte> bytes = new List<byte>
            {
                Command,
                Address,
                ValueCount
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
                Address,
                ValueCount
            };

            if (Values != null)
            {
                foreach (var value in Values)
                {
                    bytes.Add(value);
                }
            }

            // Written high byte first; after CalculateCrc16's swap this sends the computed low
            // byte first.
            if (Crc16 != null)
            {
                bytes.Add((byte)((Crc16 & 0xFF00) >> 8));
                bytes.Add((byte)(Crc16 & 0x00FF));
            }

            return bytes.ToArray();
        }
    }
}
