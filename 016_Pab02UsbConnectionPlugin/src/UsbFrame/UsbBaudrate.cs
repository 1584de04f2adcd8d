/*
 * Encodes and decodes the baud-rate record carried in configuration frames. ReadUsbFrameData
 * checks the frame and rebuilds the 32-bit rate, and WriteUsbFrameData produces the same six-byte
 * layout for sending.
 */
using System.Collections.Generic;

namespace Pab02UsbConnectionPlugin.UsbFrame
{
    public class UsbBaudrate
    {
        public const int Code = 0;

        /// <summary>
        /// 0 sets the rate, 1 asks the accessory for it.
        /// </summary>
        public byte Direction { get; set; }

        public int Value { get; set; }

        /// <summary>
        /// Layout is code, direction, then the rate as 4 bytes big-endian.
        /// </summary>
        public static UsbBaudrate ReadUsbFrameData(UsbFrame usbFrame)
        {
            if (usbFrame.UsbFrameType != UsbFrameType.Configuration) return null;

            if (usbFrame.ByteData.Count < 6) return null;

            if (usbFrame.ByteData[0] != Code) return null;

            var data = usbFrame.ByteData;
            // Example: data 00 00 00 01 C2 00 gives Direction 0 and Value 0x0001C200 = 115200.
            // Bytes after the sixth are ignored.
            return new UsbBaudrate
            {
                Direction = data[1],
                Value = (data[2] << 24) | (data[3] << 16) | (data[4] << 8) | data[5]
            };
        }

        public static List<byte> WriteUsbFrameData(UsbBaudrate usbBaudrate)
        {
            var value = usbBaudrate.Value;
            // Each cast to byte keeps only the low eight bits of the shifted value, so 115200 is
            // written as 00 01 C2 00 after the code and direction.
            return new List<byte> { Code, usbBaudrate.Direction, (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }
}
