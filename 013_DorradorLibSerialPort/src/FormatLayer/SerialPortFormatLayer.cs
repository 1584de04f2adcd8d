using System;
using System.Linq;
using System.Text;

namespace Dorrador.Lib.SerialPort.FormatLayer
{
    public static class SerialPortFormatLayer
    {
        /// <summary>
        /// Converts an integer into a valid Hex string while being able to specify the length of the string in bytes.
        /// If the number is outside the range of the byte length it is truncated. For example, if the byte Length is specified as
        /// 2 Bytes but the inputted number is larger than 65535, then the hex string will just return the 65535.
        /// </summary>
        /// <param name="intNumber"></param>
        /// <param name="byteLength"></param>
        /// <returns></returns>
        public static string ToHexString(int intNumber, int byteLength)
        {
            if (byteLength < 1)
            {
                byteLength = 1;
            }

            // Because of the int cast, byteLength 4 overflows maxValue, so every value above 3
            // bytes gets clamped wrongly; 1 byte gives 255 and 2 bytes gives 65535.
            int maxValue = (int)Math.Pow(2, byteLength * 8) - 1;

            if (intNumber > maxValue)
            {
                intNumber = maxValue;
            }

            if (intNumber < 0)
            {
                intNumber = 0;
            }

            // The string is padded to two digits per byte, so 10 with byteLength 2 gives "000A".
            return intNumber.ToString("X" + (2 * byteLength));
        }

        /// <summary>
        /// Converts an integer into a valid Hex string while being able to specify the length of the string in bytes.
        /// If the number is outside the range of the byte length it is truncated. For example, if the byte Length is specified as
        /// 2 Bytes but the inputted number is larger than 65535, then the hex string will just return the 65535.
        /// </summary>
        /// <param name="decNumber"></param>
        /// <param name="byteLength"></param>
        /// <returns></returns>
        public static string ToHexString(decimal decNumber, int byteLength)
        {
            if (byteLength < 1)
            {
                byteLength = 1;
            }

            decimal maxValue = (decimal)Math.Pow(2, byteLength * 8) - 1;

            if (decNumber > maxValue)
            {
                decNumber = maxValue;
            }

            if (decNumber < 0)
            {
                decNumber = 0;
            }

            // The decimal part is dropped, so 10.9 with one byte gives "0A".
            return ((ulong)decNumber).ToString("X" + (2 * byteLength));
        }

        /// <summary>
        /// Converts the inputed string into a sequence of Hex representing the input string.
        /// 
        /// For example: ToHexString("10") would result in the hex string: 0x3130
        /// 
        /// This is needed because 10 is the decimal representation of 0x0A and the ASCII representation of 0x3130
        /// 
        /// </summary>
        /// <param name="asciiString"></param>
        /// <returns></returns>
        public static string ToHexString(string asciiString)
        {
            string hexString = "";
            var byteString = Encoding.ASCII.GetBytes(asciiString);
            foreach (var item in byteString)
            {
                // Each ASCII byte becomes two hex digits, so "10" gives "3130".
                hexString += item.ToString("X2");
            }
            return hexString;
        }

        public static byte[] ToByteArray(int intNumber, int byteLength)
        {
            // just don't allow more then 4 bytes. It's the same if you type ("X8")
            if (byteLength > 4) { byteLength = 4; }
            if (byteLength < 1) { byteLength = 1; }

            int maxValue = (int)Math.Pow(2, byteLength * 8) - 1;

            if (intNumber > maxValue)
            {
                intNumber = maxValue;
            }

            if (intNumber < 0)
            {
                intNumber = 0;
            }

            var bytes = BitConverter.GetBytes(intNumber);

            // Reversing gives big-endian order, and the skip then keeps the low-order bytes; 258
            // with two bytes gives 01 02.
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);

            bytes = bytes.Skip(4 - byteLength).ToArray();
            return bytes;
        }

        public static byte[] ToByteArray(decimal decNumber, int byteLength)
        {
            // just don't allow more then 4 bytes. It's the same if you type ("X8")
            if (byteLength > 4) { byteLength = 4; }
            if (byteLength < 1) { byteLength = 1; }

            decimal maxValue = (decimal)Math.Pow(2, byteLength * 8) - 1;

            if (decNumber > maxValue)
            {
                decNumber = maxValue;
            }

            if (decNumber < 0)
            {
                decNumber = 0;
            }

            // Any fraction is truncated before the bytes are taken, the same as in the int
            // overload.
            var bytes = BitConverter.GetBytes((uint)decNumber);

            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);

            bytes = bytes.Skip(4 - byteLength).ToArray();
            return bytes;
        }

        public static byte[] ToByteArray(string asciiString)
        {
            return Encoding.ASCII.GetBytes(asciiString);
        }
    }
}
