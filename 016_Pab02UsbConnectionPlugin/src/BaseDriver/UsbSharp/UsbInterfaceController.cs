using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using HidSharp;
using Pab02UsbConnectionPlugin.Controller;
using Serilog;

namespace Pab02UsbConnectionPlugin.BaseDriver.UsbSharp
{
    /// <summary>
    /// HID access through HidSharp: lists the HID devices, opens one by its path, reads its input
    /// reports on a background thread and writes output reports.
    /// </summary>
    internal class UsbInterfaceController
    {
        private HidStream _stream;

        /// <summary>
        /// Raised on the read thread with each input report, report ID first.
        /// </summary>
        public event Action<byte[]> DataReceived;

        /// <summary>
        /// The open device, or null when none is open.
        /// </summary>
        public ClHid HidConectado { get; private set; }

        public List<ClHid> Hid { get; private set; } = new List<ClHid>();

        public void RetrieveHids()
        {
            Hid = DeviceList.Local.GetHidDevices().Select(device =>
            {
                var hid = ClHid.GetHid(device.DevicePath) ?? new ClHid { Path = device.DevicePath };
                hid.Vid = device.VendorID.ToString("x4");
                hid.Pid = device.ProductID.ToString("x4");
                return hid;
            }).ToList();
        }

        /// <summary>
        /// Opens the device at the given path; true when it is open, also when it already was.
        /// </summary>
        public bool Connect(string path)
        {
            if (HidConectado?.Path == path) return true;
            Disconnect();

            var device = DeviceList.Local.GetHidDevices().FirstOrDefault(d => d.DevicePath == path);
            if (device == null || !device.TryOpen(out var stream)) return false;

            stream.ReadTimeout = Timeout.Infinite;
            _stream = stream;
            HidConectado = Hid.FirstOrDefault(h => h.Path == path) ?? new ClHid { Path = path };
            new Thread(() => ReadLoop(stream, device.GetMaxInputReportLength())) { IsBackground = true }.Start();
            return true;
        }

        public void Disconnect()
        {
            _stream?.Dispose();
            _stream = null;
            HidConectado = null;
        }

        /// <summary>
        /// Sends one output report: report ID 0, then the bytes, zero-padded to the report length.
        /// </summary>
        public void Write(byte[] bytes)
        {
            var stream = _stream;
            if (stream == null) return;
            var report = new byte[stream.Device.GetMaxOutputReportLength()];
            Array.Copy(bytes, 0, report, 1, Math.Min(bytes.Length, report.Length - 1));
            stream.Write(report);
        }

        private void ReadLoop(HidStream stream, int reportLength)
        {
            var buffer = new byte[reportLength];
            try
            {
                while (true)
                {
                    var count = stream.Read(buffer);
                    if (count > 0) DataReceived?.Invoke(buffer.Take(count).ToArray());
                }
            }
            catch (Exception exception)
            {
                // The stream was closed or the device went away; the next refresh reports it.
                Log.Debug(exception, "HID read loop ended.");
            }
        }
    }
}
