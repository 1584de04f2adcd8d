/*
 * Pairs a display label with a channel byte; both are set only through the constructor.
 */
namespace ChartToolsPlugin
{
    public class TrendCurveChannel
    {
        public string Label { get; private set; }
        public byte Value { get; private set; }

        public TrendCurveChannel(string label, byte value)
        {
            Label = label;
            Value = value;
        }
    }

}
