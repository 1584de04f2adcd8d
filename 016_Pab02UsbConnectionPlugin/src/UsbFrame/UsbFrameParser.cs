/*
 * Splits outgoing payloads into fixed-size USB packets and reassembles incoming packets into
 * UsbFrame objects. The first packet starts with a six-byte header: a four-byte total length with
 * the high byte first, a destination byte and a frame-type byte. Later packets carry payload only.
 * InsertUsbData keeps the partial frame and its counters between calls, so packets must arrive in
 * order from one stream. When the payload is complete, it raises the event for the frame type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pab02UsbConnectionPlugin.Wrappers;
using Serilog;

namespace Pab02UsbConnectionPlugin.UsbFrame
{
    #region Usb Frame Parser

    public class UsbFrameParser
    {
        #region Constructor and Destructor

        public UsbFrameParser()
        {
        }

        #endregion

        #region Private declarations

        /// <summary>
        /// Payload bytes expected for the current frame, header excluded, and bytes collected so
        /// far; both carry over between calls.
        /// </summary>
        private uint _expectedBytes;
        private uint _receivedBytes;

        #endregion

        #region public Properties and Methods

        /// <summary>
        /// True from a frame's first packet until its last; setting it false makes the next packet
        /// be read as a new header.
        /// </summary>
        public bool ParsingInProgress { get; set; }

        public event EventHandler<UsbFrame> UsbControlArrived;

        public event EventHandler<UsbFrame> UsbConfigurationArrived;

        public event EventHandler<UsbFrame> UsbMessageArrived;

        public void InsertUsbData(UsbData usbData)
        {
            var index = 0;
            if (!ParsingInProgress)
            {
                ParsingInProgress = true;

                var expectedByteData = new byte[4];
                Array.Copy(usbData.ByteData, expectedByteData, 4);
                // Reversal turns the high-byte-first length into the byte order BitConverter reads
                // on a little-endian machine.
                Array.Reverse(expectedByteData);

                _receivedBytes = 0;
                // The length field counts the header too, so the header is subtracted to leave the
                // payload size.
                _expectedBytes = BitConverter.ToUInt32(expectedByteData, 0) - UsbData.HeaderLength;

                index = UsbData.HeaderLength;

                lock (_usbFrame)
                {
                    // Byte 5 is parsed as a numeric enum value; a number with no matching
                    // UsbFrameType still parses, and that frame completes without raising any
                    // event.
                    _usbFrame = new UsbFrame
                    {
                        OriginDestination = usbData.ByteData[4],
                        UsbFrameType = (UsbFrameType) Enum.Parse(typeof(UsbFrameType), usbData.ByteData[5].ToString()),
                        EventType = usbData.EventType,
                        EventDateTime = usbData.EventDateTime
                    };
                }
            }

            while (_receivedBytes < _expectedBytes)
            {
                try
                {
                    // Stops at the end of this packet; the rest of the payload is read from index
                    // 0 on the next call.
                    if (index >= UsbData.PacketLength) break;

                    lock (_usbFrame)
                    {
                        _usbFrame.ByteData.Add(usbData.ByteData[index]);
                        index++;
                        _receivedBytes++;
                    }
                }
                catch (IndexOutOfRangeException exception)
                {
                    // A packet shorter than expected ends this call early, and the counters keep
                    // the progress for the next packet.
                    Log.Debug(exception, "'IndexOutOfRangeException' ignored in 'UsbFrameParser.InsertUsbData'.");
                    break;
                }
                catch (Exception exception)
                {
                    Log.Error(exception.Message);
                    throw;
                }
            }

            if (_receivedBytes < _expectedBytes) return;

            ParsingInProgress = false;
            switch (_usbFrame.UsbFrameType)
            {
                case UsbFrameType.Control:
                    UsbControlArrived?.Invoke(this, _usbFrame);
                    break;

                case UsbFrameType.Configuration:
                    UsbConfigurationArrived?.Invoke(this, _usbFrame);
                    break;

                case UsbFrameType.Message:
                    UsbMessageArrived?.Invoke(this, _usbFrame);
                    break;
            }
        }

        /// <summary>
        /// The first packet takes the header plus up to PacketLength minus HeaderLength payload
        /// bytes, and each later packet takes up to PacketLength bytes; 100 payload bytes give a
        /// size field of 100 + HeaderLength.
        /// </summary>
        public static List<List<byte>> GetUsbPackets(UsbFrameType usbFrameType, List<byte> data,byte destination)
        {
            var usbPackets = new List<List<byte>>();

            var headerBytes = new List<byte>();

            var size = data.Count + UsbData.HeaderLength;

            headerBytes.Add((byte) ((size & 0xFF000000) >> 24));
            headerBytes.Add((byte) ((size & 0x00FF0000) >> 16));
            headerBytes.Add((byte) ((size & 0x0000FF00) >> 8));
            headerBytes.Add((byte) ((size & 0x000000FF)));

            headerBytes.Add(destination);
            
            headerBytes.Add((byte) usbFrameType);

            var packet = new List<byte>();
            packet.AddRange(headerBytes);

            
            int count = data.Count;
            var spaceLeft = UsbData.PacketLength - UsbData.HeaderLength;
            for (var index = 0; index < count; index++)
            {
                packet.Add(data[index]);
                spaceLeft--;

                if (spaceLeft < 1)
                {
                    spaceLeft = UsbData.PacketLength;

                    usbPackets.Add(packet);
                    packet = new List<byte>();
                }

                // Adds the last, partly filled packet; a packet that filled up exactly on the last
                // byte was already added, and the empty one after it is skipped.
                if (index + 1 >= count && packet.Count > 0)
                {
                    usbPackets.Add(packet);
                }
            }

            return usbPackets;
        }


        #endregion

        #region Private declarations
        private UsbFrame _usbFrame = new UsbFrame();
        #endregion

    }

    #endregion
}
