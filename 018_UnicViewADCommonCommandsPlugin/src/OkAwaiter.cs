/*
 * Tracks one pending acknowledgement with a one-shot two-second timer shared by the whole process.
 * WaitForOk stores a file path, its bytes and a progress sink, then starts the timer.
 * StopSuccessfully stops the timer and hands the stored values to OkReceived. If the timer expires
 * first, OkTimedOut is raised with only the progress sink. Both events use a null sender.
 */
using System;
using System.Collections.Generic;
using System.Timers;

namespace UnicViewADCommonCommandsPlugin
{
    public static class OkAwaiter
    {
        public static event EventHandler<OkAwaiterOkReceivedEventArgs> OkReceived;
        public static event EventHandler<OkAwaiterOkTimedOutEventArgs> OkTimedOut;

        private const double OkTimeoutInterval = 2000;
        private static readonly Timer TimeoutTimer;

        static OkAwaiter()
        {
            // With AutoReset false the timer fires once per Start, so each wait times out at most
            // once.
            TimeoutTimer = new Timer(OkTimeoutInterval)
            {
                AutoReset = false
            };
            TimeoutTimer.Elapsed += TimeoutTimer_Elapsed;
        }

        /// <summary>
        /// True from WaitForOk until the timer elapses or StopSuccessfully stops it.
        /// </summary>
        public static bool IsBusy => TimeoutTimer.Enabled;

        private static IProgress<object> _progress;
        private static string _filePath;
        private static IEnumerable<byte> _bytes;

        public static bool WaitForOk(string filePath, IEnumerable<byte> bytes, IProgress<object> progress)
        {
            // Refuses a second wait while one is pending and leaves the stored values as they are.
            if (TimeoutTimer.Enabled)
            {
                return false;
            }

            _progress = progress;
            _filePath = filePath;
            _bytes = bytes;

            TimeoutTimer.Start();

            return true;
        }

        private static void TimeoutTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            OkTimedOut?.Invoke(null, new OkAwaiterOkTimedOutEventArgs {Progress = _progress});
        }

        public static void StopSuccessfully()
        {
            TimeoutTimer.Stop();

            OkReceived?.Invoke(null, new OkAwaiterOkReceivedEventArgs
            {
                Bytes = _bytes,
                FilePath = _filePath,
                Progress = _progress
            });
        }
    }

    public class OkAwaiterOkReceivedEventArgs
    {
        public string FilePath { get; set; }
        public IEnumerable<byte> Bytes { get; set; }
        public IProgress<object> Progress { get; set; }
    }

    public class OkAwaiterOkTimedOutEventArgs
    {
        public IProgress<object> Progress { get; set; }
    }
}
