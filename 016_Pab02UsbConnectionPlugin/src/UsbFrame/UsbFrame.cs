using System;
using System.Collections.Generic;
using Pab02UsbConnectionPlugin.Wrappers;

namespace Pab02UsbConnectionPlugin.UsbFrame
{
    /// <summary>
    /// The byte after the destination in a frame's header; UsbFrameParser reads it as this enum.
    /// </summary>
    public enum UsbFrameType : byte
    {
        Control = 0,
        Configuration = 1,
        Message = 2
    }

    /// <summary>
    /// One whole frame, rebuilt from its USB packets or about to be split into them.
    /// </summary>
    public class UsbFrame
    {
        public byte OriginDestination { get; set; }

        public UsbFrameType UsbFrameType { get; set; }

        public UsbDataEventType EventType { get; set; }

        public DateTime EventDateTime { get; set; }

        public List<byte> ByteData { get; set; } = new List<byte>();
    }
}
