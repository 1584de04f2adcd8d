using System;
using System.Collections.Generic;
using System.Linq;
using Pab02UsbConnectionPlugin.Controller;
using Serilog;

namespace Pab02UsbConnectionPlugin.Wrappers
{
    /// <summary>
    /// Keeps the link to the accessory with the given vendor and product IDs: connects when it is
    /// plugged in, rebuilds incoming packets into frames and sends packets out.
    /// </summary>
    public class UsbWrapper
    {
        private readonly string _vid;
        private readonly string _pid;
        private readonly UsbController _usbController;
        private readonly UsbFrame.UsbFrameParser _usbFrameParser = new UsbFrame.UsbFrameParser();

        /// <summary>
        /// Raised after every refresh, connected or not.
        /// </summary>
        public event EventHandler<UsbConnectionInfo> UsbConnectionRefreshed;

        /// <summary>
        /// Raised with each whole frame, on the thread that read its last packet.
        /// </summary>
        public event EventHandler<UsbFrame.UsbFrame> DataReceived;

        public UsbWrapper(string vid, string pid)
        {
            _vid = vid;
            _pid = pid;
            _usbFrameParser.UsbControlArrived += OnUsbFrameArrived;
            _usbFrameParser.UsbConfigurationArrived += OnUsbFrameArrived;
            _usbFrameParser.UsbMessageArrived += OnUsbFrameArrived;

            _usbController = new UsbController();
            _usbController.DataReceived += (sender, usbData) => _usbFrameParser.InsertUsbData(usbData);
            // A device plugged in or removed anywhere on the system triggers a new search.
            _usbController.UsbConnectionEventArrived += (sender, args) => RefreshConnection();
        }

        private void OnUsbFrameArrived(object sender, UsbFrame.UsbFrame usbFrame)
        {
            DataReceived?.Invoke(this, usbFrame);
        }

        /// <summary>
        /// Looks for the accessory, connects to the first match or disconnects when there is none.
        /// </summary>
        public void RefreshConnection()
        {
            ClHid hid = null;
            try
            {
                _usbController.UpdateInterfaces();
                hid = _usbController.RetrieveInterfaces().FirstOrDefault(h =>
                    string.Equals(h.Vid, _vid, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(h.Pid, _pid, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception exception)
            {
                Log.Error(exception, "Listing the HID devices failed.");
            }

            var isConnected = hid != null ? _usbController.Connect(hid.Path) : !_usbController.Disconnect();
            if (!isConnected) _usbFrameParser.ParsingInProgress = false;

            UsbConnectionRefreshed?.Invoke(this, new UsbConnectionInfo
            {
                IsConnected = isConnected,
                Vid = _vid,
                Pid = _pid,
                Type = UsbConnectionInfo.ConnectionType.Communication
            });
        }

        /// <summary>
        /// Sends one packet as built by UsbFrameParser.GetUsbPackets.
        /// </summary>
        public void SendData(List<byte> usbPacket)
        {
            _usbController.Write(usbPacket.ToArray());
        }
    }
}
