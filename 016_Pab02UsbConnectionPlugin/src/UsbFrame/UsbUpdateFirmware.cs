/*
 * Builds the code-0 control request and decodes its reply into a string made from the next 16
 * payload bytes.
 */
using System.Collections.Generic;
using System.Text;
using Serilog;

namespace Pab02UsbConnectionPlugin.UsbFrame
{
    public class UsbUpdateFirmware
    {
        public const int Code = 0;

        public string Value { get; set; }

        public static UsbUpdateFirmware ReadUsbFrameData(UsbFrame usbFrame)
        {
            if (usbFrame.UsbFrameType != UsbFrameType.Control) return null;

            if (usbFrame.ByteData.Count == 0)
            {
                Log.Information("usbFrame.ByteData.Count == 0");
                return null;
            }

            if (usbFrame.ByteData[0] != Code) return null;

            var stringBuilder = new StringBuilder();

            // The reply must hold at least 17 bytes; each byte is appended as its decimal number
            // with no separator, so bytes 1 and 23 give "123".
            for (var counter = 0; counter < 16; counter++)
            {
                stringBuilder.Append(usbFrame.ByteData[counter+1]);
            }

            return new UsbUpdateFirmware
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
