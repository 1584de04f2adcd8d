/*
 * Envelope for a payload of type T, with its sender and a timestamp.
 */
using System;

namespace Dorrador.UnicViewTerminal.PluginApi.Broking
{
    public interface IBrokerPayloadWrapper<T>
    {
        object Sender { get; set; }

        DateTime DateTime { get; set; }

        T Payload { get; set; }
    }
}
