namespace Dorrador.Lib.HelperClasses
{
    /// <summary>
    /// Swaps byte order, for files that store values big-endian.
    /// </summary>
    public static class EndiannessConverter
    {
        public static ushort ReverseBytes(ushort value)
        {
            // 0x1234 becomes 0x3412. The cast drops the bits shifted past 16.
            return (ushort)((value >> 8) | (value << 8));
        }

        public static short ReverseBytes(short value)
        {
            // Works on the bit pattern, so the sign moves with its byte.
            return (short)ReverseBytes((ushort)value);
        }

        public static uint ReverseBytes(uint value)
        {
            // 0x12345678 becomes 0x78563412.
            return (value >> 24) | ((value >> 8) & 0xFF00) | ((value << 8) & 0xFF0000) | (value << 24);
        }
    }
}
