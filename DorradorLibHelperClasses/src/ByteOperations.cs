namespace Dorrador.Lib.HelperClasses
{
    /// <summary>
    /// Builds and splits big-endian values of the binary records.
    /// </summary>
    public static class ByteOperations
    {
        public static short ToInt16(byte msb, byte lsb)
        {
            return (short)((msb << 8) | lsb);
        }

        public static int ToInt32(byte b3, byte b2, byte b1, byte b0)
        {
            return (b3 << 24) | (b2 << 16) | (b1 << 8) | b0;
        }

        /// <summary>
        /// Byte idx of value counted from the least significant one.
        /// </summary>
        public static byte ToByte(int value, int idx)
        {
            return value.GetByte(idx);
        }
    }
}
