/*
 * Wraps a ContinuousParser with no timeout and turns its event into a return value. Each Parse
 * call starts a fresh list, feeds the bytes and returns the packets completed during that call.
 * Calls must not overlap, since the list is a shared field.
 */
using System.Collections.Generic;

namespace AdStandardProtocol
{
    public class DiscreteParser
    {
        /// <summary>
        /// Keeps its state between Parse calls, so a frame split across two calls is returned by
        /// the second one.
        /// </summary>
        private ContinuousParser _streamParser;
        
        private List<ISerialPacket> _parsedSerialPackets;

        public DiscreteParser(short frameHeader, bool useCrc)
        {
            _streamParser = new ContinuousParser(frameHeader, useCrc);
            _streamParser.SerialPacketParsed += _streamParser_SerialPacketParsed;
        }

        /// <summary>
        /// Parses a bytes and returns the serial messages which they belong to.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public List<ISerialPacket> Parse(IEnumerable<byte> data)
        {
            _parsedSerialPackets = new List<ISerialPacket>();
            _streamParser.AddBytes(data);
            return _parsedSerialPackets;
        }

        private void _streamParser_SerialPacketParsed(object sender, ISerialPacket e)
        {
            _parsedSerialPackets.Add(e);
        }
    }
}
