/*
 * Tests the plug-in's USB framing. It splits a message into packets and parses them back into one
 * frame. It writes and reads the model and baudrate frame data. It also refreshes a wrapper when
 * no accessory is attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pab02UsbConnectionPlugin.UsbFrame;
using Pab02UsbConnectionPlugin.Wrappers;
using Xunit;

namespace UsbPlugin.Tests
{
    public class UsbFrameTests
    {
        [Fact]
        public void LongMessageIsSplitIntoPacketsAndJoinedBack()
        {
            var message = Enumerable.Range(0, 100).Select(i => (byte)i).ToList();
            var packets = UsbFrameParser.GetUsbPackets(UsbFrameType.Message, message, 3);

            // 100 data bytes plus a 6-byte header make 106, split into a full 64-byte packet and
            // 42 bytes.
            Assert.Equal(new[] { 64, 42 }, packets.Select(p => p.Count));
            // The first packet opens with 106 in four bytes, high bytes first, then origin 3, then
            // the frame type.
            Assert.Equal(new byte[] { 0, 0, 0, 106, 3, (byte)UsbFrameType.Message }, packets[0].Take(6));

            var parser = new UsbFrameParser();
            var frames = new List<UsbFrame>();
            parser.UsbMessageArrived += (s, f) => frames.Add(f);
            // Throwing here fails the test if any packet is taken for a control frame.
            parser.UsbControlArrived += (s, f) => throw new InvalidOperationException();
            foreach (var packet in packets)
                parser.InsertUsbData(new UsbData(packet.ToArray(), UsbDataEventType.Received, DateTime.Now));

            // The two packets join into a single frame with the original bytes and origin.
            var frame = Assert.Single(frames);
            Assert.Equal(message, frame.ByteData);
            Assert.Equal(3, frame.OriginDestination);
        }

        [Fact]
        public void MessageThatFillsItsLastPacketGetsNoEmptyPacket()
        {
            // 58 + 64 data bytes plus the 6-byte header fill exactly 128 bytes, two whole packets,
            // and no third empty one follows.
            var packets = UsbFrameParser.GetUsbPackets(UsbFrameType.Message, Enumerable.Repeat((byte)1, 58 + 64).ToList(), 3);

            Assert.Equal(new[] { 64, 64 }, packets.Select(p => p.Count));
        }

        [Fact]
        public void ModelReplyIsReadOnlyFromControlFrames()
        {
            var reply = UsbModel.WriteUsbFrameData();
            reply.AddRange(new byte[] { (byte)'P', (byte)'2' });

            // The reply is the written request bytes with "P2" appended. The same bytes give "P2"
            // as a control frame and null as a message frame.
            Assert.Equal("P2", UsbModel.ReadUsbFrameData(new UsbFrame { UsbFrameType = UsbFrameType.Control, ByteData = reply }).Value);
            Assert.Null(UsbModel.ReadUsbFrameData(new UsbFrame { UsbFrameType = UsbFrameType.Message, ByteData = reply }));
        }

        [Fact]
        public void BaudrateIsWrittenAndReadBack()
        {
            // 892900 is larger than 65535, so reading it back shows the field holds more than two
            // bytes.
            var data = UsbBaudrate.WriteUsbFrameData(new UsbBaudrate { Direction = 1, Value = 892900 });
            var read = UsbBaudrate.ReadUsbFrameData(new UsbFrame { UsbFrameType = UsbFrameType.Configuration, ByteData = data });

            Assert.Equal(892900, read.Value);
            Assert.Equal(1, read.Direction);
        }

        [Fact]
        public void WrapperWithoutAccessoryReportsNotConnected()
        {
            var wrapper = new UsbWrapper("16c0", "05df");
            UsbConnectionInfo info = null;
            wrapper.UsbConnectionRefreshed += (s, i) => info = i;

            // The event must fire during RefreshConnection; otherwise info stays null and the
            // assertion throws on null.
            wrapper.RefreshConnection();

            Assert.False(info.IsConnected);
        }
    }
}
