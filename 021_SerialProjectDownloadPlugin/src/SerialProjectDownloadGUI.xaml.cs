/*
 * A WPF control that lets the user pick a display type and a directory, lists the file groups
 * found there, and sends the chosen groups to a device over a serial link. Selecting a display
 * builds a file group manager and a file sender, and packets the sender emits get a frame header
 * and an optional CRC here before being forwarded to subscribers. Each file is sent on a worker
 * task that then waits for the device to acknowledge it: incoming data is checked by the sender,
 * and a match stops OkAwaiter, whose OK handler pushes the stored bytes out in chunks, while its
 * timeout handler marks the file failed and cancels the rest. The shared _readyToSendFiles flag
 * gates this handshake. All progress goes through one IProgress whose handler updates the log and
 * progress bar on the UI thread.
 */
using Dorrador.UnicViewTerminal.PluginApi.Broking;
using Dorrador.UnicViewTerminal.PluginApi.Broking.Payloads;
using SerialProjectDownloadPlugin.FileHandling;
using SerialProjectDownloadPlugin.FileSending;
using SerialProjectDownloadPlugin.ProgressReporting;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using AdStandardProtocol;
using ListView = System.Windows.Controls.ListView;
using Dorrador.UnicViewTerminal.Utils.Converters;

namespace SerialProjectDownloadPlugin
{
    /// <summary>
    /// Interaction logic for SerialProjectDownloadGUI.xaml
    /// </summary>
    public partial class SerialProjectDownloadGUI : UserControl
    {
        #region DependencyProperties

        /// <summary>
        /// Written only by SetConnectionState, through the application dispatcher.
        /// </summary>
        public static readonly DependencyProperty IsConnectedProperty = DependencyProperty.Register(
            "IsConnected", typeof(bool), typeof(SerialProjectDownloadGUI), new PropertyMetadata(default(bool)));

        public bool IsConnected
        {
            get { return (bool)GetValue(IsConnectedProperty); }
            set { SetValue(IsConnectedProperty, value); }
        }

        /// <summary>
        /// The constructor hands this collection to the ListView, and refreshing clears and refills
        /// it in place, so assigning a new collection here would leave the ListView showing the old
        /// one.
        /// </summary>
        public static readonly DependencyProperty FileGroupsItemsSourceProperty = DependencyProperty.Register(
            "FileGroupsItemsSource", typeof(ObservableCollection<IFileGroup>), typeof(SerialProjectDownloadGUI), new PropertyMetadata(new ObservableCollection<IFileGroup>()));

        public ObservableCollection<IFileGroup> FileGroupsItemsSource
        {
            get { return (ObservableCollection<IFileGroup>)GetValue(FileGroupsItemsSourceProperty); }
            set { SetValue(FileGroupsItemsSourceProperty, value); }
        }

        /// <summary>
        /// Holds the local time of the last refresh that found file groups, in the long time
        /// pattern.
        /// </summary>
        public static readonly DependencyProperty DirectoryLatestUpdateTimeProperty = DependencyProperty.Register(
            "DirectoryLatestUpdateTime", typeof(string), typeof(SerialProjectDownloadGUI), new PropertyMetadata(""));

        public string DirectoryLatestUpdateTime
        {
            get { return (string)GetValue(DirectoryLatestUpdateTimeProperty); }
            set { SetValue(DirectoryLatestUpdateTimeProperty, value); }
        }

        /// <summary>
        /// SetDisplay looks entries up by the enum names, so every family and class pair it is
        /// asked for must appear in this list.
        /// </summary>
        public static readonly DependencyProperty DisplayInformationsProperty = DependencyProperty.Register(
            "DisplayInformations", typeof(List<DisplayInformation>), typeof(SerialProjectDownloadGUI), new PropertyMetadata(new List<DisplayInformation>()
        {
            new DisplayInformation() { Description = "Family: V, Class: I", DisplayFamily = DisplayFamily.V, DisplayClass = DisplayClass.I, },
            new DisplayInformation() { Description = "Family: V, Class: C", DisplayFamily = DisplayFamily.V, DisplayClass = DisplayClass.C, },
            new DisplayInformation() { Description = "Family: V, Class: L", DisplayFamily = DisplayFamily.V, DisplayClass = DisplayClass.L, },
            new DisplayInformation() { Description = "Family: J, Class: I", DisplayFamily = DisplayFamily.J, DisplayClass = DisplayClass.I, },
            new DisplayInformation() { Description = "Family: J, Class: C", DisplayFamily = DisplayFamily.J, DisplayClass = DisplayClass.C, },
            new DisplayInformation() { Description = "Family: J, Class: L", DisplayFamily = DisplayFamily.J, DisplayClass = DisplayClass.L, },
        })
        );

        public List<DisplayInformation> DisplayInformations
        {
            get { return (List<DisplayInformation>)GetValue(DisplayInformationsProperty); }
            set { SetValue(DisplayInformationsProperty, value); }
        }

        /// <summary>
        /// True while a send button handler awaits SendFileGroups, and set back to false when that
        /// await completes.
        /// </summary>
        public static readonly DependencyProperty DownloadOperationInProgressProperty = DependencyProperty.Register(
            "DownloadOperationInProgress", typeof(bool), typeof(SerialProjectDownloadGUI), new PropertyMetadata(false));

        public bool DownloadOperationInProgress
        {
            get { return (bool)GetValue(DownloadOperationInProgressProperty); }
            set { SetValue(DownloadOperationInProgressProperty, value); }
        }
        #endregion DependencyProperties

        #region local variables

        /// <summary>
        /// Built once in the constructor on the UI thread, so Progress&lt;T&gt; posts each report
        /// back to that thread's synchronization context.
        /// </summary>
        private IProgress<object> _progress;
        /// <summary>
        /// Replaced at the start of every SendFileGroups run, and cancelled by the Cancel button or
        /// by a Failed status report.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Replaced by UpdateDisplayInformation each time a display is selected.
        /// </summary>
        private IFileGroupManager _fileGroupManager;
        private IFileSender _fileSender;
        /// <summary>
        /// The last ProgressStatus state the progress handler processed; SendFileGroups reads it to
        /// choose its final message.
        /// </summary>
        private ProgressState _lastKnownProgressState;
        /// <summary>
        /// True when no file is waiting for a device reply. Worker tasks poll it every 10 ms, it is
        /// passed by reference to the file sender, and both OkAwaiter handlers set it back to true.
        /// </summary>
        private bool _readyToSendFiles = true;
        /// <summary>
        /// Set by the timeout handler when the current file got no OK in time.
        /// </summary>
        private bool _okTimedOut;
        #endregion local variables

        /// <summary>
        /// InitializeComponent must run before any control is touched, and the progress reporter
        /// must exist before anything reports.
        /// </summary>
        public SerialProjectDownloadGUI()
        {
            InitializeComponent();

            InitializeProgressReport();

            OkAwaiter.OkReceived += OnOkReceived;
            OkAwaiter.OkTimedOut += OnOkTimedOut;
            ListView.ItemsSource = FileGroupsItemsSource;

            // Selecting the first entry raises SelectionChanged, which builds the file group
            // manager and file sender; before this, neither exists.
            SetDisplay("V", "I");
        }

        #region Public members

        /// <summary>
        /// Appends the text as given, with no time stamp, unlike the log messages written by the
        /// progress handler.
        /// </summary>
        public void DisplayLogEntry(string message)
        {
            this.RunOnUiThread(() => (TextBlockLog.Text += message + Environment.NewLine));
        }

        /// <summary>
        /// The refresh reads the path back from the text box, so the text must be set first.
        /// </summary>
        public void SetDirectory(string directoryPath)
        {
            this.RunOnUiThread(() =>
            {
                TextBoxDirectoryPath.Text = directoryPath;
                UpdateFileGroupsItemsSource();
            }
            );
        }

        /// <summary>
        /// The value is read again each time a packet is stamped in OnISerialPacketSent.
        /// </summary>
        public void SetFrameHeader(int frameHeader)
        {
            this.RunOnUiThread(() => FrameHeaderValue.Value = frameHeader);
        }

        /// <summary>
        /// Matching is by exact, case-sensitive enum name; First throws when no pair matches.
        /// Setting SelectedItem raises SelectionChanged when the item differs, which rebuilds the
        /// file sender.
        /// </summary>
        public void SetDisplay(string displayFamily, string displayClass)
        {
            this.RunOnUiThread(() =>
            {
                var fi = DisplayInformations.Where(x => x.DisplayFamily.ToString().Equals(displayFamily))
                             .Where(x => x.DisplayClass.ToString().Equals(displayClass)).First();
                return ComboBoxDisplay.SelectedItem = fi;
            });
        }

        public void SetConnectionState(bool payloadIsConnected)
        {
            // BeginInvoke at Background priority queues the update and returns at once, so the
            // caller never waits on the UI thread.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => IsConnected = payloadIsConnected));
        }

        /// <summary>
        /// StopSuccessfully stops the timer and raises OkReceived on this same thread, so the whole
        /// chunked transfer in OnOkReceived runs before this method returns.
        /// </summary>
        public void OnDataReceived(IBrokerPayloadWrapper<IDataInPayload> brokerPayloadWrapper)
        {
            var receivedData = brokerPayloadWrapper.Payload.Bytes.ToList();

            if (_fileSender.CheckAcknowledgement(receivedData))
            {
                OkAwaiter.StopSuccessfully();
            }
        }

        #endregion Public members

        #region File transmission logic

        /// <summary>
        /// Initializes the progress report.
        /// </summary>
        private void InitializeProgressReport()
        {
            // Each report type is checked separately, and all UI changes are made on the UI
            // thread.
            _progress = new Progress<object>(x =>
                this.RunOnUiThread(() =>
                {
                    if (x is ProgressLogMessage logMessage)
                    {
                        // Time-stamps the entry with its CreatedOn value, then scrolls the
                        // enclosing ScrollViewer, if there is one, so the newest line stays in
                        // view.
                        TextBlockLog.Text += $"{logMessage.CreatedOn:T} : {logMessage.Message}{Environment.NewLine}";
                        (TextBlockLog.Parent as ScrollViewer)?.ScrollToBottom();
                    }

                    if (x is ProgressPercentualCompleteness percentualCompleteness)
                    {
                        ProgressBar.Value = percentualCompleteness.Value;
                    }

                    if (x is ProgressStatus progressStatus)
                    {
                        // Recorded before the switch so that SendFileGroups sees every state,
                        // including those that change nothing on screen.
                        _lastKnownProgressState = progressStatus.State;
                        switch (progressStatus.State)
                        {
                            // Idle resets to an empty determinate bar; Starting, Started and
                            // IndefinitelyWorking show an indeterminate bar; Working switches to
                            // determinate so percentage reports show.
                            case ProgressState.Idle:
                                ProgressBar.Visibility = Visibility.Visible;
                                ProgressBar.IsIndeterminate = false;
                                ProgressBar.Value = 0;
                                break;

                            case ProgressState.Starting:
                                ProgressBar.Visibility = Visibility.Visible;
                                ProgressBar.IsIndeterminate = true;
                                break;

                            case ProgressState.Started:
                                ProgressBar.Visibility = Visibility.Visible;
                                ProgressBar.IsIndeterminate = true;
                                break;

                            case ProgressState.Working:
                                ProgressBar.Visibility = Visibility.Visible;
                                ProgressBar.IsIndeterminate = false;
                                break;

                            case ProgressState.IndefinitelyWorking:
                                ProgressBar.Visibility = Visibility.Visible;
                                ProgressBar.IsIndeterminate = true;
                                break;

                            // Done, Aborted and Failed all hide the bar.
                            case ProgressState.Done:
                                ProgressBar.Visibility = Visibility.Collapsed;
                                break;

                            case ProgressState.Aborted:
                                ProgressBar.Visibility = Visibility.Collapsed;
                                break;

                            case ProgressState.Failed:
                                ProgressBar.Visibility = Visibility.Collapsed;
                                // Cancelling here makes SendFilesAsync stop after the current
                                // file; each later group then reports Aborted for its first file
                                // and stops, so SendFileGroups ends with the failure message.
                                _cancellationTokenSource.Cancel();
                                break;
                        }
                    }
                }));
        }

        public event EventHandler<ISerialPacket> OnSerialPacketSent;
        public event EventHandler<IEnumerable<byte>> RawDataSent;

        /// <summary>
        /// Header stamping runs on the UI thread because it reads controls; the event is then
        /// raised on the calling thread.
        /// </summary>
        private void OnISerialPacketSent(object sender, ISerialPacket serialPacket)
        {
            this.RunOnUiThread(() =>
            {
                // When the frame header control is empty, 23205 is used. Index 1 of the converted
                // bytes becomes the high byte and index 0 the low byte.
                var frameHeader = (FrameHeaderValue.Value == null)
                    ? 23205.ToBytes()
                    : FrameHeaderValue.Value.Value.ToBytes();
                serialPacket.FrameHeaderHigh = frameHeader[1];
                serialPacket.FrameHeaderLow = frameHeader[0];
                // IsChecked is a nullable bool, so an indeterminate box counts as unchecked. The
                // header is written before AddCrc runs, so the packet already carries its final
                // header when the CRC is added.
                if (UseCrcCheckBox.IsChecked == true)
                {
                    serialPacket.AddCrc();
                }
            });

            OnSerialPacketSent?.Invoke(this, serialPacket);
        }

        /// <summary>
        /// Splits the data with size argument 512 and raises RawDataSent once per chunk, reporting
        /// Index divided by the chunk count after each one; with 4 chunks, index 2 reports 0.5. A
        /// final report of 1 follows the loop.
        /// </summary>
        private void OnRawDataSent(object sender, IEnumerable<byte> bytes, IProgress<object> progress)
        {
            var rawData = bytes.ToArray();

            //Split to chunks.
            var chunks = FileChunker.SplitIntoChunks(rawData, 512);
            // Falls back to 1 when there are no chunks, so the division below never divides by
            // zero.
            var chunkLength = chunks.Count > 0 ? chunks.Count : 1;

            //Start progress report
            progress.Report(new ProgressStatus(ProgressState.Working));

            //Each chunk generates a communication.
            chunks.ForEach(x =>
            {
                RawDataSent?.Invoke(this, x.Data);
                progress.Report(new ProgressPercentualCompleteness(x.Index * 1.0 / chunkLength, ProgressState.Working));
            });

            //Progress report done.
            progress.Report(new ProgressPercentualCompleteness(1, ProgressState.Done));
        }

        #endregion File transmission logic

        #region Events

        /// <summary>
        /// Runs on the thread that called StopSuccessfully and sends the bytes stored by
        /// OkAwaiter.WaitForOk.
        /// </summary>
        private void OnOkReceived(object sender, OkAwaiterOkReceivedEventArgs eventArgs)
        {
            var bytes = eventArgs.Bytes;

            eventArgs.Progress.Report(new ProgressStatus(ProgressState.IndefinitelyWorking));
            eventArgs.Progress.Report(new ProgressLogMessage($"Sending..."));

            OnRawDataSent(this, bytes, eventArgs.Progress);

            // Set only after every chunk has gone out, so the waiting worker cannot start the next
            // file in the middle of a transfer.
            _readyToSendFiles = true;
            eventArgs.Progress.Report(new ProgressStatus(ProgressState.Idle));
            eventArgs.Progress.Report(new ProgressLogMessage($"📩 File sent{Environment.NewLine}"));
        }

        /// <summary>
        /// Runs on a timer thread. _okTimedOut is set before the ready flag, so the worker released
        /// by the flag already sees the timeout and skips its Done report; the Failed report
        /// cancels the remaining files through the progress handler.
        /// </summary>
        private void OnOkTimedOut(object sender, OkAwaiterOkTimedOutEventArgs eventArgs)
        {
            _okTimedOut = true;
            _readyToSendFiles = true;
            eventArgs.Progress.Report(new ProgressStatus(ProgressState.Failed));
            eventArgs.Progress.Report(new ProgressLogMessage($"⏰ Timed out{Environment.NewLine}"));
        }

        /// <summary>
        /// Groups are sent one after another and their files in order. Only when the last recorded
        /// state is Done is success reported; for example, a timeout on the last file leaves
        /// Failed, and the run ends with the failure message.
        /// </summary>
        private async Task SendFileGroups(IEnumerable<IFileGroup> fileGroups)
        {
            _cancellationTokenSource = new CancellationTokenSource();

            foreach (var indexedFiles in fileGroups.Select(x => x.IndexedFiles))
            {
                await SendFilesAsync(indexedFiles, _progress, _cancellationTokenSource.Token);
            }

            if (ProgressState.Done != _lastKnownProgressState)
            {
                _progress.Report(
                    new ProgressLogMessage(
                        $"❌❌❌ Project download failed ❌❌❌{Environment.NewLine}"));
            }
            else
            {
                _progress.Report(
                    new ProgressLogMessage(
                        $"✔️✔️✔️ Project download finished ✔️✔️✔️{Environment.NewLine}"));
            }

        }

        /// <summary>
        /// Each file runs on a thread-pool task, so the blocking wait loops never freeze the UI.
        /// </summary>
        private async Task SendFilesAsync(IEnumerable<IIndexedFile> indexedFiles, IProgress<object> progress, CancellationToken cancellationToken)
        {
            foreach (var indexedFile in indexedFiles)
            {
                await Task.Run(() =>
                {
                    // Checked before each file, so a file is skipped with an Aborted report once
                    // cancellation has been requested.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        progress.Report(new ProgressStatus(ProgressState.Aborted));
                        return;
                    }

                    // Holds the file back until any earlier transfer or timeout has released the
                    // flag.
                    while (!_readyToSendFiles)
                    {
                        //Wait for device to send "Ok ;)".
                        Task.Delay(10).Wait();
                    }

                    // Reset for each file so that a timeout on an earlier file does not hold back
                    // this file's Done report.
                    _okTimedOut = false;

                    // A file that is neither kind sends nothing and, with the flag still true,
                    // reaches the Done report below. With no file sender, nothing is sent either.
                    if (indexedFile is ILibraryIndexedFile)
                    {
                        _fileSender?.SendLibraryFile(indexedFile, ref _readyToSendFiles, progress, cancellationToken);
                    }

                    if (indexedFile is IPictureIndexedFile)
                    {
                        _fileSender?.SendImageFile(indexedFile, ref _readyToSendFiles, progress, cancellationToken);
                    }

                    // The sender receives the flag by reference; this loop holds until the OK
                    // handler or the timeout handler sets it back to true.
                    while (!_readyToSendFiles)
                    {
                        //Wait for device to send "Ok ;)".
                        Task.Delay(10).Wait();
                    }

                    // Done is reported only when no timeout occurred, so a Failed state set just
                    // before is kept.
                    if (!_okTimedOut)
                    {
                        progress.Report(new ProgressStatus(ProgressState.Done));
                    }
                });

                // Skips the rest of this group; SendFileGroups still calls this method for the
                // later groups, which then abort at their first file.
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }

                // Pauses three seconds between files.
                await Task.Delay(3000);
            }
        }

        /// <summary>
        /// Both objects come from factories keyed by the enum names. The old sender is unsubscribed
        /// before being replaced, so only the current sender's packets get stamped and forwarded.
        /// </summary>
        private void UpdateDisplayInformation(DisplayInformation displayInformation)
        {
            _fileGroupManager = FileGroupManagerFactory.CreateFileGroupManager(
                displayInformation.DisplayFamily.ToString(), displayInformation.DisplayClass.ToString());

            //Close fileSender and unsubscribe from event
            if (_fileSender != null)
            {
                _fileSender.ISerialPacketSent -= OnISerialPacketSent;
            }

            //Open new equivalent file sender and subscribe
            _fileSender = FileSenderFactory.CreateFileSender(displayInformation.DisplayFamily.ToString(),
                displayInformation.DisplayClass.ToString());

            // The factory result is checked for null; with no sender, later sends do nothing
            // because of the null-conditional calls.
            if (_fileSender != null)
            {
                _fileSender.ISerialPacketSent += OnISerialPacketSent;
            }
            // Reloads the list with the new manager's grouping.
            UpdateFileGroupsItemsSource();
        }

        /// <summary>
        /// The list is cleared first, so a missing directory, a missing manager or a null result
        /// leaves it empty, and only a successful load updates the time stamp.
        /// </summary>
        private void UpdateFileGroupsItemsSource()
        {
            //Clear entries
            this.RunOnUiThread(() =>
            {
                FileGroupsItemsSource.Clear();

                var rootDirPath = TextBoxDirectoryPath.Text;

                if (!System.IO.Directory.Exists(rootDirPath))
                {
                    DisplayLogEntry("> Directory doesn't exist! <");
                    return;
                }

                var fileGroups = _fileGroupManager?.GetUpdatedFileGroups(rootDirPath);

                if (fileGroups == null)
                {
                    return;
                }

                fileGroups.ForEach(x => FileGroupsItemsSource.Add(x));

                DirectoryLatestUpdateTime = $"{DateTime.Now:T}";
            });
        }

        private void RefreshFileList_OnClick(object sender, RoutedEventArgs e)
        {
            UpdateFileGroupsItemsSource();
        }

        private void ClearLog()
        {
            this.RunOnUiThread(() => TextBlockLog.Text = "");
        }

        private async void ButtonSendSelectedFileGroups_OnClick(object sender, RoutedEventArgs e)
        {
            DownloadOperationInProgress = true;

            // Sends only the checked groups, in list order, and leaves the flag set until the
            // whole run has finished.
            await SendFileGroups(FileGroupsItemsSource.Where(x => x.IsChecked));

            DownloadOperationInProgress = false;
        }

        private async void ButtonSendSingleFileGroup_OnClick(object sender, RoutedEventArgs e)
        {
            // Returns without starting when the button's DataContext is not a FileGroup.
            if (!((sender as Button)?.DataContext is FileGroup fileGroup))
                return;

            DownloadOperationInProgress = true;

            await SendFileGroups(new[] { fileGroup });

            DownloadOperationInProgress = false;
        }

        private void ButtonClear_OnClick(object sender, RoutedEventArgs e)
        {
            ClearLog();
        }

        private void ButtonCancel_OnClick(object sender, RoutedEventArgs e)
        {
            // Cancellation is only checked between files, so the file being sent still completes.
            _cancellationTokenSource.Cancel();
            _progress.Report(new ProgressLogMessage("--- Aborting next files ---"));
        }

        private void ComboBoxDisplay_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores null and non-DisplayInformation selections.
            if (ComboBoxDisplay.SelectedItem is DisplayInformation displayInformation)
                UpdateDisplayInformation(displayInformation);
        }
        #endregion Events
    }
}
