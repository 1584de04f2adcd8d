using System;

namespace Dorrador.Lib.SerialPort.BasicLayer
{
    /// <summary>
    /// The data just written to the port, as text.
    /// </summary>
    public class SentDataEventArgs : EventArgs
    {
        public string Data { get; }

        public SentDataEventArgs(string data)
        {
            Data = data;
        }
    }
}
