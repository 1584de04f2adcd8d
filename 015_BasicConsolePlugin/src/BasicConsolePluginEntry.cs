/*
 * Bridges the console panel and the terminal's broker. A line the panel raises as sent is turned
 * into bytes and published as outgoing data, and connection-state payloads from the broker are
 * passed on to the panel. The panel comes from the UserControl property initializer, so the
 * constructor casts it and subscribes before anything can be typed.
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
using Serilog;

namespace BasicConsolePlugin
{
    /// <summary>
    /// Console plug-in: sends the command line typed in its panel as data out.
    /// </summary>
    [Export(typeof(IGraphicalPlugin))]
    public class BasicConsolePluginEntry : IGraphicalPlugin,
                                           IPublisher<IDataOutPayload>,
                                           ISubscriber<IConnectionStatePayload>
    {
        /// <summary>
        /// The same object as UserControl, kept with its concrete type for the panel-specific
        /// calls.
        /// </summary>
        private readonly BasicConsoleGUI _basicConsoleGui;
        public string PluginName { get; } = "Basic Console";
        public string Description { get; } = "Sends a command line of text and [hexadecimal] bytes.";
        public string Version { get; } = "1.0.0";
        public bool IsProductionDefault { get; } = true;
        public Guid Guid { get; } = Guid.Parse("3f0c1d7e-8a52-4d6b-9e21-5b7a0c4e2f18");
        public UserControl UserControl { get; } = new BasicConsoleGUI();
        public PluginCategory PluginCategory { get; } = PluginCategory.Console;
        public UIElement Icon { get; }

        public event EventHandler<IBrokerPayloadWrapper<IDataOutPayload>> PayloadPublished;

        public BasicConsolePluginEntry()
        {
            // Property initializers run before the constructor body, so UserControl already holds
            // the panel here.
            _basicConsoleGui = (BasicConsoleGUI)UserControl;
            _basicConsoleGui.DataSent += BasicConsoleGuiOnDataSent;
        }

        private void BasicConsoleGuiOnDataSent(object sender, string text)
        {
            var bytes = BracketedHexConverter.ToBytes(text);
            // Null means the line was malformed, e.g. "[5AA" with its bracket unclosed. Nothing is
            // published for it, so no partial bytes go out.
            if (bytes == null)
            {
                Log.Error("Malformed command line, nothing sent: {text}", text);
                return;
            }

            // With no broker subscribed, the null-conditional drops the payload without any
            // message.
            PayloadPublished?.Invoke(this, new BrokerPayloadWrapperBase<IDataOutPayload>
            {
                Payload = new DataOutPayloadBase { Bytes = bytes }
            });
        }

        public void NotifySubscription(IBrokerPayloadWrapper<IConnectionStatePayload> brokerPayloadWrapper)
        {
            // Only the IsConnected flag is used; the payload's other fields are ignored here.
            _basicConsoleGui.SetConnectionState(brokerPayloadWrapper.Payload.IsConnected);
        }

        public void SetAppDataFolder(string appDataFolder)
        {
            _basicConsoleGui.AppDataFolder = appDataFolder;
        }

        public void Close(object sender, CancelEventArgs args)
        {
            _basicConsoleGui.Close();
        }

        /// <summary>
        /// Publishes nothing, since this plug-in publishes only when a line is sent.
        /// </summary>
        public void PublishStateEvents()
        {
        }
    }
}
