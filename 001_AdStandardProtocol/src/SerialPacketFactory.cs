/*
 * Creates the empty packet object for a command, either from a command type or from two flags: VP
 * or register, and read or write. ContinuousParser uses the command-type overload after checking
 * the byte against its accepted commands.
 */
using System;
using AdStandardProtocol.SerialPacketBaseClasses;

namespace AdStandardProtocol
{
    internal static class SerialPacketFactory
    {
        /// <summary>
        /// All four flag combinations set a type, so Null never reaches the other overload from
        /// here.
        /// </summary>
        internal static ISerialPacket GetSerialPacket(bool isVpCommand, bool isReadCommand)
        {
            SerialPacketCommandType commandType = SerialPacketCommandType.Null;

            if (!isVpCommand && !isReadCommand)
                commandType = SerialPacketCommandType.WriteReg;
            if (!isVpCommand && isReadCommand)
                commandType = SerialPacketCommandType.ReadReg;
            if (isVpCommand && !isReadCommand)
                commandType = SerialPacketCommandType.WriteVp;
            if (isVpCommand && isReadCommand)
                commandType = SerialPacketCommandType.ReadVp;
            
            return GetSerialPacket(commandType);
        }

        internal static ISerialPacket GetSerialPacket(SerialPacketCommandType commandType)
        {
            ISerialPacket serialMessage = null;
            switch (commandType)
            {
                case SerialPacketCommandType.WriteReg:
                    serialMessage = new WriteRegisterSerialPacket();
                    break;
                case SerialPacketCommandType.ReadReg:
                    serialMessage = new ReadRegisterSerialPacket();
                    break;
                case SerialPacketCommandType.WriteVp:
                    serialMessage = new WriteVpSerialPacket();
                    break;
                case SerialPacketCommandType.ReadVp:
                    serialMessage = new ReadVpSerialPacket();
                    break;
                // WriteCurve has no packet class, so the result is null for it.
                case SerialPacketCommandType.WriteCurve:
                    break;
                // Null and any value outside the enum throw ArgumentOutOfRangeException.
                default:
                    throw new ArgumentOutOfRangeException(nameof(commandType), commandType, null);
            }

            return serialMessage;
        }
    }
}
