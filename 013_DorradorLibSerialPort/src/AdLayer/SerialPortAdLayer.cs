/*
 * Wraps a basic serial layer and forwards configuration and image file sends to an AdFileSender
 * built on the same port. It relays that sender's progress and completion events with itself as
 * the sender. FrameHeader is copied into the file sender before every send, so a header set after
 * construction still takes effect.
 */
using System;
using System.ComponentModel;
using Dorrador.Lib.SerialPort.BasicLayer;

namespace Dorrador.Lib.SerialPort.AdLayer
{
    public class SerialPortAdLayer
    {
        public UInt16 FrameHeader { get; set; }
        public BasicLayer.SerialPortBasicLayer SerialPortBasicLayer { get; private set; }
        private readonly AdFileSender _adFileSender;

        public event EventHandler<DoWorkEventArgs> SendingFileTry;
        public event EventHandler<RunWorkerCompletedEventArgs> SendingFileComplete;

        public void SendConfigurationFile(String filePath, int libId)
        {
            _adFileSender.FrameHeader = FrameHeader;
            _adFileSender.SendConfigurationFile(filePath, libId);
        }

        public void SendConfigurationFile(String filePath)
        {
            _adFileSender.FrameHeader = FrameHeader;
            _adFileSender.SendConfigurationFile(filePath);
        }

        public void SendImageFile(String filePath, int picId, bool useHighSpeed)
        {
            _adFileSender.FrameHeader = FrameHeader;
            _adFileSender.SendImageFile(filePath, picId, useHighSpeed);
        }

        public bool GetPortIsOpen()
        {
            return SerialPortBasicLayer.GetPortIsOpen();
        }

        /// <summary>
        /// Passes the event arguments through unchanged but replaces the sender, so subscribers see
        /// this layer. Nothing is raised when there are no subscribers.
        /// </summary>
        private void RoutEventSendingFileTry(object sender, DoWorkEventArgs e)
        {
            if (SendingFileTry != null)
            {
                SendingFileTry(this, e);
            }
        }

        private void RoutEventSendingFileComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (SendingFileComplete != null)
            {
                SendingFileComplete(this, e);
            }
        }

        public SerialPortAdLayer(BasicLayer.SerialPortBasicLayer serialPortBasicLayer)
        {
            SerialPortBasicLayer = serialPortBasicLayer;
            // FrameHeader still holds its default of 0 here. The copy made before each send is
            // what passes on the configured header.
            _adFileSender = new AdFileSender(SerialPortBasicLayer) { FrameHeader = FrameHeader };
            _adFileSender.SendingFileTry += RoutEventSendingFileTry;
            _adFileSender.SendingFileComplete += RoutEventSendingFileComplete;
        }
    }
}
