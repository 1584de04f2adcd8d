/*
 * Carries a chart value with its channel, frame header and CRC choice.
 */
using System;

namespace ChartToolsPlugin
{
    public class ValueChangedEventArgs : EventArgs
    {
        public double Value { get; set; }
        public short FrameHeader{ get; set; }
        public byte Channel { get; set; }
        
        public bool IsCRC16 { get; set; }
    }
}
