using System.Collections.Generic;
using System.Timers;
using Timer = System.Timers.Timer;

namespace SerialProjectDownloadPlugin
{
    /// <summary>
    /// Waits for an OK within a time interval.
    /// </summary>
    public static class OkAwaiter
    {
        /// <summary>
        /// Milliseconds the display has to answer OK before the wait counts as timed out.
        /// </summary>
        private const double OkTimeoutInterval = 500;

        /// <summary>
        /// A single shared timer, so only one OK wait can run at a time across all panels.
        /// </summary>
        private static readonly Timer TimeoutTimer;

        private static System.IProgress<object> _progress;
        private static string _filePath;
        private static IEnumerable<byte> _bytes;

        /// <summary>
        /// Occurs when OK pattern in received data is detected.
        /// </summary>
        public static event System.EventHandler<OkAwaiterOkReceivedEventArgs> OkReceived;

        /// <summary>
        /// Occurs when OK pattern within a time interval is not found.
        /// </summary>
        public static event System.EventHandler<OkAwaiterOkTimedOutEventArgs> OkTimedOut;

        static OkAwaiter()
        {
            // AutoReset is false, so the timer fires at most once per WaitForOk call and then
            // stops by itself.
            TimeoutTimer = new Timer(OkTimeoutInterval) { AutoReset = false };
            TimeoutTimer.Elapsed += TimeoutTimer_Elapsed;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is busy.
        /// </summary>
        public static bool IsBusy => TimeoutTimer.Enabled;

        /// <summary>
        /// Starts the timeout timer unless it is already running.
        /// </summary>
        public static bool WaitForOk(string filePath, IEnumerable<byte> bytes, System.IProgress<object> progress)
        {
            // A wait already in progress is kept; the caller gets false and its file path, bytes
            // and progress are dropped.
            if (TimeoutTimer.Enabled)
            {
                return false;
            }

            // These fields are read back by whichever event fires, so they must be set before the
            // timer starts.
            _progress = progress;
            _filePath = filePath;
            _bytes = bytes;

            TimeoutTimer.Start();
            return true;
        }

        private static void TimeoutTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Raised on a thread-pool thread, not the UI thread; handlers must marshal any UI work
            // themselves.
            OkTimedOut?.Invoke(null, new OkAwaiterOkTimedOutEventArgs { Progress = _progress });
        }

        /// <summary>
        /// Called when OK arrives. It raises OkReceived even if no wait is running, and then hands
        /// over the last stored file path and bytes.
        /// </summary>
        public static void StopSuccessfully()
        {
            TimeoutTimer.Stop();
            OkReceived?.Invoke(null, new OkAwaiterOkReceivedEventArgs { Bytes = _bytes, FilePath = _filePath, Progress = _progress});
        }
    }

    public class OkAwaiterOkReceivedEventArgs
    {
        public string FilePath { get; set; }
        public IEnumerable<byte> Bytes { get; set; }
        public System.IProgress<object> Progress { get; set; }
    }

    public class OkAwaiterOkTimedOutEventArgs
    {
        public System.IProgress<object> Progress { get; set; }
    }
}
