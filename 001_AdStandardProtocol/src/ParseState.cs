/*
 * Stages of ContinuousParser, in the order a frame's bytes are read: header, count, command,
 * address, value count, values, CRC.
 */
namespace AdStandardProtocol
{
    public enum ParseState
    {
        WaitingForHeaderHigh,
        WaitingForHeaderLow,
        WaitingForByteCount,
        WaitingForCommand,
        WaitingForBytes,
        WaitingForAddress,
        WaitingForValueCount,
        WaitingForValues,
        WaitingForCrc
    }
}
