/*
 * Builds write-VP and read-register packets, turns them into bytes and feeds those bytes to
 * DiscreteParser, both with and without a CRC. The tests check that parsing gives back the same
 * packet, that a frame split across two calls still parses and that a frame with an unknown
 * command gives nothing.
 */
using System.Collections.Generic;
using System.Linq;
using AdStandardProtocol;
using AdStandardProtocol.SerialPacketBaseClasses;
using Xunit;

namespace Libraries.Tests
{
    public class ProtocolTests
    {
        private static WriteVpSerialPacket WriteVp(bool crc)
        {
            // ByteCount 7 counts the bytes after the length byte: the command, two address bytes
            // and two 16-bit values.
            var packet = new WriteVpSerialPacket
            {
                FrameHeaderHigh = 0x5A, FrameHeaderLow = 0xA5, Address = 0x1234,
                Values = new List<short> { 0x0001, -2 }, ByteCount = 3 + 4
            };
            if (crc) packet.AddCrc();
            return packet;
        }

        private static ReadRegisterSerialPacket ReadRegister(bool crc)
        {
            var packet = new ReadRegisterSerialPacket
            {
                FrameHeaderHigh = 0x5A, FrameHeaderLow = 0xA5, Address = 0x03, ValueCount = 2, ByteCount = 3
            };
            if (crc) packet.AddCrc();
            return packet;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void WriteVpPacketParsesBack(bool crc)
        {
            var sent = WriteVp(crc);
            var bytes = sent.ToBytes();
            // -2 goes out as FF FE, two's complement with the high byte first. With a CRC the
            // length byte reads 9 instead of 7, and only the first ten bytes are compared because
            // the CRC follows them.
            Assert.Equal(new byte[] { 0x5A, 0xA5, (byte)(crc ? 9 : 7), 0x82, 0x12, 0x34, 0x00, 0x01, 0xFF, 0xFE }, bytes.Take(10));

            // The two bytes before the frame header must be skipped.
            var parsed = Assert.Single(new DiscreteParser(0x5AA5, crc).Parse(new byte[] { 0x00, 0x11 }.Concat(bytes)));
            var vp = Assert.IsType<WriteVpSerialPacket>(parsed);
            Assert.Equal(0x1234, vp.Address);
            Assert.Equal(sent.Values, vp.Values);
            Assert.Equal(sent.Crc16, vp.Crc16);
            Assert.Equal(bytes, vp.ToBytes());
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ReadRegisterPacketParsesBackInTwoPieces(bool crc)
        {
            var bytes = ReadRegister(crc).ToBytes();
            var parser = new DiscreteParser(0x5AA5, crc);

            // The first four bytes are not a whole frame and give nothing. The parser keeps them
            // and completes the packet from the rest.
            Assert.Empty(parser.Parse(bytes.Take(4)));
            var register = Assert.IsType<ReadRegisterSerialPacket>(Assert.Single(parser.Parse(bytes.Skip(4))));
            Assert.Equal(0x03, register.Address);
            Assert.Equal(2, register.ValueCount);
            // A read request carries a count of values but no values.
            Assert.Empty(register.Values);
            Assert.Equal(bytes, register.ToBytes());
        }

        [Fact]
        public void UnknownCommandIsDropped()
        {
            // Length 3 with command 0x99, which the parser doesn't recognise, so the frame is
            // dropped.
            Assert.Empty(new DiscreteParser(0x5AA5, false).Parse(new byte[] { 0x5A, 0xA5, 0x03, 0x99, 0x01, 0x02 }));
        }
    }
}
