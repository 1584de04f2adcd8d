/*
 * Reports a bare progress state such as Starting or Aborted, stamped with the local time of
 * creation.
 */
using System;

namespace SerialProjectDownloadPlugin.ProgressReporting
{
    public class ProgressStatus : IProgressStatus
    {
        public ProgressState State { get; }
        public DateTime CreatedOn { get; }

        public ProgressStatus(ProgressState state)
        {
            State = state;
            CreatedOn = DateTime.Now;
        }
    }
}
