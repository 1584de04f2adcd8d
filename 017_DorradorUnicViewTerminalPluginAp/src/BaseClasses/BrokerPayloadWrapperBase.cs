/*
 * Wraps one published payload with the sending object and a timestamp, which the constructor fills
 * in at creation.
 */
using Dorrador.UnicViewTerminal.PluginApi.Broking;
using System;

namespace Dorrador.UnicViewTerminal.PluginApi.BaseClasses
{
    public sealed class BrokerPayloadWrapperBase<T> : IBrokerPayloadWrapper<T>
    {
        public object Sender { get; set; }

        public DateTime DateTime { get; set; }

        public T Payload { get; set; }

        public BrokerPayloadWrapperBase()
        {
            // Local time, not UTC; the public setter lets callers overwrite it.
            this.DateTime = DateTime.Now;
        }
    }
}
