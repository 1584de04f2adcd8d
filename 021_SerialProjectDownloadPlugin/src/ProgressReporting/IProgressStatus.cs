namespace SerialProjectDownloadPlugin.ProgressReporting
{
    /// <summary>
    /// Describes an event containing a status report.
    /// </summary>
    public interface IProgressStatus : IProgressLogEvent
    {
        /// <summary>
        /// Processing state/status.
        /// </summary>
        ProgressState State { get; }
    }
}
