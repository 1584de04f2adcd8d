/*
 * Exposes a WPF chart-testing panel as an exported graphical plugin and turns the panel's events
 * into outgoing broker frames. The constructor builds the toolbar icon and hooks the panel's
 * ValueChanged and Clear events to SendValue and SendClear. Each of these packs a byte frame into
 * a DataOutPayloadBase: two header bytes, a count byte, a command body and an optional CRC-16. It
 * then raises the IDataOutPayload PayloadPublished event through Publish. Subscribers attach
 * through explicitly implemented events that share one lock, and incoming connection-state
 * payloads flow back to update the panel.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Dorrador.UnicViewTerminal.PluginApi;
using Dorrador.UnicViewTerminal.PluginApi.Broking;
using Dorrador.UnicViewTerminal.PluginApi.Broking.Payloads;
using Dorrador.UnicViewTerminal.PluginApi.Plugin;
using AdStandardProtocol;
using System.Runtime;
using Dorrador.UnicViewTerminal.PluginApi.BaseClasses.Payloads;
using Dorrador.UnicViewTerminal.PluginApi.BaseClasses;
using System.Windows;
using System.ComponentModel;

namespace ChartToolsPlugin
{
    /// <summary>
    /// MEF discovers the plugin through this export under the IGraphicalPlugin contract.
    /// </summary>
    [Export(typeof(IGraphicalPlugin))]
    public class ChartToolsEntry : IGraphicalPlugin,
        IPublisher<IDataInPayload>, IPublisher<IDataOutPayload>,
        ISubscriber<IDataInPayload>, ISubscriber<IDataOutPayload>, ISubscriber<IConnectionStatePayload>
    {
        /// <summary>
        /// Same instance as UserControl, cast once in the constructor so GUI events and connection
        /// updates reach the panel.
        /// </summary>
        private ChartToolsGui _ChartToolsGui;
        /// <summary>
        /// Shared by the add and remove accessors of both PayloadPublished events, so subscription
        /// changes are serialized.
        /// </summary>
        private readonly object _lock = new object();
        private EventHandler<IBrokerPayloadWrapper<IDataInPayload>> _iDataInPayloadPublished;
        private EventHandler<IBrokerPayloadWrapper<IDataOutPayload>> _iDataOutPayloadPublished;



        #region Private Members
        private string _addDataFolder;
        #endregion
        
        #region Public Properties
        public UIElement Icon { get; }
        public string PluginName { get; } = "Chart Tools";
        public string Description { get; } = "Chart plotting utilities that make Trend Curve Displays from UnicView AD much easier to test and setup.";
        public string Version { get; } = "1.0.0";
        public PluginCategory PluginCategory { get; } = PluginCategory.Other;
        public bool IsProductionDefault { get; } = true;
        public Guid Guid { get; } = Guid.Parse("B96F0472-9C89-409A-A50F-6AD468C2C679");
        /// <summary>
        /// Property initializers run before the constructor body, so this panel already exists when
        /// the constructor casts it to ChartToolsGui.
        /// </summary>
        public UserControl UserControl { get; } = new ChartToolsGui();
        #endregion

        /// <summary>
        /// Plugin Constructor
        /// </summary>
        public ChartToolsEntry()         // Creates the Visuals the user will see in the GUI
        {
            var Path = new Path
            {
                Data = Geometry.Parse("M9.96, 11.31C10.82, 8.1 11.5, 6 13, 6C14.5, 6 15.18, 8.1 16.04, 11.31C17, 14.92 18.1, 19 22, 19V17C19.8, 17 19, 14.54 17.97, 10.8C17.08, 7.46 16.15, 4 13, 4C9.85, 4 8.92, 7.46 8.03, 10.8C7.03, 14.54 6.2, 17 4, 17V2H2V22H22V20H4V19C7.9, 19 9, 14.92 9.96, 11.31Z")
            };
            // A resource reference rather than a fixed brush lets the fill follow the
            // MaterialDesignBody resource if the host changes it.
            Path.SetResourceReference(Shape.FillProperty, "MaterialDesignBody");
            Icon = new Canvas
            {
                Width = 24,
                Height = 24,
                Children = { Path }
            };
            
            #region Subscribe GUI Events to Handlers

            _ChartToolsGui = (ChartToolsGui)UserControl;
            
           // Each value change or clear raised by the panel becomes exactly one published frame.
           _ChartToolsGui.ValueChanged += SendValue;
           _ChartToolsGui.Clear += SendClear;

            

            #endregion

        }
        
        public void SendClear(object sender, ClearEventArgs args)
        {
            // Masking splits the 16-bit header into high then low byte, e.g. 0x5AA5 gives FH1 0x5A
            // and FH2 0xA5; the masks keep this right for negative shorts too.
            short FrameHeader = args.FrameHeader;
            byte FH1 = (byte)((FrameHeader & 0xFF00) >> 8);
            byte FH2 = (byte)((FrameHeader & 0x00FF));
            bool IsCRC16 = args.IsCRC16;
            // The CRC covers only the three body bytes, not the header or count byte, and is
            // computed even when the frame leaves it out.
            int CRC16_Data1 = AdStandardProtocol.ErrorChecking.CalculateCrc16(new byte[] { 0x80, 0xEB, 0x55});
            // CRC bytes are appended high byte first.
            byte CRC16_DataMSB1 = (byte)((CRC16_Data1 & 0xFF00) >> 8);
            byte CRC16_DataLSB1 = (byte)((CRC16_Data1 & 0x00FF));
            DataOutPayloadBase dataOutPayload;
            // The third byte equals the number of bytes after it: 3 for the bare body, 5 once the
            // two CRC bytes are added.
            if (IsCRC16)
            {

                dataOutPayload = new DataOutPayloadBase
                {
                    //                         C.H1   C.H2    ID   US     CLR    CRC.H     CRC.L
                    Bytes = new byte[] {FH1, FH2, 0x05, 0x80, 0XEB, 0X55, CRC16_DataMSB1, CRC16_DataLSB1}
                };
            }
            else
            {

                dataOutPayload = new DataOutPayloadBase
                {
                    //                         C.H1   C.H2    ID   US   CLR    
                    Bytes = new byte[] { FH1, FH2, 0x03, 0x80, 0XEB, 0X55 }
                };
            }

            // Raised on the IDataOutPayload event; with no subscriber attached the frame goes
            // nowhere.
            BrokerPayloadWrapperBase<IDataOutPayload> payloadWrapper = new BrokerPayloadWrapperBase<IDataOutPayload>
            {
                Payload = dataOutPayload
            };

            Publish(payloadWrapper);
        }


        public void SendValue(object sender, ValueChangedEventArgs args)
        {
            // Convert.ToUInt16 rounds to the nearest integer (halves to even) and throws
            // OverflowException outside 0..65535; e.g. 1000.4 becomes 1000 = 0x03E8, so data1 =
            // 0x03 and data2 = 0xE8.
            ushort value = Convert.ToUInt16(args.Value);
            byte data1 = (byte)(value >> 8);
            byte data2 = (byte)(value & (0x00FF));
            byte Ch = args.Channel;
            bool IsCRC16 =  args.IsCRC16;
            short FrameHeader = args.FrameHeader;
            byte FH1 = (byte)((FrameHeader & 0xFF00) >> 8);
            byte FH2 = (byte)((FrameHeader & 0x00FF));
            // Same scheme as SendClear: CRC over the four body bytes, count byte 4 without CRC and
            // 6 with it.
            int CRC16_Data1 = AdStandardProtocol.ErrorChecking.CalculateCrc16(new byte[] { 0x84, Ch, data1, data2});
            byte CRC16_DataMSB1 = (byte)((CRC16_Data1 & 0xFF00) >> 8);
            byte CRC16_DataLSB1 = (byte)((CRC16_Data1 & 0x00FF));
            DataOutPayloadBase dataOutPayload;
            if (IsCRC16)
            {
                dataOutPayload = new DataOutPayloadBase
                {
                    Bytes = new byte[] { FH1, FH2, 0x06, 0x84, Ch, data1, data2, CRC16_DataMSB1, CRC16_DataLSB1 }
                };
            }
            else
            {

                dataOutPayload = new DataOutPayloadBase
                {
                    Bytes = new byte[] { FH1, FH2, 0x04, 0x84, Ch, data1, data2}
                };
            }

            BrokerPayloadWrapperBase<IDataOutPayload> payloadWrapper = new BrokerPayloadWrapperBase<IDataOutPayload>
            {
                Payload = dataOutPayload
            };

            Publish(payloadWrapper);
        }

        #region IWinGraphPlugin Methods
        public void Close(object sender, CancelEventArgs args)
        {

        }
     
        public void PublishStateEvents()
        {
           
        }
        #endregion
        
        #region from IPublisher For IDataInPayload and IDataOutPayload

        /// <summary>
        /// Explicit, because both IPublisher interfaces declare an event named PayloadPublished; a
        /// subscriber must go through the specific interface.
        /// </summary>
        event EventHandler<IBrokerPayloadWrapper<IDataInPayload>> IPublisher<IDataInPayload>.PayloadPublished
        {
            add { lock (_lock) { _iDataInPayloadPublished += value; } }
            remove { lock (_lock) { _iDataInPayloadPublished -= value; } }
        }

        void Publish(IBrokerPayloadWrapper<IDataInPayload> payloadWrapper)
        {
            _iDataInPayloadPublished?.Invoke(this, payloadWrapper);
        }

        event EventHandler<IBrokerPayloadWrapper<IDataOutPayload>> IPublisher<IDataOutPayload>.PayloadPublished
        {
            add { lock (_lock) { _iDataOutPayloadPublished += value; } }
            remove { lock (_lock) { _iDataOutPayloadPublished -= value; } }
        }

        void Publish(IBrokerPayloadWrapper<IDataOutPayload> payloadWrapper)
        {
            // Handlers run synchronously on the caller's thread, here the one raising the GUI
            // event.
            _iDataOutPayloadPublished?.Invoke(this, payloadWrapper);
        }

        #endregion

        #region from ISubscriber for IDataInPayload, IDataOutPayload, IConnectionStatePayload
        public void SetAppDataFolder(string appDataFolder)
        {
            _addDataFolder = appDataFolder;
        }

        public void NotifySubscription(IBrokerPayloadWrapper<IDataInPayload> brokerPayloadWrapper)
        {
        
        }

        public void NotifySubscription(IBrokerPayloadWrapper<IDataOutPayload> brokerPayloadWrapper)
        {
         
        }

        public void NotifySubscription(IBrokerPayloadWrapper<IConnectionStatePayload> brokerPayloadWrapper)
        {
            // Passes only the IsConnected flag on to the panel.
            _ChartToolsGui.SetConnectionState(brokerPayloadWrapper.Payload.IsConnected);
        }
        #endregion

    }
}
