/*
 * Exposes the commands GUI as a MEF-exported graphical plugin and connects it to the host broker.
 * Serial packets raised by the GUI become raw byte payloads published through PayloadPublished.
 * Connection-state payloads received from the broker are passed down to the GUI. Closing, state
 * publishing and the app data folder need no work here.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using AdStandardProtocol;
using Dorrador.UnicViewTerminal.PluginApi.Broking;
using Dorrador.UnicViewTerminal.PluginApi.Broking.Payloads;
using Dorrador.UnicViewTerminal.PluginApi.BaseClasses;
using Dorrador.UnicViewTerminal.PluginApi.BaseClasses.Payloads;
using Dorrador.UnicViewTerminal.PluginApi.Plugin;
using IPublisher = Dorrador.UnicViewTerminal.PluginApi.Broking.IPublisher<Dorrador.UnicViewTerminal.PluginApi.Broking.Payloads.IDataOutPayload>;

namespace UnicViewADCommonCommandsPlugin
{
    [Export(typeof(IGraphicalPlugin))]
    public class UnicViewAdCommonCommandsPluginEntry : IGraphicalPlugin, IPublisher, ISubscriber<IConnectionStatePayload>
    {
        public void SetAppDataFolder(string appDataFolder)
        {
            // no file reading -> not used
        }

        private readonly UnicViewAdCommonCommandsGUI _unicViewAdCommonCommandsGui;

        public string PluginName { get; } = "UnicView AD Common Commands";
        public string Description { get; } = "---";
        public string Version { get; } = "1.0.0";
        public PluginCategory PluginCategory { get; } = PluginCategory.Other;
        public bool IsProductionDefault { get; } = true;
        public Guid Guid { get; } = Guid.Parse("7A3ADC53-A052-4B3D-B066-32D464CF129F");
        /// <summary>
        /// This property has no initializer, so the icon stays null.
        /// </summary>
        public UIElement Icon { get; }
        public UserControl UserControl { get; } = new UnicViewAdCommonCommandsGUI();

        public event EventHandler<IBrokerPayloadWrapper<IDataOutPayload>> PayloadPublished;

        public UnicViewAdCommonCommandsPluginEntry()
        {
            // Field initializers run before the constructor body, so UserControl already holds the
            // GUI instance; the cast and the subscription tie this entry to that same control.
            _unicViewAdCommonCommandsGui = (UnicViewAdCommonCommandsGUI)UserControl;
            _unicViewAdCommonCommandsGui.OnSerialPacketSent += UnicViewAdCommonCommandsGuiOnOnSerialPacketSent;
        }

        void UnicViewAdCommonCommandsGuiOnOnSerialPacketSent(object sender, ISerialPacket e)
        {
            Publish(e);
        }

        /// <summary>
        /// Serializes the packet with ToBytes and wraps the bytes in a data-out payload inside a
        /// broker wrapper; if no subscriber is attached, nothing is raised.
        /// </summary>
        private void Publish(ISerialPacket serialPacket)
        {
            var dataOutPayload = new DataOutPayloadBase
            {
                Bytes = serialPacket.ToBytes()
            };

            var wrapper = new BrokerPayloadWrapperBase<IDataOutPayload>
            {
                Payload = dataOutPayload
            };

            PayloadPublished?.Invoke(this, wrapper);
        }

        public void Close(object sender, CancelEventArgs args)
        {
            
        }
        
        public void PublishStateEvents()
        {
            //nothing to publish here
        }

        /// <summary>
        /// Only the IsConnected flag of the payload reaches the GUI.
        /// </summary>
        public void NotifySubscription(IBrokerPayloadWrapper<IConnectionStatePayload> brokerPayloadWrapper)
        {
            _unicViewAdCommonCommandsGui.SetConnectionState(brokerPayloadWrapper.Payload.IsConnected);
        }
    }
}
