/*
 * Exposes an ASCII/hex log view as a MEF-exported graphical plugin that gives the host one GUI
 * control and a small vector icon. The broker delivers incoming data, outgoing data and
 * connection-state payloads through the three subscriber interfaces. Each notification is
 * forwarded directly to the single GUI instance created with the plugin. The lifecycle and
 * state-publishing hooks do nothing.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Dorrador.UnicViewTerminal.PluginApi.Broking;
using Dorrador.UnicViewTerminal.PluginApi.Broking.Payloads;
using Dorrador.UnicViewTerminal.PluginApi.Plugin;

namespace AsciiHexLogPlugin
{
    /// <summary>
    /// The Export attribute lets MEF discover this class under the IGraphicalPlugin contract.
    /// </summary>
    [Export(typeof(IGraphicalPlugin))]
    public class AsciiHexLogPluginEntry : IGraphicalPlugin,
                                          ISubscriber<IDataInPayload>,
                                          ISubscriber<IDataOutPayload>,
                                          ISubscriber<IConnectionStatePayload>
    {
        private readonly AsciiHexLogGUI        _asciiHexLogGui;
        public           string                PluginName         { get; } = "ASCII-HEX Log";
        public           string                Description        { get; } = "ASCII-HEX Log Description";
        public           string                Version            { get; } = "1.0.0";
        public           bool                  IsProductionDefault{ get; } = true;
        /// <summary>
        /// A fixed value, so the plugin reports the same Guid on every run.
        /// </summary>
        public           Guid                  Guid               { get; } = Guid.Parse("5d2d48ac-22ab-4bce-b884-da440a1e6f02");
        /// <summary>
        /// Property initializers run before the constructor body, so this control already exists
        /// when the constructor casts it.
        /// </summary>
        public           UserControl           UserControl        { get; } = new AsciiHexLogGUI();
        public           PluginCategory        PluginCategory { get; }
        public           UIElement             Icon           { get; }

        public AsciiHexLogPluginEntry()
        {
            var iconPath = new Path
                           {
                               Data = Geometry.Parse(
                                   "M17,8H20V20H21V21H17V20H18V17H14L12.5,20H14V21H10V20H11L17,8M18,9L14.5,16H18V9M" +
                                   "5,3H10C11.11,3 12,3.89 12,5V16H9V11H6V16H3V5C3,3.89 3.89,3 5,3M6,5V9H9V5H6Z")
                           };
            // A resource reference, rather than a fixed brush, keeps the icon fill updated
            // whenever the MaterialDesignBody resource changes.
            iconPath.SetResourceReference(Shape.FillProperty, "MaterialDesignBody");
            Icon = new Canvas { Width = 24, Height = 24, Children = { iconPath } };

            // Caches a typed reference to the control for the notification handlers. The cast
            // throws if UserControl is ever initialized with another type.
            _asciiHexLogGui = (AsciiHexLogGUI) UserControl;
        }

        public void NotifySubscription(IBrokerPayloadWrapper<IDataInPayload> brokerPayloadWrapper)
        {
            // Both data directions pass the whole wrapper to the GUI, not just the payload.
            _asciiHexLogGui.AppendData(brokerPayloadWrapper);
        }

        public void NotifySubscription(IBrokerPayloadWrapper<IDataOutPayload> brokerPayloadWrapper)
        {
            _asciiHexLogGui.AppendData(brokerPayloadWrapper);
        }

        public void NotifySubscription(IBrokerPayloadWrapper<IConnectionStatePayload> brokerPayloadWrapper)
        {
            // Only the IsConnected flag is taken from the connection-state payload.
            _asciiHexLogGui.SetConnectionState(brokerPayloadWrapper.Payload.IsConnected);
        }

        #region Lifecycle
        public void SetAppDataFolder(string appDataFolder)
        {
            return;
        }

        public void Close(object sender, CancelEventArgs args)
        {
            return;
        }
        #endregion

        public void PublishStateEvents()
        {
            return;
        }
    }
}
