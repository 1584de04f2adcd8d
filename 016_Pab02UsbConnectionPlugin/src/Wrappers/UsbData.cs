using System;

namespace Pab02UsbConnectionPlugin.Wrappers
{
    public enum UsbDataEventType
    {
        Received,
        Sent
    }

    /// <summary>
    /// One USB packet as it crossed the link (report byte removed), with its direction and time.
    /// </summary>
    public class UsbData
    {
        /// <summary>
        /// First packet of a frame: 4-byte big-endian size, destination, frame type.
        /// </summary>
        public const int HeaderLength = 6;

        /// <summary>
        /// Bytes of one HID report, without the report ID.
        /// </summary>
        public const int PacketLength = 64;

        public byte[] ByteData { get; }

        public UsbDataEventType EventType { get; }

        public DateTime EventDateTime { get; }

        public UsbData(byte[] byteData, UsbDataEventType eventType, DateTime eventDateTime)
        {
            ByteData = byteData;
            EventType = eventType;
            EventDateTime = eventDateTime;
        }
    }
}
