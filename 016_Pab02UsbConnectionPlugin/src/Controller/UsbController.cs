/*
 * Wraps UsbInterfaceController: it lists HID interfaces, connects to one by path, writes raw bytes
 * and re-raises the traffic as timestamped UsbData events. Received buffers lose their first byte
 * before DataReceived fires. DataSent fires only after a write returns without error. A WMI
 * watcher is started in the constructor when available and forwards plug and unplug notifications
 * through UsbConnectionEventArrived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using Pab02UsbConnectionPlugin.BaseDriver.UsbSharp;
using Pab02UsbConnectionPlugin.Wrappers;
using Serilog;

namespace Pab02UsbConnectionPlugin.Controller
{
    internal class UsbController
    {
        readonly UsbInterfaceController _usbInterfaceController;
        private ManagementEventWatcher _usbConnectionEventWatcher;

        public event EventHandler<UsbData> DataReceived;

        public event EventHandler<UsbData> DataSent;

        public event EventArrivedEventHandler UsbConnectionEventArrived;

        public UsbController()
        {
            _usbInterfaceController = new UsbInterfaceController();
            _usbInterfaceController.DataReceived += UsbInterfaceControllerOnDataReceived;
            try
            {
                InitializeUsbEventWatcher();
            }
            catch (Exception e)
            {
                // Without WMI (as under Mono) no plug events arrive; RefreshConnection still works.
                Log.Warning(e, "USB device events are not available.");
            }
        }

        private void UsbInterfaceControllerOnDataReceived(byte[] data)
        {
            // Drops the first byte of every incoming buffer, so listeners and their offsets start
            // from the byte after it.
            data = data.Skip(1).ToArray();
            DataReceived?.Invoke(this, new UsbData(data, UsbDataEventType.Received, DateTime.Now));
        }

        public bool Connect(string hid)
        {
            if (string.IsNullOrEmpty(hid)) return false;
            return _usbInterfaceController.Connect(hid);
        }

        public bool Disconnect()
        {
            _usbInterfaceController.Disconnect();
            // Success means the interface controller no longer reports a connected device.
            return _usbInterfaceController.HidConectado == null;
        }

        public void UpdateInterfaces()
        {
            _usbInterfaceController.RetrieveHids();
        }

        public List<ClHid> RetrieveInterfaces()
        {
            return _usbInterfaceController.Hid;
        }

        public void Write(byte[] bytes)
        {
            try
            {
                // With no device connected or an empty array, nothing is written and no DataSent
                // event is raised.
                if (_usbInterfaceController.HidConectado == null) return;

                if (bytes.Length == 0) return;

                _usbInterfaceController.Write(bytes);
                    
                //Chama o envento que ocorre ao enviar um pacote usb
                UsbInterfaceControllerOnDataSent(bytes);
            }
            catch (Exception e)
            {
                // Failures are only logged at debug level; callers get no exception and no
                // DataSent event.
                Log.Debug(e, e.Message);
            }
        }

        private void UsbInterfaceControllerOnDataSent(byte[] data)
        {
            DataSent?.Invoke(this, new UsbData(data, UsbDataEventType.Sent, DateTime.Now));
        }

        private void InitializeUsbEventWatcher()
        {
            // EventType 2 and 3 are device arrival and removal in Win32_DeviceChangeEvent; that
            // class does not say which device changed.
            var deviceChangeEvent = new WqlEventQuery("SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 2 OR EventType = 3");
            _usbConnectionEventWatcher = new ManagementEventWatcher(deviceChangeEvent);
            _usbConnectionEventWatcher.EventArrived += UsbConnectionEventWatcherOnEventArrived;
            _usbConnectionEventWatcher.Start();
        }

        private void UsbConnectionEventWatcherOnEventArrived(object sender, EventArrivedEventArgs eventArrivedEventArgs)
        {
            UsbConnectionEventArrived?.Invoke(this, eventArrivedEventArgs);
        }
    }
}
