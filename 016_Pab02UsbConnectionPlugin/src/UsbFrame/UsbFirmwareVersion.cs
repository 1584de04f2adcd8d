using System.Collections.Generic;
using System.Linq;

namespace Pab02UsbConnectionPlugin.UsbFrame
{
    public class UsbFirmwareVersion
    {
        public const int Code = 2;

        public string Value { get; set; }

        /// <summary>
        /// The bytes after the code are the version numbers, shown dotted: 2, 1, 4 gives "1.4".
        /// </summary>
        public static UsbFirmwareVersion ReadUsbFrameData(UsbFrame usbFrame)
        {
            if (usbFrame.UsbFrameType != UsbFrameType.Control) return null;

            if (usbFrame.ByteData.Count == 0) return null;

            if (usbFrame.ByteData[0] != Code) return null;

            return new UsbFirmwareVersion
            {
                Value = string.Join(".", usbFrame.ByteData.Skip(1))
            };
        }

        /// <summary>
        /// A version request is the code byte alone; the reply carries the numbers.
        /// </summary>
        public static List<byte> WriteUsbFrameData()
        {
            return new List<byte> { Code };
        }
    }
}
