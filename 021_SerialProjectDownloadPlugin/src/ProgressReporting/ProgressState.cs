namespace SerialProjectDownloadPlugin.ProgressReporting
{
    /// <summary>
    /// Describes the state of a progress event.
    /// </summary>
    public enum ProgressState
    {
        /// <summary>
        /// Nothing happening right now.
        /// </summary>
        Idle,

        /// <summary>
        /// Supposed to be a final message before actually starting significant event.
        /// </summary>
        Starting,

        /// <summary>
        /// Must expect a "worked" value.
        /// </summary>
        Started,

        /// <summary>
        /// Work started, but cannot estimate completion level. 
        /// </summary>
        Working,

        /// <summary>
        /// There might be ongoing work, but it is (async) completion cannot be estimated. 
        /// </summary>
        IndefinitelyWorking,

        /// <summary>
        /// Indicates processing done. 
        /// </summary>
        Done,

        /// <summary>
        /// Indicates an aborted (starts/ongoing) action.
        /// </summary>
        Aborted,

        /// <summary>
        /// Indicates a failure in the start/processing/ending.
        /// </summary>
        Failed,
    }
}
