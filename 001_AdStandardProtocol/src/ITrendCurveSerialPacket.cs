/*
 * Contract for a packet with a channel count and one int value list per channel.
 */
using System.Collections.Generic;

namespace AdStandardProtocol
{
    public interface ITrendCurveSerialPacket : ISerialPacket
    {
        byte Channels { get; set; }
        List<List<int>> ChannelValues { get; set; }
    }
}
