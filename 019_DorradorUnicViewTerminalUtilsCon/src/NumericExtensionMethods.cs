/*
 * Extension methods split an int or short into bytes in little-endian order, lowest byte first, by
 * masking out each byte and shifting it down.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;

namespace Dorrador.UnicViewTerminal.Utils.Converters
{
    public static class NumericExtensionMethods
    {
        public static byte[] ToBytes(this int value)
        {
            // Example: 0x12345678 gives 78 56 34 12. The top mask is unsigned, so that expression
            // widens to long, and negative values still give bytes from 0 to 255.
            var arr = new List<byte>(new byte[]
            {
                (byte)(value & 0xFF),
                (byte)((value & 0xFF00) >> 8),
                (byte)((value & 0xFF0000) >> 16),
                (byte)((value & 0xFF000000) >> 24)
            });

            return arr.ToArray();
        }

        public static byte[] ToBytes(this short value)
        {
            var arr = new List<byte>(new byte[]
            {
                (byte)(value & 0xFF),
                (byte)((value & 0xFF00) >> 8)
            });

            return arr.ToArray();
        }
    }
}
