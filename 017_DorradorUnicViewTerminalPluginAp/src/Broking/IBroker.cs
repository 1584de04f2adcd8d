/*
 * Declares adding and removing publishers and subscribers for payload type T; no publish method is
 * declared here.
 */
namespace Dorrador.UnicViewTerminal.PluginApi.Broking
{
    public interface IBroker<T>
    {
        void AddPublisher(IPublisher<T> publisher);
        void RemovePublisher(IPublisher<T> publisher);

        void AddSubscriber(ISubscriber<T> subscriber);
        void RemoveSubscriber(ISubscriber<T> subscriber);
    }
}
