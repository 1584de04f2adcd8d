/*
 * Packet with command 0x85. It writes fixed literal prefix bytes, then every array in Values in
 * order, then an optional CRC. ByteCount leaves out the length of Values[1], which ToBytes adds
 * when writing the count.
 */
using System.Collections.Generic;
using System.Linq;

namespace AdStandardProtocol.SerialPacketBaseClasses
{
    public class StartLibIdSerialPacketFamilyV : IAddressableSerialPacket<byte[]>
    {

        public byte FrameHeaderHigh { get; set; }
        public byte FrameHeaderLow { get; set; }
        public byte ByteCount { get; set; } = 0x08;
        public byte Command { get; set; } = 0x85;
        /// <summary>
        /// ToBytes and AddCrc write the literals 0x85 0x01 0x5A 0xA5 rather than Command and
        /// Address, so changing these properties does not change the frame.
        /// </summary>
        public byte[] Address { get; set; } = { 0x01, 0x5A, 0xA5 };

        public List<byte[]> Values { get; set; } = new List<byte[]>();

        public int? Crc16 { get; set; }

        /// <summary>
        /// Calculate and add Crc16 to bytes
        /// </summary>
        public void AddCrc()
        {
            // Values needs at least two arrays, because Values[1] is read. The CRC covers the four
            // literal bytes plus all the value arrays.
            List<byte> bytes = new List<byte>();
            int dataLength = Values[1].Length;

            bytes.AddRange(new byte[] { 0x85, 0x01, 0x5A, 0xA5 });

            Values.ForEach(x => bytes.AddRange(x));
            Crc16 = ErrorChecking.CalculateCrc16(bytes);
            ByteCount += 2;
        }

        public byte[] ToBytes()
        {
            // Example: the default count 8, plus 2 from AddCrc, plus a 4-byte Values[1] gives a
            // written count of 14; the byte cast wraps past 255.
            List<byte> bytes = new List<byte>
            {
                FrameHeaderHigh,
                FrameHeaderLow,
                (byte)(ByteCount + Values[1].Length)
            };

            bytes.AddRange(new byte[] { 0x85, 0x01, 0x5A, 0xA5 });

            Values.ForEach(x => bytes.AddRange(x));

            if (Crc16 != null)
            {
                bytes.Add((byte)((Crc16 & 0xFF00) >> 8));
                bytes.Add((byte)(Crc16 & 0x00FF));
            }

            return bytes.ToArray();
        }
    }
}
