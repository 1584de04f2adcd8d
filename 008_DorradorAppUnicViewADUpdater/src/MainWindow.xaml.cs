/*
 * Runs the update in three stages after the window first renders. A BackgroundWorker downloads the
 * archive off the UI thread and logs progress through AppendLine, which marshals onto the
 * dispatcher. When the worker finishes, the Start button is enabled on success, or the user may
 * retry on failure. Start asks running instances of the target process to close, extracts the
 * archive, launches setup.exe from the extracted folder, and closes the updater. The updater
 * restarts the target process only when the installer did not start. Cancel closes the updater
 * after confirmation and restarts the target process.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Dorrador.App.UnicView.AD.Updater
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Reused for retries: RunWorkerAsync is called again from the completed handler, when the
        /// worker is no longer busy.
        /// </summary>
        private readonly BackgroundWorker _asyncDownloader = new BackgroundWorker
        {
            WorkerReportsProgress = false,
            WorkerSupportsCancellation = false
        };
        private readonly string _downloadUri = "";
        private readonly string _processName = "";
        private readonly string _productName = "";
        private readonly string _productVersion = "";
        /// <summary>
        /// Evaluated at construction, so the updater's temporary folder exists before any download
        /// starts.
        /// </summary>
        private readonly string _downloadFolder = InstallerDownloader.GetTemporaryDirectory().FullName;
        /// <summary>
        /// Holds the full archive path from InstallerDownloader.DownloadInstaller, or null or empty
        /// if no archive is available. BtnStart_Click does nothing else once it has closed running
        /// instances if this is blank.
        /// </summary>
        private string _downloadedFileName = "";
        private string _setupFileName = "setup.exe";
        private bool _downloadComplete;
        private ManualResetEvent _resetEvent = new ManualResetEvent(false);

        public MainWindow()
        {
            InitializeComponent();
        }

        public MainWindow(string processName, string productName, string productVersion, string downloadUri) : this()
        {
            AppendLine(TxtConsole, "#################################################");
            AppendLine(TxtConsole, "#                                               #");
            AppendLine(TxtConsole, "#              UnicView AD Updater              #");
            AppendLine(TxtConsole, "#                                               #");
            AppendLine(TxtConsole, "#################################################");
            AppendLine(TxtConsole);

            _processName = processName;
            _productName = productName;
            _productVersion = productVersion;
            _downloadUri = downloadUri;

            // The download starts on ContentRendered, so the console banner is visible before the
            // worker runs.
            ContentRendered += OnContentRendered;
            _asyncDownloader.DoWork += AsyncDownloaderOnDoWork;
            _asyncDownloader.RunWorkerCompleted += AsyncDownloaderOnRunWorkerCompleted;
        }

        /// <summary>
        /// Runs on a worker thread, so the UI updates inside DownloadNewVersion must go through the
        /// dispatcher.
        /// </summary>
        private void AsyncDownloaderOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            _downloadComplete = DownloadNewVersion();
        }

        /// <summary>
        /// This handler runs after DoWork, and the result travels through the _downloadComplete
        /// field rather than through the event arguments.
        /// </summary>
        private void AsyncDownloaderOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            if (_downloadComplete)
            {
                BtnStart.IsEnabled = true;
                AppendLine(TxtConsole, "Download complete!");
                AppendLine(TxtConsole);
                return;
            }

            AppendLine(TxtConsole, "Download failed!");
            AppendLine(TxtConsole);

            var result = MessageBox.Show(
                "Download Failed. Try again?",
                "Error",
                MessageBoxButton.YesNo,
                MessageBoxImage.Stop
            );

            // Retrying reruns the whole download, including the prompt to download again if the
            // archive already exists.
            if (result == MessageBoxResult.Yes)
            {
                _asyncDownloader.RunWorkerAsync();
                return;
            }

            if (_downloadComplete)
            {
                BtnStart.IsEnabled = true;
            }
        }

        private void OnContentRendered(object sender, EventArgs eventArgs)
        {
            _asyncDownloader.RunWorkerAsync();
        }

        private void CloseOpenInstances()
        {
            // The name is passed as given, without an ".exe" suffix, to match
            // Process.GetProcessesByName. For example, three matches print "***" as each one is
            // asked to close.
            var allProcesses = Process.GetProcessesByName(_processName);
            var allProcessesCount = allProcesses.Count();

            AppendLine(TxtConsole, $"{_processName} Running Instances: {allProcessesCount}");
            AppendLine(TxtConsole);

            if (allProcessesCount > 0)
            {
                AppendLine(TxtConsole, $"Closing {_processName} instances... ");
                Array.ForEach(
                    allProcesses,
                    process =>
                    {
                        process.CloseMainWindow();
                        TxtConsole.AppendText("*");
                    }
                );
                AppendLine(TxtConsole);
            }
        }

        /// <summary>
        /// Returns false without logging when no URI was passed on the command line; otherwise it
        /// succeeds only if the downloader returned a non-blank path.
        /// </summary>
        private bool DownloadNewVersion()
        {
            if (string.IsNullOrWhiteSpace(_downloadUri))
            {
                return false;
            }

            AppendLine(TxtConsole, $"Downloading {_productName} version {_productVersion}...");
            AppendLine(TxtConsole);

            var inputFile = new InstallerDownloader
            {
                InstallerAddress = _downloadUri,
                DownloadFolder = _downloadFolder
            };

            _downloadedFileName = inputFile.DownloadInstaller();

            return !string.IsNullOrWhiteSpace(_downloadedFileName);
        }

        private void CloseUpdater(bool reopenProcess)
        {
            // The same logic runs either directly or through Dispatcher.Invoke, because Close and
            // MessageBox must run on the window's thread.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() =>
                {
                    if (reopenProcess && StartProcess(_processName) == null)
                    {
                        MessageBox.Show(
                            $"{_processName} could not be started. Please start manually.",
                            "Warning",
                            MessageBoxButton.OK,
                            MessageBoxImage.Warning
                        );
                    }
                    Close();
                });
                return;
            }

            if (reopenProcess && StartProcess(_processName) == null)
            {
                MessageBox.Show(
                    $"{_processName} could not be started. Please start manually.",
                    "Warning",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning
                );
            }
            Close();
        }

        /// <summary>
        /// Starts the target by its process name and returns null on any failure, which
        /// CloseUpdater turns into a warning.
        /// </summary>
        private Process StartProcess(string processName)
        {
            try
            {
                return Process.Start(processName);
            }
            catch (Exception e)
            {
                Trace.WriteLine($"Process not found: {_processName}");
                return null;
            }
        }

        /// <summary>
        /// Dispatcher.Invoke is synchronous, so a worker thread's lines appear in order before that
        /// thread continues.
        /// </summary>
        private void AppendLine(TextBox textBox, string text = "")
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() =>
                {
                    textBox.AppendText(text);
                    textBox.AppendText(Environment.NewLine);
                    textBox.ScrollToEnd();
                });
                return;
            }
            textBox.AppendText(text);
            textBox.AppendText(Environment.NewLine);
            textBox.ScrollToEnd();
        }

        private void BtnStart_Click(object sender, RoutedEventArgs e)
        {
            CloseOpenInstances();

            if (string.IsNullOrWhiteSpace(_downloadedFileName))
            {
                return;
            }

            AppendLine(TxtConsole, "Extracting Files...");
            AppendLine(TxtConsole);

            // _downloadedFileName is already a full path here, and extraction goes into a
            // subfolder of _downloadFolder.
            var extractedFolderName = InstallerDownloader.ExtractInstaller(_downloadedFileName, _downloadFolder);

            AppendLine(TxtConsole, "Extraction Complete!");
            AppendLine(TxtConsole);

            var installer = Process.Start(Path.Combine(_downloadFolder, extractedFolderName, _setupFileName));

            // Passing installer == null restarts the old process only when setup.exe could not be
            // started. A running installer is left to manage the product itself.
            CloseUpdater(installer == null);
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            var result = MessageBox.Show(
                "Are you sure you want to cancel the update process?",
                "Question",
                MessageBoxButton.YesNo,
                MessageBoxImage.Question
            );

            if (result == MessageBoxResult.No)
            {
                return;
            }

            // Cancelling always tries to restart the target process, because the updater may have
            // closed it.
            CloseUpdater(true);
        }
    }
}
