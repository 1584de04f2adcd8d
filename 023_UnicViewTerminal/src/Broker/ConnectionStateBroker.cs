/*
 * Relays connection-state payloads from registered publishers to registered subscribers.
 * AddPublisher attaches OnPayloadPublished to each publisher's PayloadPublished event. When that
 * event fires, the payload is logged and handed to every subscriber except the sender, inside a
 * new wrapper. PublishPayloadManually runs the same fan-out for callers that are not hooked
 * publishers. Dispose detaches the handler from all publishers and empties both lists.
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

    public class ConnectionStateBroker : IBroker<IConnectionStatePayload>
    {

        /// <summary>
        /// Kept so ClearPublishers can detach the handler from every publisher it was attached to;
        /// a publisher added twice appears twice and has the handler attached twice.
        /// </summary>
        private readonly List<IPublisher<IConnectionStatePayload>> _publishers = new List<IPublisher<IConnectionStatePayload>>();
        private readonly List<ISubscriber<IConnectionStatePayload>> _subscribers = new List<ISubscriber<IConnectionStatePayload>>();

        public void AddPublisher(IPublisher<IConnectionStatePayload> publisher)
        {
            if (publisher == null) return;

            _publishers.Add(publisher);
            publisher.PayloadPublished += OnPayloadPublished;
        }

        public void RemovePublisher(IPublisher<IConnectionStatePayload> publisher)
        {
            if (publisher == null) return;
            publisher.PayloadPublished -= OnPayloadPublished;
            _publishers.Remove(publisher);
        }

        /// <summary>
        /// Gives the same fan-out as OnPayloadPublished without going through an event. If sender
        /// is not a publisher, pub is null and no subscriber is skipped, since AddSubscriber never
        /// stores null.
        /// </summary>
        public void PublishPayloadManually(object sender, IBrokerPayloadWrapper<IConnectionStatePayload> payloadWrapper)
        {
            var pub = sender as IPublisher<IConnectionStatePayload>;
            var payload = payloadWrapper.Payload;
            Log.Information($"ConnectionStateBroker: IsConnected={payload.IsConnected} Baudrate={payload.Baudrate}");
            foreach (ISubscriber<IConnectionStatePayload> subscriber in _subscribers)
            {
                // Reference check, so a component that both publishes and subscribes does not
                // receive its own update back.
                if (subscriber == pub) continue;
                // The new wrapper carries only Payload; Sender and DateTime stay at their defaults
                // (null and DateTime.MinValue).
                subscriber.NotifySubscription(new BrokerPayloadWrapper<IConnectionStatePayload>() { Payload = payload });
            }
        }

        private void OnPayloadPublished(object sender, IBrokerPayloadWrapper<IConnectionStatePayload> payloadWrapper)
        {
            var pub = sender as IPublisher<IConnectionStatePayload>;
            var payload = payloadWrapper.Payload;
            Log.Information($"ConnectionStateBroker: IsConnected={payload.IsConnected} Baudrate={payload.Baudrate}");
            foreach (ISubscriber<IConnectionStatePayload> subscriber in _subscribers)
            {
                if (subscriber == pub) continue;
                subscriber.NotifySubscription(new BrokerPayloadWrapper<IConnectionStatePayload>() { Payload = payload });
            }
        }

        public void AddSubscriber(ISubscriber<IConnectionStatePayload> subscriber)
        {
            if (subscriber == null) return;
            _subscribers.Add(subscriber);
        }

        public void RemoveSubscriber(ISubscriber<IConnectionStatePayload> subscriber)
        {
            if (subscriber == null) return;
            _subscribers.Remove(subscriber);
        }

        public void ClearPublishers()
        {
            if (_publishers.Count < 1) return;
            // ToList iterates a copy because RemovePublisher removes from _publishers, and
            // changing a List during foreach throws InvalidOperationException.
            foreach (IPublisher<IConnectionStatePayload> publisher in _publishers.ToList())
            {
                RemovePublisher(publisher);
            }
        }

        public void ClearSubscribers()
        {
            if (_subscribers.Count < 1) return;
            foreach (ISubscriber<IConnectionStatePayload> subscriber in _subscribers.ToList())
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
