/*
 * Adds the value-count byte that read frames carry right after the address.
 */
namespace AdStandardProtocol
{
    public interface IReadSerialPacket : ISerialPacket
    {
        byte ValueCount { get; set; }
    }
}
