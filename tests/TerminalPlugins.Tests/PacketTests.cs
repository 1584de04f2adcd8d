/*
 * Checks serial packets as panels build them. Framed sets the two-byte frame header and an
 * optional CRC, then serializes the packet, so whole frames can be compared byte for byte. The
 * tests also check the length byte of the family V start packet and the console's conversion of
 * bracketed hex text into bytes.
 */
using System.Collections.Generic;
using AdStandardProtocol;
using AdStandardProtocol.SerialPacketBaseClasses;
using BasicConsolePlugin;
using Dorrador.UnicViewTerminal.Utils.Converters;
using Xunit;

namespace TerminalPlugins.Tests
{
    public class PacketTests
    {
        // What 018's and 021's GUIs do with a panel's packet before it is published.
        private static byte[] Framed(ISerialPacket packet, int frameHeader, bool crc)
        {
            // The int's low byte sits at index 0, so 0x5AA5 gives a high byte of 0x5A and a low
            // byte of 0xA5, the first two bytes of each expected frame.
            var header = frameHeader.ToBytes();
            packet.FrameHeaderHigh = header[1];
            packet.FrameHeaderLow = header[0];
            if (crc) packet.AddCrc();
            return packet.ToBytes();
        }

        [Fact]
        public void CommandPanelPacketsCarryHeaderAndCrc()
        {
            // 300 is 0x012C. Taking index 1 and then index 0 puts the high byte first, seen as
            // 0x01, 0x2C in the frame.
            var picId = 300.ToBytes();
            var changePicId = new WriteRegisterSerialPacket { Address = 0x03, ByteCount = 4, Values = new List<byte> { picId[1], picId[0] } };
            // The length byte 6 counts 0x80, the address, two value bytes and two CRC bytes:
            // 1+1+2+2.
            Assert.Equal(new byte[] { 0x5A, 0xA5, 0x06, 0x80, 0x03, 0x01, 0x2C, 0xD9, 0xA9 }, Framed(changePicId, 0x5AA5, true));

            var readVp = new ReadVpSerialPacket { Address = 0x1000, ByteCount = 4, ValueCount = 1 };
            // Read request: 0x83, the address 0x1000 as two bytes, a count of 1, and two CRC
            // bytes, which gives 6.
            Assert.Equal(new byte[] { 0x5A, 0xA5, 0x06, 0x83, 0x10, 0x00, 0x01, 0xE9, 0xA5 }, Framed(readVp, 0x5AA5, true));

            var calibrate = new WriteRegisterSerialPacket { Address = 0xEA, ByteCount = 3, Values = new List<byte> { 0x5A } };
            // Without a CRC the length is 3: 0x80, 0xEA and the value 0x5A.
            Assert.Equal(new byte[] { 0xA5, 0x5A, 0x03, 0x80, 0xEA, 0x5A }, Framed(calibrate, 0xA55A, false));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void FamilyVStartPacketLengthCountsNameAndCrc(bool crc)
        {
            // As 021's family V sender builds it: 4 file length bytes, then the file name.
            var start = new StartLibIdSerialPacketFamilyV { Values = new List<byte[]> { new byte[] { 0, 0, 0, 3 }, new[] { (byte)'a' } } };
            var bytes = Framed(start, 0x5AA5, crc);
            // Adding the CRC raises the length byte by exactly 2.
            Assert.Equal(crc ? 11 : 9, bytes[2]);
            // The length byte counts everything after the two header bytes and itself.
            Assert.Equal(bytes.Length - 3, bytes[2]);
        }

        /// <summary>
        /// Hex digit pairs inside brackets become bytes, with spaces skipped and case ignored,
        /// while text outside brackets is taken as characters, so "AT" gives 0x41, 0x54. An odd
        /// digit count, a non-hex digit or an unclosed bracket gives null.
        /// </summary>
        [Theory]
        [InlineData("[5AA5 0381 00 01]", new byte[] { 0x5A, 0xA5, 0x03, 0x81, 0x00, 0x01 })]
        [InlineData("AT[0d0A]", new byte[] { 0x41, 0x54, 0x0D, 0x0A })]
        [InlineData("[5AA5 038]", null)]
        [InlineData("[5AG5]", null)]
        [InlineData("[5AA5", null)]
        public void ConsoleTextBecomesBytes(string text, byte[] expected)
        {
            Assert.Equal(expected, BracketedHexConverter.ToBytes(text));
        }
    }
}
