/*
 * Checks how the three brokers relay a payload from one plug-in to the others. The data-in broker
 * rewraps it with the publishing plug-in as sender and the receipt time. The data-out broker hands
 * over the publisher's own wrapper. The connection-state broker forwards only the payload. Each
 * test goes through Relay, which registers three plug-ins in both roles and publishes from the
 * first. The last test also covers a manual publish to all subscribers and the removal of a
 * publisher.
 */
using System;
using System.Collections.Generic;
using Dorrador.UnicViewTerminal.PluginApi.BaseClasses;
using Dorrador.UnicViewTerminal.PluginApi.BaseClasses.Payloads;
using Dorrador.UnicViewTerminal.PluginApi.Broking;
using Dorrador.UnicViewTerminal.PluginApi.Broking.Payloads;
using UnicView_Terminal.Broker;
using Xunit;

namespace Terminal.Tests
{
    public class BrokerTests
    {
        /// <summary>A plug-in taking both roles, as the host registers it.</summary>
        private class Plugin<T> : IPublisher<T>, ISubscriber<T>
        {
            /// <summary>
            /// Raised by Publish, so a broker that took this plug-in through AddPublisher sees each
            /// wrapper it sends.
            /// </summary>
            public event EventHandler<IBrokerPayloadWrapper<T>> PayloadPublished;
            /// <summary>
            /// Holds every wrapper the broker delivers, in order of arrival, so tests can check
            /// counts and the latest entry.
            /// </summary>
            public readonly List<IBrokerPayloadWrapper<T>> Received = new List<IBrokerPayloadWrapper<T>>();
            public void NotifySubscription(IBrokerPayloadWrapper<T> wrapper) => Received.Add(wrapper);
            public void Publish(IBrokerPayloadWrapper<T> wrapper) => PayloadPublished?.Invoke(this, wrapper);
        }

        /// <summary>Publishes one payload from the first of three plug-ins; returns what each got.</summary>
        private static (Plugin<T>[] Plugins, IBrokerPayloadWrapper<T> Sent) Relay<T>(IBroker<T> broker, T payload)
        {
            // Three plug-ins make the fan-out to more than one subscriber visible.
            var plugins = new[] { new Plugin<T>(), new Plugin<T>(), new Plugin<T>() };
            foreach (var plugin in plugins)
            {
                broker.AddPublisher(plugin);
                // The publisher is also a subscriber, so the empty Received list on the first
                // plug-in shows that the broker skips the sender.
                broker.AddSubscriber(plugin);
            }
            // A fixed Sender string and a date in 2000 let each test tell whether the broker kept
            // or replaced them.
            var sent = new BrokerPayloadWrapperBase<T> { Payload = payload, Sender = "publisher", DateTime = new DateTime(2000, 1, 1) };
            plugins[0].Publish(sent);
            Assert.Empty(plugins[0].Received);
            Assert.Single(plugins[1].Received);
            Assert.Single(plugins[2].Received);
            Assert.Equal(payload, plugins[1].Received[0].Payload);
            return (plugins, sent);
        }

        [Fact]
        public void DataInIsRestampedWithPublisherAndReceiptTime()
        {
            // Taken before publishing, so the restamped time must fall between this value and the
            // time read after Relay.
            var before = DateTime.Now;
            var (plugins, sent) = Relay<IDataInPayload>(new DataInBroker(), new DataInPayloadBase { Bytes = new byte[] { 1, 2 } });
            var got = plugins[1].Received[0];
            Assert.NotSame(sent, got);
            // The sender is the publishing plug-in object, not the "publisher" string set in the
            // sent wrapper.
            Assert.Same(plugins[0], got.Sender);
            Assert.InRange(got.DateTime, before, DateTime.Now);
        }

        [Fact]
        public void DataOutPassesThePublishersWrapper()
        {
            var (plugins, sent) = Relay<IDataOutPayload>(new DataOutBroker(), new DataOutPayloadBase { Bytes = new byte[] { 3 } });
            // Both subscribers receive the very instance that was published, not copies of it.
            Assert.Same(sent, plugins[1].Received[0]);
            Assert.Same(sent, plugins[2].Received[0]);
        }

        [Fact]
        public void ConnectionStateCarriesOnlyThePayloadAndManualPublishReachesAll()
        {
            var broker = new ConnectionStateBroker();
            var state = new ConnectionStatePayloadBase { IsConnected = true, Baudrate = 115200 };
            var (plugins, _) = Relay<IConnectionStatePayload>(broker, state);
            // A null sender and a default DateTime show that the broker builds a new wrapper
            // carrying only the payload.
            Assert.Null(plugins[1].Received[0].Sender);
            Assert.Equal(default(DateTime), plugins[1].Received[0].DateTime);

            // The host, which is no publisher, announces the disconnect to every subscriber.
            broker.PublishPayloadManually(new object(), new BrokerPayloadWrapperBase<IConnectionStatePayload>
            {
                Payload = new ConnectionStatePayloadBase { IsConnected = false, Baudrate = 0 }
            });
            // The first plug-in received nothing from the relay. Its latest entry being the
            // disconnect shows that a manual publish reaches every subscriber, and its sender
            // object is no registered publisher.
            Assert.All(plugins, p => Assert.False(p.Received[p.Received.Count - 1].Payload.IsConnected));

            // A removed publisher's payloads are no longer relayed.
            broker.RemovePublisher(plugins[0]);
            plugins[0].Publish(new BrokerPayloadWrapperBase<IConnectionStatePayload> { Payload = state });
            // Two entries are the relayed state plus the manual disconnect; the publish after
            // removal added nothing.
            Assert.Equal(2, plugins[1].Received.Count);
        }
    }
}
