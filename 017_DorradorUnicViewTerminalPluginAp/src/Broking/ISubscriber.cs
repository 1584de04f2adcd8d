/*
 * A subscriber is handed wrapped payloads of type T through NotifySubscription.
 */
namespace Dorrador.UnicViewTerminal.PluginApi.Broking
{
    public interface ISubscriber<T>
    {
        void NotifySubscription(IBrokerPayloadWrapper<T> brokerPayloadWrapper);
    }
}
