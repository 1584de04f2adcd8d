/*
 * Requests and decodes a model string: the request is the single code byte 1, and the reply is a
 * control frame with that code followed by text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Pab02UsbConnectionPlugin.UsbFrame
{
    public class UsbModel
    {
        public const int Code = 1;

        public string Value { get; set; }

        public static UsbModel ReadUsbFrameData(UsbFrame usbFrame)
        {
            if (usbFrame.UsbFrameType != UsbFrameType.Control) return null;

            if (usbFrame.ByteData.Count==0) return null;

            if (usbFrame.ByteData[0] != Code) return null;

            var stringBuilder = new StringBuilder();

            foreach (var c in  usbFrame.ByteData.Skip(1).ToList())
            {
                // Each byte becomes one char by its numeric value, with no text encoding applied.
                stringBuilder.Append((char)c);
            }

            return new UsbModel
            {
                Value = stringBuilder.ToString()
            };
        }

        public static List<byte> WriteUsbFrameData()
        {
            return new List<byte> { Code };
        }
    }
}
