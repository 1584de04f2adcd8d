/*
 * Static helpers convert between text and bytes: ASCII encoding of strings, reading and writing
 * hex pairs, and decoding bytes with Windows code page 1252.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Dorrador.UnicViewTerminal.Utils.Converters
{
    public class StringConverters
    {
        public static byte[] StringToByteArray(string text)
        {
            return Encoding.ASCII.GetBytes(text);
        }

        public static IEnumerable<byte> HexadecimalStringToByteArray(string hexText)
        {
            // Each pair of characters becomes one byte, and an odd last character is dropped, so
            // "ABC" yields only 0xAB.
            var numberChars = hexText.Length / 2;
            var bytes = new byte[numberChars];

            for (var i = 0; i < numberChars; i++)
            {
                bytes[i] = Convert.ToByte(hexText.Substring(i * 2, 2), 16);
            }

            return bytes;
        }


        public static string ByteArrayToHexadecimalString(IEnumerable<byte> bytes)
        {
            // Bytes are separated by spaces, so {0x0A, 0xFF} becomes "0A FF", while
            // HexadecimalStringToByteArray reads unbroken pairs.
            return string.Join(" ", bytes.Select(x => string.Format("{0:X2}", x)).ToList());
        }

        public static string BytesToStringAscii1252(IEnumerable<byte> bytes)
        {
            return Encoding.GetEncoding(1252).GetString(bytes.ToArray());
        }

        public static string ByteToStringAscii1252(byte singleByte)
        {
            return Encoding.GetEncoding(1252).GetString(new byte[] {singleByte});
        }


    }
}
