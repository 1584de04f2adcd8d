/*
 * Read-only contract exposing outgoing data as an enumerable byte sequence.
 */
using System.Collections.Generic;

namespace Dorrador.UnicViewTerminal.PluginApi.Broking.Payloads
{
    public interface IDataOutPayload 
    {
        IEnumerable<byte> Bytes { get;  }
    }
}
