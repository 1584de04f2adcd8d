/*
 * Maps a packet's command byte to its type through its decimal text. A byte not in the enum, such
 * as 0x8F, yields an undefined value rather than an exception.
 */
namespace AdStandardProtocol
{
    public static class SerialPacketExtensionMethods
    {
        public static SerialPacketCommandType GetCommandType(this ISerialPacket serialPacket)
        {
            return HelperMethods.ParseSerialPacketCommandType(serialPacket.Command.ToString());
        }
    }
}
