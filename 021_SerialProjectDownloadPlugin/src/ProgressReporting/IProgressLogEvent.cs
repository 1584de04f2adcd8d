using System;

namespace SerialProjectDownloadPlugin.ProgressReporting
{
    /// <summary>
    /// This describes anything that describes an event that occurred at a certain day, time
    /// </summary>
    public interface IProgressLogEvent
    {
        /// <summary>
        /// Timestamps this event.
        /// </summary>
        DateTime CreatedOn { get; }
    }
}
