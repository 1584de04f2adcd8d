/*
 * Carries one line of text for the progress log, stamped with the local time at which it was
 * created.
 */
using System;

namespace SerialProjectDownloadPlugin.ProgressReporting
{
    public class ProgressLogMessage : IProgressLogMessage
    {
        public string Message { get; }
        public DateTime CreatedOn { get; }

        public ProgressLogMessage(string message)
        {
            Message = message;
            CreatedOn = DateTime.Now;
        }
    }
}
