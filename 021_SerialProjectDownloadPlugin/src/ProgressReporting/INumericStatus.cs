namespace SerialProjectDownloadPlugin.ProgressReporting
{
    /// <summary>
    /// Describes an event containing a (numeric) status report.
    /// </summary>
    public interface INumericStatus : IProgressStatus, IProgressLogEvent
    {
        /// <summary>
        /// Report status value (as percentage).
        /// </summary>
        double Value { get; }
    }
}
