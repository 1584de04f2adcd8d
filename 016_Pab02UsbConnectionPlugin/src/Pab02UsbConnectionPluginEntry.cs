/*
 * Connects the USB accessory's panel to the terminal's broker as two publishers and one
 * subscriber. The class publishes two payload types, so each IPublisher event is implemented
 * explicitly and forwarded to its own public event; a broker subscription through either interface
 * lands on DataInPublished or ConnectionStatePublished. Message frames from the panel go out as
 * incoming data, and outgoing data from the broker goes to the panel to send. A connection change
 * or a baud-rate configuration frame triggers a fresh state publication.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Dorrador.UnicViewTerminal.PluginApi.BaseClasses;
using Dorrador.UnicViewTerminal.PluginApi.BaseClasses.Payloads;
using Dorrador.UnicViewTerminal.PluginApi.Broking;
using Dorrador.UnicViewTerminal.PluginApi.Broking.Payloads;
using Dorrador.UnicViewTerminal.PluginApi.Plugin;

namespace Pab02UsbConnectionPlugin
{
    /// <summary>
    /// Connection plug-in for the USB accessory: publishes the messages it receives and its
    /// connection state, and sends the terminal's outgoing data to it.
    /// </summary>
    [Export(typeof(IGraphicalPlugin))]
    public class Pab02UsbConnectionPluginEntry : IGraphicalPlugin,
                                                 IPublisher<IDataInPayload>,
                                                 IPublisher<IConnectionStatePayload>,
                                                 ISubscriber<IDataOutPayload>
    {
        private readonly UsbConnectionGUI _usbConnectionGui;
        /// <summary>
        /// The last rate the accessory reported. It stays 0 until a configuration frame carries one
        /// and is kept across disconnects, but PublishStateEvents sends 0 while disconnected.
        /// </summary>
        private int _baudrate;
        public string PluginName { get; } = "PAB02 USB Connection";
        public string Description { get; } = "Connects to the PAB02 USB accessory.";
        public string Version { get; } = "1.0.0";
        public bool IsProductionDefault { get; } = true;
        public Guid Guid { get; } = Guid.Parse("d8bce6ea-616c-4eba-9f89-75d374ac3531");
        public UserControl UserControl { get; } = new UsbConnectionGUI();
        public PluginCategory PluginCategory { get; } = PluginCategory.Connection;
        // Blank placeholder icon.
        public UIElement Icon { get; } = new Canvas { Width = 24, Height = 24 };

        public event EventHandler<IBrokerPayloadWrapper<IDataInPayload>> DataInPublished;
        public event EventHandler<IBrokerPayloadWrapper<IConnectionStatePayload>> ConnectionStatePublished;

        /// <summary>
        /// Explicit implementation lets the broker reach this event through
        /// IPublisher&lt;IDataInPayload&gt; without clashing with the connection-state event of the
        /// same name.
        /// </summary>
        event EventHandler<IBrokerPayloadWrapper<IDataInPayload>> IPublisher<IDataInPayload>.PayloadPublished
        {
            add => DataInPublished += value;
            remove => DataInPublished -= value;
        }

        event EventHandler<IBrokerPayloadWrapper<IConnectionStatePayload>> IPublisher<IConnectionStatePayload>.PayloadPublished
        {
            add => ConnectionStatePublished += value;
            remove => ConnectionStatePublished -= value;
        }

        public Pab02UsbConnectionPluginEntry()
        {
            _usbConnectionGui = (UsbConnectionGUI)UserControl;
            // Only the frame's ByteData goes into the payload; its origin/destination, type and
            // time stay behind.
            _usbConnectionGui.UsbMessageReceived += (sender, args) =>
                DataInPublished?.Invoke(this, new BrokerPayloadWrapperBase<IDataInPayload>
                {
                    Sender = this,
                    Payload = new DataInPayloadBase { Bytes = args.UsbFrame.ByteData }
                });
            // Each change of the panel's connection flag republishes the full state, baud rate
            // included.
            _usbConnectionGui.IsConnectedChanged += (sender, args) => PublishStateEvents();
            // The accessory reports its baud rate in configuration frames.
            _usbConnectionGui.UsbConfigurationReceived += (sender, args) =>
            {
                // Null for any frame that is not a baud-rate record (not a Configuration frame,
                // fewer than 6 bytes, or another code). Such frames change nothing and publish
                // nothing.
                var usbBaudrate = UsbFrame.UsbBaudrate.ReadUsbFrameData(args.UsbFrame);
                if (usbBaudrate == null) return;
                _baudrate = usbBaudrate.Value;
                PublishStateEvents();
            };
        }

        public void NotifySubscription(IBrokerPayloadWrapper<IDataOutPayload> brokerPayloadWrapper)
        {
            _usbConnectionGui.SendData(brokerPayloadWrapper);
        }

        public void SetAppDataFolder(string appDataFolder)
        {
        }

        public void Close(object sender, CancelEventArgs args)
        {
        }

        /// <summary>
        /// Publishes the current connection state; the baud rate is 0 while disconnected.
        /// </summary>
        public void PublishStateEvents()
        {
            // Read once, so the published flag and the choice between _baudrate and 0 come from
            // the same value.
            var isConnected = _usbConnectionGui.IsConnected;
            ConnectionStatePublished?.Invoke(this, new BrokerPayloadWrapperBase<IConnectionStatePayload>
            {
                Sender = this,
                Payload = new ConnectionStatePayloadBase { IsConnected = isConnected, Baudrate = isConnected ? _baudrate : 0 }
            });
        }
    }
}
