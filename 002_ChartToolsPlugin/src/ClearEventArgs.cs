/*
 * Carries the frame header and CRC choice for a chart clear request.
 */
namespace ChartToolsPlugin
{
    public class ClearEventArgs
    {
        public short FrameHeader { get; set; }
        public bool IsCRC16 { get; set; }
    }
    
}
