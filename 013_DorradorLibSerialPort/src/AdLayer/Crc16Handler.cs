/*
 * Computes a CRC-16 with reflected polynomial 0xA001 and start value 0xFFFF, processing each byte
 * low bit first, then swaps the two bytes of the result.
 */
namespace Dorrador.Lib.SerialPort.AdLayer
{
    public static class Crc16Handler
    {
        public static ushort Calculate(byte[] dataArray)
        {
            ushort crcRegister = 0xFFFF;
            int replacementByte, byteTag;
            foreach (byte t in dataArray)
            {
                crcRegister = (ushort)(crcRegister ^ t);
                for (int j = 8; j > 0; j--)
                {
                    if ((crcRegister & 1) != 0)
                    {
                        crcRegister = (ushort)((crcRegister >> 1));
                        crcRegister = (ushort)(crcRegister ^ 0xA001);
                    }
                    else
                    {
                        crcRegister = (ushort)((crcRegister >> 1));
                    }
                }
            }
            // After the swap, the register's low byte becomes the high byte of the result. An
            // empty array returns 0xFFFF, which the swap leaves unchanged.
            replacementByte = crcRegister & 0xFF00;
            byteTag = crcRegister & 0X00FF;
            crcRegister = (ushort)((replacementByte >> 8) | (byteTag << 8));
            return crcRegister;
        }
    }
}
