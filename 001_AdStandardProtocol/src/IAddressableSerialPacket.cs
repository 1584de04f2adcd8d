/*
 * A packet with an address and a list of values, both of width T: byte, short or byte[] in the
 * packet classes.
 */
using System.Collections.Generic;

namespace AdStandardProtocol
{
    public interface IAddressableSerialPacket<T> : ISerialPacket
    {
        T Address { get; set; }
        List<T> Values { get; set; }
    }
}
