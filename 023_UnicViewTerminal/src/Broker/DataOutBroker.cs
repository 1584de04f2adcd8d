/*
 * Relays outgoing data payloads from registered publishers to registered subscribers. Each
 * publisher's PayloadPublished event is routed to OnPayloadPublished, which logs the payload at
 * debug level and passes it to every subscriber other than the sender. Dispose detaches the
 * handler from all publishers and clears both lists.
 */
namespace UnicView_Terminal.Broker
{
    #region Using

    using System.Collections.Generic;
    using System.Linq;
    using Dorrador.UnicViewTerminal.PluginApi.Broking;
    using Dorrador.UnicViewTerminal.PluginApi.Broking.Payloads;
    using Serilog;

    #endregion

    public class DataOutBroker : IBroker<IDataOutPayload>
    {

        private readonly List<IPublisher<IDataOutPayload>> _publishers = new List<IPublisher<IDataOutPayload>>();
        private readonly List<ISubscriber<IDataOutPayload>> _subscribers = new List<ISubscriber<IDataOutPayload>>();

        public void AddPublisher(IPublisher<IDataOutPayload> publisher)
        {
            if (publisher == null) return;

            _publishers.Add(publisher);
            publisher.PayloadPublished += OnPayloadPublished;
        }

        public void RemovePublisher(IPublisher<IDataOutPayload> publisher)
        {
            if (publisher == null) return;
            // Detaches the handler before removing the publisher from the list; a publisher
            // registered twice needs two calls to be fully detached.
            publisher.PayloadPublished -= OnPayloadPublished;
            _publishers.Remove(publisher);
        }

        private void OnPayloadPublished(object sender, IBrokerPayloadWrapper<IDataOutPayload> payloadWrapper)
        {
            // A sender that is not a publisher yields null, so no subscriber is skipped.
            var pub = sender as IPublisher<IDataOutPayload>;
            var payload = payloadWrapper.Payload;
            Log.Debug($"DataOutBroker Payload Bytes: {payload.Bytes}");
            foreach (ISubscriber<IDataOutPayload> subscriber in _subscribers)
            {
                if (subscriber == pub) continue;
                // The incoming wrapper object itself is forwarded, so every subscriber receives
                // the same instance with the publisher's own Sender and DateTime, not a fresh
                // copy.
                subscriber.NotifySubscription(payloadWrapper);
            }
        }

        public void AddSubscriber(ISubscriber<IDataOutPayload> subscriber)
        {
            if (subscriber == null) return;
            _subscribers.Add(subscriber);
        }

        public void RemoveSubscriber(ISubscriber<IDataOutPayload> subscriber)
        {
            if (subscriber == null) return;
            _subscribers.Remove(subscriber);
        }

        public void ClearPublishers()
        {
            if (_publishers.Count < 1) return;
            foreach (IPublisher<IDataOutPayload> publisher in _publishers.ToList())
            {
                RemovePublisher(publisher);
            }
        }

        public void ClearSubscribers()
        {
            // Returns early on an empty list; otherwise a copy is iterated, since RemoveSubscriber
            // mutates _subscribers.
            if (_subscribers.Count < 1) return;
            foreach (ISubscriber<IDataOutPayload> subscriber in _subscribers.ToList())
            {
                RemoveSubscriber(subscriber);
            }
        }

        public void Dispose()
        {
            ClearPublishers();
            ClearSubscribers();
        }
    }
}
