/*
 * Implements IDataOutPayload with a settable byte sequence, while the interface exposes Bytes
 * read-only.
 */
using Dorrador.UnicViewTerminal.PluginApi.Broking.Payloads;
using System.Collections.Generic;

namespace Dorrador.UnicViewTerminal.PluginApi.BaseClasses.Payloads
{
    public class DataOutPayloadBase : IDataOutPayload
    {
        public IEnumerable<byte> Bytes { get; set; }
    }
}
