/*
 * Plain data holder that pairs a payload of type T with its sender and a timestamp.
 */
using System;

namespace UnicView_Terminal.Broker
{
    #region Using

    using Dorrador.UnicViewTerminal.PluginApi.Broking;

    #endregion

    public class BrokerPayloadWrapper<T> : IBrokerPayloadWrapper<T>
    {
        public object Sender { get; set; }
        public DateTime DateTime { get; set; }
        public T Payload { get; set; }
    }
}
