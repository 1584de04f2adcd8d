/*
 * Plugin entry point, exported through MEF as IGraphicalPlugin, that sits between the download GUI
 * and the host's broker. Packets and raw bytes raised by the GUI are wrapped as outgoing data
 * payloads and published through PayloadPublished. Incoming data and connection-state payloads are
 * forwarded to the GUI. When the GUI first loads, it starts a named-pipe client keyed to the
 * current process id, and each JSON message on that pipe pushes directory, frame header, family
 * and class into the GUI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Windows;
using Newtonsoft.Json.Linq;
using NamedPipeWrapper;
using Dorrador.UnicViewTerminal.PluginApi.BaseClasses.Payloads;
using Dorrador.UnicViewTerminal.PluginApi.Broking;
using Dorrador.UnicViewTerminal.PluginApi.Broking.Payloads;
using Dorrador.UnicViewTerminal.PluginApi.Plugin;
using Dorrador.UnicViewTerminal.PluginApi.BaseClasses;
using AdStandardProtocol;

namespace SerialProjectDownloadPlugin
{
    [Export(typeof(IGraphicalPlugin))]
    public class SerialProjectDownloadPluginEntry : IGraphicalPlugin, IPlugin, IUserInterface,
        IPublisher<IDataOutPayload>, ISubscriber<IDataInPayload>, ISubscriber<IConnectionStatePayload>
    {
        private readonly SerialProjectDownloadGUI _serialProjectDownloadGui;
        public void SetAppDataFolder(string appDataFolder) {}

        public void Close(object sender, System.ComponentModel.CancelEventArgs args) {}

        public void PublishStateEvents() {}

        public string PluginName { get; } = "UnicView AD Serial Project Download";
        public string Description { get; } = "Enables serial download for your UnicView AD project.";
        public string Version { get; } = "1.0.0";

        public PluginCategory PluginCategory { get; } = PluginCategory.Other;

        public bool IsProductionDefault { get; } = true;

        public Guid Guid { get; } = Guid.Parse("D1BEE6D0-BA3F-4359-A017-E1518F69D1B7");

        /// <summary>
        /// The property initializer runs before the constructor body, so the cast below already
        /// finds this instance; host and plugin share one GUI object.
        /// </summary>
        public System.Windows.Controls.UserControl UserControl { get; } = new SerialProjectDownloadGUI();

        public UIElement Icon { get; }

        public event EventHandler<IBrokerPayloadWrapper<IDataOutPayload>> PayloadPublished;

        public SerialProjectDownloadPluginEntry()
        {
            _serialProjectDownloadGui = (SerialProjectDownloadGUI) UserControl;

            _serialProjectDownloadGui.OnSerialPacketSent += UnicViewAdCommonCommandsGuiOnOnSerialPacketSent;
            _serialProjectDownloadGui.RawDataSent += UnicViewAdCommonCommandsGuiOnOnRawDataSent;
            // WPF can raise Loaded more than once; the handler unsubscribes itself at its first
            // run, so only one pipe client is started.
            _serialProjectDownloadGui.Loaded += SerialProjectDownloadGuiOnLoaded;
        }

        private void SerialProjectDownloadGuiOnLoaded(object sender, RoutedEventArgs e)
        {
            // The host's process id is used, so the pipe name matches the pipe of the host process
            // running this plugin.
            StartPipeClient(Process.GetCurrentProcess().Id.ToString());
        }

        private void UnicViewAdCommonCommandsGuiOnOnSerialPacketSent(object sender, ISerialPacket e)
        {
            Publish(e);
        }

        private void UnicViewAdCommonCommandsGuiOnOnRawDataSent(object sender, IEnumerable<byte> e)
        {
            Publish(e);
        }

        private void Publish(ISerialPacket serialPacket)
        {
            // Typed packets are serialized with ToBytes, while the raw overload below passes the
            // given byte sequence straight into the payload.
            var dataOutPayloadBase = new DataOutPayloadBase {Bytes = serialPacket.ToBytes()};
            var brokerPayloadWrapper = new BrokerPayloadWrapperBase<IDataOutPayload>
            { Payload = dataOutPayloadBase};

            // With no subscriber, nothing is published and no error is raised.
            PayloadPublished?.Invoke(this, brokerPayloadWrapper);
        }

        private void Publish(IEnumerable<byte> rawData)
        {
            var dataOutPayloadBase = new DataOutPayloadBase
            { Bytes = rawData };
            var brokerPayloadWrapper = new BrokerPayloadWrapperBase<IDataOutPayload>
            { Payload = dataOutPayloadBase };

            PayloadPublished?.Invoke(this, brokerPayloadWrapper);
        }

        public void NotifySubscription(IBrokerPayloadWrapper<IConnectionStatePayload> brokerPayloadWrapper)
        {
            _serialProjectDownloadGui.SetConnectionState(brokerPayloadWrapper.Payload.IsConnected);
        }

        public void NotifySubscription(IBrokerPayloadWrapper<IDataInPayload> brokerPayloadWrapper)
        {
            _serialProjectDownloadGui.OnDataReceived(brokerPayloadWrapper);
        }

        /// <summary>
        /// Starts the pipe client that is used to receive project changed messages from the main app.
        /// </summary>
        private void StartPipeClient(string processId)
        {
            _serialProjectDownloadGui.Loaded -= SerialProjectDownloadGuiOnLoaded;
            // Process id 4321 gives the pipe name "UnicViewAdNamedPipe_Terminal-4321".
            var namedPipeClient = new NamedPipeClient<string>("UnicViewAdNamedPipe_Terminal-" + processId);
            namedPipeClient.ServerMessage += (conn, message) =>
            {
                // Each message must be a JSON object. The frame header is a hex string, so "A55A"
                // becomes 42330. Convert.ToInt32 returns 0 for a missing value and throws
                // FormatException for a non-hex value.
                var jObject = JObject.Parse(message);
                var directory = (string)jObject["directory"];
                var frameHeader = Convert.ToInt32((string)jObject["frameHeader"], 16);
                var displayFamily = (string)jObject["family"];
                var displayClass = (string)jObject["class"];

                // X4 pads to at least four hex digits, so a header of 0x5A is logged as 005A.
                _serialProjectDownloadGui.DisplayLogEntry(
                    $"⚙\uFE0F Project settings changed: Frame header = {frameHeader:X4}, Family = {displayFamily}, Class = {displayClass}");

                _serialProjectDownloadGui.SetDirectory(directory);
                _serialProjectDownloadGui.SetFrameHeader(frameHeader);
                _serialProjectDownloadGui.SetDisplay(displayFamily, displayClass);
            };
            // Messages are delivered through the ServerMessage handler above once the client has
            // been started.
            namedPipeClient.Start();
        }
    }
}
