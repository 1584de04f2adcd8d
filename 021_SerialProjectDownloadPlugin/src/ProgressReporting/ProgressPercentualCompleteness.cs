/*
 * Reports a numeric progress value together with a state, stamped with the local creation time;
 * the value is stored as given, with no range checked.
 */
using System;

namespace SerialProjectDownloadPlugin.ProgressReporting
{
    public class ProgressPercentualCompleteness : INumericStatus
    {
        public ProgressPercentualCompleteness(double value, ProgressState state)
        {
            Value = value;
            State = state;
            CreatedOn = DateTime.Now;
        }

        public ProgressState State { get; }
        public double Value { get; }
        public DateTime CreatedOn { get; }
    }
}
