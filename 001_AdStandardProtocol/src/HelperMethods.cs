/*
 * Turns a name or a decimal number string into a SerialPacketCommandType. Enum.Parse throws on
 * unknown names but accepts numbers outside the enum.
 */
using System;

namespace AdStandardProtocol
{
    public class HelperMethods
    {
        public static SerialPacketCommandType ParseSerialPacketCommandType(string serialPacketCommandTypeString)
        {
            return (SerialPacketCommandType)Enum.Parse(typeof(SerialPacketCommandType),
                    serialPacketCommandTypeString);
        }
    }
}
