namespace SerialProjectDownloadPlugin.ProgressReporting
{
    /// <summary>
    /// Interface that describes a message for an (progress) event.
    /// </summary>
    public interface IProgressLogMessage : IProgressLogEvent
    {
        /// <summary>
        /// The message in this event.
        /// </summary>
        string Message { get; }
    }
}
