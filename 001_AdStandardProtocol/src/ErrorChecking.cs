/*
 * Computes a CRC-16 in the Modbus form: reflected polynomial 0xA001, starting value 0xFFFF. Empty
 * input returns 0xFFFF.
 */
using System.Collections.Generic;

namespace AdStandardProtocol
{
    public class ErrorChecking
    {
        public static int CalculateCrc16(IEnumerable<byte> bytes)
        {
            ushort crc = 0xFFFF;
            foreach (byte data in bytes)
            {
                crc ^= data;
                for (int i = 8; i > 0; i--)
                {
                    if ((crc & 0x0001) != 0)
                    {
                        crc >>= 1;
                        crc ^= 0xA001;
                    }
                    else
                    {
                        crc >>= 1;
                    }
                    
                }
            }
            
            // Packets write Crc16 high byte first, so this swap makes the low CRC byte go out
            // first. A computed 0x1234 is returned as 0x3412 and sent as 0x34, 0x12.
            int highByte = crc & 0xFF00;
            int lowByte = crc & 0x00FF;
            // CRC value is sent lowByte first, thus swap bytes
            crc = (ushort) ((highByte >> 8) | (lowByte << 8));
            return crc;
        }
    }
}
