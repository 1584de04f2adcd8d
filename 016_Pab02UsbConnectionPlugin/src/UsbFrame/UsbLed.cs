/*
 * Encodes and decodes an LED control payload: code byte 3, then direction, address, mode and value
 * bytes.
 */
using System.Collections.Generic;

namespace Pab02UsbConnectionPlugin.UsbFrame
{
    public class UsbLed
    {
        public const int Code = 3;

        public byte Direction { get; set; }

        public byte Address { get; set; }

        public bool Mode { get; set; }

        public bool Value { get; set; }

        /// <summary>
        /// Returns null for non-control frames or another code; bytes 0 to 4 must be present, and
        /// any nonzero mode or value reads as true.
        /// </summary>
        public static UsbLed ReadUsbFrameData(UsbFrame usbFrame)
        {
            if (usbFrame.UsbFrameType != UsbFrameType.Control) return null;

            if (usbFrame.ByteData[0] != Code) return null;

            return new UsbLed
            {
                Direction = usbFrame.ByteData[1],
                Address = usbFrame.ByteData[2],
                Mode = usbFrame.ByteData[3] != 0,
                Value = usbFrame.ByteData[4] != 0
            };
        }

        public static List<byte> WriteUsbFrameData(UsbLed usbLed)
        {
            // Mirrors the read layout, writing each flag as 1 or 0.
            return new List<byte> { Code, usbLed.Direction, usbLed.Address, usbLed.Mode?(byte)1:(byte)0,usbLed.Value?(byte)1:(byte)0 };
        }
    }
}
