/*
 * Runs an external bootloader tool as a child process and turns its console output into
 * StatusChanged events. StartProcess reports Starting, launches the tool with its output
 * redirected and hands it to a background watcher thread. The watcher parses progress and, once
 * the tool exits, reports Success or Failure from the exit code. StopProcess kills the tool and
 * reports Idle. Both sides claim the _process field through Interlocked calls, so a stopped run is
 * not also reported as finished.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Serilog;

namespace Pab02UsbConnectionPlugin.Wrappers
{
    public class StatusChangedEventArgs : EventArgs
    {
        public UsbFirmwareBootloader.BootloaderProcessStatus BootloaderProcessStatus { get; set; }

        public int CurrentFile { get; set; }

        public int TotalFiles { get; set; }

        public int ProgressPercentage { get; set; }
    }

    /// <summary>
    /// Runs the bootloader host tool on a firmware file and reports its progress, which the tool
    /// prints as "(segment/segments)percent%".
    /// </summary>
    public class UsbFirmwareBootloader
    {
        public enum BootloaderProcessStatus
        {
            Idle,
            Starting,
            Sending,
            Success,
            Failure
        }

        /// <summary>
        /// The groups are the segment, the total segments and the percent: "(2/5)40%" gives 2, 5
        /// and 40.
        /// </summary>
        private static readonly Regex ProgressRegex = new Regex(@"\((\d+)/(\d+)\)(\d+)%");

        private Process _process;

        /// <summary>
        /// Raised on the thread that watches the tool, except for Starting and Idle.
        /// </summary>
        public event EventHandler<StatusChangedEventArgs> StatusChanged;

        public void StartProcess(string directory, string executable, string firmwareFile)
        {
            // Raised on the caller's thread before the launch, so a start failure is seen as
            // Starting followed by Failure.
            OnStatusChanged(BootloaderProcessStatus.Starting);
            // The firmware path is wrapped in quotes so that a path with spaces stays one
            // argument. The tool runs from its own directory.
            var process = new Process
            {
                StartInfo = new ProcessStartInfo(Path.Combine(directory, executable), $"-u -- flash-image \"{firmwareFile}\" erase")
                {
                    WorkingDirectory = directory,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true
                }
            };
            try
            {
                process.Start();
            }
            catch (Exception exception)
            {
                Log.Error(exception, "The bootloader tool could not be started.");
                OnStatusChanged(BootloaderProcessStatus.Failure);
                return;
            }
            // Set only after a successful start, so a StopProcess call before this point finds no
            // process and just reports Idle.
            _process = process;
            // A background thread, so a hung tool does not keep the application alive on exit.
            new Thread(() => WatchProcess(process)) { IsBackground = true }.Start();
        }

        private void WatchProcess(Process process)
        {
            // Progress is rewritten in place with '\r', so the output is read a character at a time.
            var line = new StringBuilder();
            int character;
            // Read returns -1 at the end of the stream, once the tool closes its output.
            while ((character = process.StandardOutput.Read()) >= 0)
            {
                if (character == '\r' || character == '\n')
                {
                    line.Clear();
                    continue;
                }
                line.Append((char)character);
                // The pattern is tried only when a '%' completes a token. Example: the line
                // "(3/4)75%" reports segment 3 of 4 at 75.
                if (character != '%') continue;
                var match = ProgressRegex.Match(line.ToString());
                if (match.Success)
                    OnStatusChanged(BootloaderProcessStatus.Sending, int.Parse(match.Groups[1].Value),
                        int.Parse(match.Groups[2].Value), int.Parse(match.Groups[3].Value));
            }
            // Waiting after the output ends makes ExitCode available.
            process.WaitForExit();
            // A process stopped by StopProcess has already been reported.
            if (Interlocked.CompareExchange(ref _process, null, process) != process) return;
            // Exit code 0 is Success; any other code is Failure.
            OnStatusChanged(process.ExitCode == 0 ? BootloaderProcessStatus.Success : BootloaderProcessStatus.Failure);
        }

        /// <summary>
        /// Kills the running tool; false when it could not be stopped.
        /// </summary>
        public bool StopProcess()
        {
            // Clears the field first, so the watcher's CompareExchange later fails and it skips
            // its own final report.
            var process = Interlocked.Exchange(ref _process, null);
            try
            {
                // With no tool running, nothing is killed and Idle is still reported with true
                // returned.
                if (process != null && !process.HasExited) process.Kill();
            }
            catch (Exception exception)
            {
                Log.Error(exception, "The bootloader tool could not be stopped.");
                // Restored, so the watcher can still report the run's end and a later StopProcess
                // can try again.
                _process = process;
                return false;
            }
            OnStatusChanged(BootloaderProcessStatus.Idle);
            return true;
        }

        /// <summary>
        /// Defaults of 0 fill the progress fields for every status except Sending.
        /// </summary>
        private void OnStatusChanged(BootloaderProcessStatus status, int currentFile = 0, int totalFiles = 0, int progressPercentage = 0)
        {
            StatusChanged?.Invoke(this, new StatusChangedEventArgs
            {
                BootloaderProcessStatus = status,
                CurrentFile = currentFile,
                TotalFiles = totalFiles,
                ProgressPercentage = progressPercentage
            });
        }
    }
}
