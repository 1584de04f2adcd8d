/*
 * Relays incoming data payloads from registered publishers to registered subscribers. AddPublisher
 * attaches OnPayloadPublished to the publisher's event. Each published payload is logged at debug
 * level and handed to every subscriber except the sender, inside a new wrapper. Dispose detaches
 * all publishers and empties both lists.
 */
namespace UnicView_Terminal.Broker
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dorrador.UnicViewTerminal.PluginApi.Broking;
    using Dorrador.UnicViewTerminal.PluginApi.Broking.Payloads;
    using Serilog;

    #endregion

    public class DataInBroker : IBroker<IDataInPayload>
    {

        private readonly List<IPublisher<IDataInPayload>> _publishers = new List<IPublisher<IDataInPayload>>();
        private readonly List<ISubscriber<IDataInPayload>> _subscribers = new List<ISubscriber<IDataInPayload>>();

        public void AddPublisher(IPublisher<IDataInPayload> publisher)
        {
            if (publisher == null) return;

            _publishers.Add(publisher);
            publisher.PayloadPublished += OnPayloadPublished;
        }

        public void RemovePublisher(IPublisher<IDataInPayload> publisher)
        {
            if (publisher == null) return;
            publisher.PayloadPublished -= OnPayloadPublished;
            _publishers.Remove(publisher);
        }

        private void OnPayloadPublished(object sender, IBrokerPayloadWrapper<IDataInPayload> payloadWrapper)
        {
            // When sender is not a publisher, pub is null and nothing is skipped, because null
            // subscribers are rejected on add.
            var pub = sender as IPublisher<IDataInPayload>;
            var payload = payloadWrapper.Payload;
            Log.Debug($"DataInBroker Payload Bytes: {payload.Bytes}");
            foreach (ISubscriber<IDataInPayload> subscriber in _subscribers)
            {
                if (subscriber == pub) continue;
                // Unlike the connection-state broker, the new wrapper keeps the original sender
                // and is stamped with DateTime.Now. That value is evaluated once per subscriber,
                // so timestamps within one fan-out can differ slightly.
                subscriber.NotifySubscription(new BrokerPayloadWrapper<IDataInPayload>() { Payload = payload, Sender = sender, DateTime = DateTime.Now });
            }
        }

        public void AddSubscriber(ISubscriber<IDataInPayload> subscriber)
        {
            if (subscriber == null) return;
            // A subscriber added twice is notified twice per payload.
            _subscribers.Add(subscriber);
        }

        public void RemoveSubscriber(ISubscriber<IDataInPayload> subscriber)
        {
            if (subscriber == null) return;
            _subscribers.Remove(subscriber);
        }

        public void ClearPublishers()
        {
            if (_publishers.Count < 1) return;
            // Iterates a copy because RemovePublisher shrinks _publishers.
            foreach (IPublisher<IDataInPayload> publisher in _publishers.ToList())
            {
                RemovePublisher(publisher);
            }
        }

        public void ClearSubscribers()
        {
            if (_subscribers.Count < 1) return;
            foreach (ISubscriber<IDataInPayload> subscriber in _subscribers.ToList())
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
