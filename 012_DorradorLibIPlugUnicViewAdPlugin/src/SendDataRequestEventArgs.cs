/*
 * Event data carrying a string and the DataFormat it is in; both are set once in the constructor
 * and read-only outside the class.
 */
using System;
using Dorrador.Lib.SerialPort.BasicLayer;

namespace Dorrador.Lib.IPlugUnicViewAd.PluginUnicViewAdSerialTerminal
{
    public class SendDataRequestEventArgs : EventArgs
    {
        public string Data { get; private set; }
        public DataFormat DataFormat { get; private set; }

        public SendDataRequestEventArgs(string data, DataFormat dataFormat)
        {
            Data = data;
            DataFormat = dataFormat;
        }
    }
}
