/*
 * A publisher raises PayloadPublished, passing a wrapped payload of type T.
 */
using System;

namespace Dorrador.UnicViewTerminal.PluginApi.Broking
{
    public interface IPublisher<T>
    {
        event EventHandler<IBrokerPayloadWrapper<T>> PayloadPublished;
    }
}
