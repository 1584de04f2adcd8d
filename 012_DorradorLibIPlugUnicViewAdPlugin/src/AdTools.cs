/*
 * Turns a Windows Forms panel into a serial terminal for a display module, and works only through
 * the ad layer given to it. Buttons on the common-operations tab each build one AdFrame, send it
 * through the basic layer and echo its bytes in the log. Received bytes are parsed into frames on
 * the serial side, queued, and shown one at a time by a 50 ms UI timer. File downloads form a
 * chain that sends one file per call. The ad layer's SendingFileComplete event pulls the next file
 * from the shared list named by _lastFileTypeSent, and _methodQueue holds whole batches until the
 * running chain ends. A BackgroundWorker replays the command-list grid while auto-send is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dorrador.Lib.Forms;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.SerialPort.AdLayer;
using Dorrador.Lib.SerialPort.BasicLayer;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using Control = System.Windows.Forms.Control;
using Label = System.Windows.Forms.Label;
using Timer = System.Windows.Forms.Timer;

namespace Dorrador.Lib.IPlugUnicViewAd.PluginUnicViewAdSerialTerminal
{
    public partial class AdTools : UserControl
    {
        #region Global Objects

        /// <summary>
        /// True while a file chain is running; the public batch entry points and the completion
        /// handler check it before starting queued work.
        /// </summary>
        private bool _sendingFiles;
        /// <summary>
        /// Batch operations that wait their turn; each one is popped and run when the current chain
        /// ends, or at once when nothing is running.
        /// </summary>
        private MethodQueue _methodQueue = new MethodQueue();
        private readonly BackgroundWorker _cmdSenderBackgroundWorker = new BackgroundWorker();
        /// <summary>
        /// Pairs of file path and library id, consumed from the head by SendLibraryFile, one entry
        /// per completed send.
        /// </summary>
        private readonly List<Tuple<string, int>> _libraryFilesList = new List<Tuple<string, int>>();
        /// <summary>
        /// Pairs of file path and picture index, consumed from the head by SendImageFile in the
        /// same way.
        /// </summary>
        private readonly List<Tuple<string, int>> _imageFilesList = new List<Tuple<string, int>>();
        
        #endregion // Global Objects
        #region Plugin Interface

        private Dorrador.Lib.SerialPort.AdLayer.SerialPortAdLayer _serialPortAdLayer;

        public Dorrador.Lib.SerialPort.AdLayer.SerialPortAdLayer SerialPortAdLayer
        {
            get
            {
                return _serialPortAdLayer;
            }

            // Only the first non-null layer is accepted; later assignments are ignored, so the
            // event handlers are never attached twice. The command-list manager is created here,
            // so command save and load need this setter to have run first.
            set
            {
                if (value == null) return;
                if (_serialPortAdLayer != null) return;
                _serialPortAdLayer = value;
                _serialPortAdLayer.SendingFileTry += SerialPortAdLayerOnSendingFileTry;
                _serialPortAdLayer.SendingFileComplete += SerialPortAdLayerOnSendingFileComplete;
                _serialPortAdLayer.SerialPortBasicLayer.DataAvailable += DisplayData;
                _commandListManager = new CommandListManager(dataGridViewCommandList, _serialPortAdLayer.SerialPortBasicLayer);
            }
        }

        public string ConfigFileName { get; set; }
        public string Controls13FileName { get; set; }
        public string Variables14FileName { get; set; }
        public string RamInit22FileName { get; set; }
        public string OsCodeFileName { get; set; }
        public string FirmwareFilePath { get; set; }

        private string _configFilesFolder;
        public string ConfigFilesFolder
        {
            get
            {
                return _configFilesFolder;
            }

            set
            {
                // Mirrors the folder into the text box so the configuration tab shows the folder
                // in use.
                txtFolderPath.Text = value;
                _configFilesFolder = value;
            }
        }

        private string _frameHeader;
        public string FrameHeader
        {
            get
            {
                return _frameHeader;
            }

            set
            {
                // Writes the text box only when it differs, so a value that came from the box
                // itself is not written back.
                if (txtFrameHeader.Text != value)
                {
                    txtFrameHeader.Text = value;
                }

                _frameHeader = value;
                // The frames are built with the ad layer's header, so a hex value is passed on to it.
                ushort header;
                // HexNumber accepts leading and trailing blanks but not inner ones, and the result
                // must fit 16 bits: "5AA5" gives 0x5AA5, while "5A A5" or five digits leave the
                // layer's header as it was. A value set before the layer exists is kept only as
                // text.
                if (_serialPortAdLayer != null && ushort.TryParse(value, System.Globalization.NumberStyles.HexNumber, null, out header))
                {
                    _serialPortAdLayer.FrameHeader = header;
                }
            }
        }

        private string _lastCommandListFilePath;
        private string _lastFileTypeSent;
        private int _counter;
        private CommandListManager _commandListManager;

        public string LastCommandListFilePath
        {
            get
            {
                return _lastCommandListFilePath;
            }

            set
            {
                _lastCommandListFilePath = value;
            }
        }

        /// <summary>
        /// Accumulates raw bytes across DataAvailable events until whole frames can be parsed out
        /// of them.
        /// </summary>
        private readonly ParsingBuffer _adParsingBuffer = new ParsingBuffer();
        /// <summary>
        /// Frames waiting to be shown; it is only touched on the UI thread, through BeginInvoke or
        /// the Forms timer.
        /// </summary>
        private readonly List<AdFrame> _incomingDataBuffer = new List<AdFrame>();
        private readonly Timer _timer = new Timer();

        /// <summary>
        /// Runs on whichever thread raises DataAvailable. AddTryParse returns null when no complete
        /// frame is available yet, and the bytes stay buffered. Each parsed frame is marshalled to
        /// the UI thread before it is queued, so the list is never changed from two threads.
        /// </summary>
        public void DisplayData(object sender, ReceivedDataEventArgs args)
        {
            var frames = _adParsingBuffer.AddTryParse(args.DataBytes);
            if (frames == null) return;
            foreach (var frame in frames)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        _incomingDataBuffer.Add(frame);
                    }));
                }
                else
                {
                    _incomingDataBuffer.Add(frame);
                }
            }
        }
        #endregion

        /// <summary>
        /// Parent form for the wait splash when a chain resumes after an error or when the standard
        /// font is sent.
        /// </summary>
        public Form Owner { get; set; }

        /// <summary>
        /// The three file tabs start hidden, so until ShowTabPages is called only the
        /// common-operations and command-list tabs can be reached.
        /// </summary>
        public AdTools()
        {
            InitializeComponent();
            richTxtRxData.TextChanged += OnTextChanged;
            richTxtStatus.TextChanged += OnTextChanged;
            _cmdSenderBackgroundWorker.WorkerSupportsCancellation = true;
            _cmdSenderBackgroundWorker.DoWork += cmdSenderBackgroundWorker_DoWork;
            HideTabPages();
            // The handler stops the timer, shows at most one queued frame and then restarts it, so
            // display is limited to 20 frames a second. A burst of 100 frames takes about 5
            // seconds to reach the log.
            _timer.Tick += (sender, args) =>
            {
                _timer.Stop();
                if (_incomingDataBuffer.Any())
                {
                    if (InvokeRequired)
                    {
                        BeginInvoke(new MethodInvoker(() =>
                        {
                            AppendReceivedCommandToRichTextBox(_incomingDataBuffer.First());
                        }));
                    }
                    else
                    {
                        AppendReceivedCommandToRichTextBox(_incomingDataBuffer.First());
                    }
                    // Removal comes after the frame has been shown or scheduled; on a Forms timer
                    // tick this runs on the UI thread, so the head is still the frame just
                    // displayed.
                    _incomingDataBuffer.RemoveAt(0);
                }
                _timer.Start();
            };
            _timer.Interval = 50;
            _timer.Enabled = true;
            _timer.Start();
        }

        /// <summary>
        /// Detaches the pages without disposing them, so ShowTabPages can insert the same instances
        /// again.
        /// </summary>
        public void HideTabPages()
        {
            tabControl1.TabPages.Remove(tabPageConfiguration);
            tabControl1.TabPages.Remove(tabPageLibDownload);
            tabControl1.TabPages.Remove(tabPagePicDownload);
        }

        /// <summary>
        /// Inserts at positions 1 to 3, which puts the pages back right after the common-operations
        /// tab in their designer order.
        /// </summary>
        public void ShowTabPages()
        {
            tabControl1.TabPages.Insert(1, tabPageConfiguration);
            tabControl1.TabPages.Insert(2, tabPageLibDownload);
            tabControl1.TabPages.Insert(3, tabPagePicDownload);
        }

        /// <summary>
        /// Shared by both rich text boxes: it moves the caret to the end after every change so the
        /// newest line stays in view.
        /// </summary>
        static void OnTextChanged(object sender, EventArgs eventArgs)
        {
            var richTextBox = sender as RichTextBox;
            richTextBox.SelectionStart = richTextBox.TextLength;
            richTextBox.ScrollToCaret();
        }

        /// <summary>
        /// Checking the box while the worker is still finishing an earlier cancel unchecks it
        /// again, which raises this handler a second time and takes the cancel branch. Unchecking
        /// only asks for cancellation; the worker stops after its current pass.
        /// </summary>
        private void checkAutoSend_CheckedChanged(object sender, EventArgs e)
        {
            if (checkAutoSend.Checked && _cmdSenderBackgroundWorker.IsBusy)
            {
                checkAutoSend.Checked = false;
            }
            else if (!checkAutoSend.Checked)
            {
                _cmdSenderBackgroundWorker.CancelAsync();
            }
            else
            {
                // Takes the rows whose Auto column (index 1) is checked and reads their Data
                // column (index 4) as hex text.
                var cmd = dataGridViewCommandList.Rows.Cast<DataGridViewRow>()
                    .Where(row => Convert.ToBoolean(row.Cells[1].Value))
                    .Select(row => row.Cells[4].Value.ToString()).ToList();
                // Built with the same row filter, so delays[i] belongs to cmd[i]. With Auto
                // checked on rows 0 and 2 and global delay 100, the result is cmd = [data0, data2]
                // and delay = [100, 100]; without the global option the two ColDelay values are
                // used.
                var delay = checkUseGlobal.Checked
                    ? dataGridViewCommandList.Rows.Cast<DataGridViewRow>()
                        .Where(row => Convert.ToBoolean(row.Cells[1].Value))
                        .Select(row => Convert.ToInt32(numGlobalDelay.Value)).ToList()
                    : dataGridViewCommandList.Rows.Cast<DataGridViewRow>()
                        .Where(row => Convert.ToBoolean(row.Cells[1].Value))
                        .Select(row => Convert.ToInt32(row.Cells[2].Value)).ToList();
                _cmdSenderBackgroundWorker.RunWorkerAsync(new object[] { cmd, delay });
            }
        }

        /// <summary>
        /// Runs on a worker thread and repeats the whole command list until cancellation is
        /// requested. The flag is checked only between passes, so a pass of three commands at 1000
        /// ms each can take up to 3 seconds to stop. The CRC setting is read once, when the run
        /// starts.
        /// </summary>
        private void cmdSenderBackgroundWorker_DoWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            var useCrc = _serialPortAdLayer.SerialPortBasicLayer.UseCrc;
            var commands = (List<string>)((object[])doWorkEventArgs.Argument)[0];
            var delays = (List<int>)((object[])doWorkEventArgs.Argument)[1];
            while (!_cmdSenderBackgroundWorker.CancellationPending)
            {
                for (int i = 0; i < commands.Count; i++)
                {
                    _serialPortAdLayer.SerialPortBasicLayer.SendData(commands[i], DataFormat.Hex, useCrc);
                    // The delay comes after each command, in milliseconds, as entered in the grid
                    // or the global box.
                    Thread.Sleep(delays[i]);
                }
            }
        }

        #region Configuration Tab Methods

        /// <summary>
        /// Button path for a configuration download. The system configuration file is sent directly
        /// here. Files 13, 14, 22 and 23 are queued in that order and then sent one by one through
        /// the completion chain. A missing file shows an error but does not stop the other checked
        /// files.
        /// </summary>
        private void btnSendConfigFiles_Click(object sender, EventArgs e)
        {
            if (!SerialPortAdLayer.GetPortIsOpen()) return;
            var dirPath = txtFolderPath.Text;
            if (!Directory.Exists(dirPath))
            {
                MessageBox.Show("Directory doesn't exist.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The folder typed in the box becomes the stored folder only once a send is started
            // from it.
            ConfigFilesFolder = dirPath;
            richTxtStatus.Clear();
            WaitCircularForm.ShowSplashScreen(sender as Form);
            btnSendConfigFiles.Enabled = false;
            _libraryFilesList.Clear();
            if (checkConfig.Checked)
            {
                var filePath = Path.Combine(dirPath, ConfigFileName);
                if (File.Exists(filePath))
                {
                    SerialPortAdLayer.SendConfigurationFile(filePath);
                    richTxtStatus.SelectionColor = Color.Black;
                    richTxtStatus.AppendText("Sending System Configuration File..." + Environment.NewLine);
                    // The "Success" line follows after a fixed 100 ms and does not depend on any
                    // reply from the device.
                    Thread.Sleep(100);
                    richTxtStatus.SelectionColor = Color.Blue;
                    richTxtStatus.AppendText("Success" + Environment.NewLine + Environment.NewLine);
                }
                else
                {
                    MessageBox.Show("File not found on directory.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            if (check13.Checked)
            {
                var filePath = Path.Combine(dirPath, Controls13FileName);
                if (File.Exists(filePath))
                {
                    _libraryFilesList.Add(new Tuple<string, int>(filePath, 13));
                }
                else
                {
                    MessageBox.Show("File not found on directory.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            if (check14.Checked)
            {
                var filePath = Path.Combine(dirPath, Variables14FileName);
                if (File.Exists(filePath))
                {
                    _libraryFilesList.Add(new Tuple<string, int>(filePath, 14));
                }
                else
                {
                    MessageBox.Show("File not found on directory.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            if (check22.Checked)
            {
                var filePath = Path.Combine(dirPath, RamInit22FileName);
                if (File.Exists(filePath))
                {
                    _libraryFilesList.Add(new Tuple<string, int>(filePath, 22));
                }
                else
                {
                    MessageBox.Show("File not found on directory.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            if (check23.Checked)
            {
                var filePath = Path.Combine(dirPath, OsCodeFileName);
                if (File.Exists(filePath))
                {
                    _libraryFilesList.Add(new Tuple<string, int>(filePath, 23));
                }
                else
                {
                    MessageBox.Show("File not found on directory.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Starts the chain; with no numbered file checked, the list is empty and this only
            // closes the splash and re-enables the button.
            SendLibraryFile(_libraryFilesList);
        }

        /// <summary>
        /// Raised by the ad layer when one file send ends, and its Result holds a bool. It waits 3
        /// seconds and then reports the outcome. A failure lets the user abort, which drops every
        /// queued batch and ends the chain. Otherwise _lastFileTypeSent picks which list to
        /// continue with. When that list is empty, the chain ends there and the next queued batch
        /// starts.
        /// </summary>
        private void SerialPortAdLayerOnSendingFileComplete(
            object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            Thread.Sleep(3000);
            if (!(bool)runWorkerCompletedEventArgs.Result)
            {
                WaitCircularForm.CloseForm();
                var op = MessageBox.Show(
                    "Some files couldn't be sent. Try to send the remaining files?\r\nClick \"Yes\" to continue.\r\nClick \"No\" to abort the operation.",
                    "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                if (op == DialogResult.No)
                {
                    // Dropping the queue does not clear _libraryFilesList or _imageFilesList; the
                    // next batch clears the list it uses before adding to it.
                    while (!_methodQueue.IsEmpty)
                    {
                        _methodQueue.Pop();
                    }
                    _sendingFiles = false;
                    btnSendConfigFiles.Enabled = true;
                    return;
                }
                WaitCircularForm.ShowSplashScreen(Owner);
            }

            // Convert.ToBoolean is used on the same boxed bool that was cast above, so text and
            // colour always agree.
            var text = Convert.ToBoolean(runWorkerCompletedEventArgs.Result) ? "Success" : "Fail";
            richTxtStatus.SelectionColor = Convert.ToBoolean(runWorkerCompletedEventArgs.Result)
                ? Color.Blue
                : Color.Red;
            if (InvokeRequired)
            {
                BeginInvoke(
                    new MethodInvoker(() =>
                    {
                        richTxtStatus.AppendText(text + Environment.NewLine + Environment.NewLine);
                    }));
            }
            else
            {
                richTxtStatus.AppendText(text + Environment.NewLine + Environment.NewLine);
            }

            // "ImageHigh" and "ImageCurrent" carry the speed choice made for the first picture, so
            // each later picture is sent the same way.
            switch (_lastFileTypeSent)
            {
                case "Library":
                    SendLibraryFile(_libraryFilesList);
                    break;
                case "ImageHigh":
                    SendImageFile(_imageFilesList, true);
                    break;
                case "ImageCurrent":
                    SendImageFile(_imageFilesList, false);
                    break;
            }

            // Runs queued work only when the dispatch above did not start or finish a chain that
            // already popped the queue itself.
            if (!_methodQueue.IsEmpty && !_sendingFiles)
            {
                _methodQueue.Pop()();
            }
        }

        /// <summary>
        /// A string argument is a file name. Any other argument is shown as it is, after the
        /// attempt text.
        /// </summary>
        private static void SerialPortAdLayerOnSendingFileTry(
            object sender, DoWorkEventArgs doWorkEventArgs)
        {
            if (doWorkEventArgs.Argument is string)
            {
                WaitCircularForm.SetStatus("Sending file " + doWorkEventArgs.Argument);
            }
            else
            {
                WaitCircularForm.SetStatus("Atempting to send file... " + doWorkEventArgs.Argument);
            }
        }

        /// <summary>
        /// Sends the head of the list and removes it. The next call comes from the completion
        /// handler, so one call sends one file. An empty list ends the chain: it resets the flag,
        /// the splash, the button and the receive counter, then runs the next queued batch.
        /// </summary>
        public void SendLibraryFile(List<Tuple<string, int>> list)
        {
            if (list == null) return;
            _sendingFiles = true;
            if (list.Count < 1)
            {
                _sendingFiles = false;
                WaitCircularForm.CloseForm();
                btnSendConfigFiles.Enabled = true;
                _counter = 0;
                if (!_methodQueue.IsEmpty)
                {
                    _methodQueue.Pop()();
                }
                return;
            }
            string text = "";
            // Only the status text depends on the id; ids not listed here produce "Sending " with
            // no file name.
            switch (list[0].Item2)
            {
                case -1:
                    text = "System Configuration File...";
                    break;
                case 12:
                    text = "QR Code Library File...";
                    break;
                case 13:
                    text = "Controls Configuration File...";
                    break;
                case 14:
                    text = "Display Variables Configuration File...";
                    break;
                case 22:
                    text = "RAM Initialization File...";
                    break;
                case 23:
                    text = "OS File...";
                    break;
            }

            richTxtStatus.SelectionColor = Color.Black;
            var filePath = list[0].Item1;
            var index = list[0].Item2;
            string status = "Sending " + text + Environment.NewLine;
            if (InvokeRequired)
            {
                BeginInvoke(
                    new MethodInvoker(() =>
                    {
                        richTxtStatus.AppendText(status);
                    }));
            }
            else
            {
                richTxtStatus.AppendText(status);
            }
            WaitCircularForm.SetStatus(status);
            // The entry is removed before the send starts, so the completion handler always
            // continues with the next file.
            list.RemoveAt(0);
            _lastFileTypeSent = "Library";
            // Id -1 marks the system configuration file, which uses the overload without an id;
            // ids from 0 up are passed as the library number.
            if (index > -1)
                SerialPortAdLayer.SendConfigurationFile(filePath, index);
            else if (index == -1)
                SerialPortAdLayer.SendConfigurationFile(filePath);
        }

        /// <summary>
        /// Public batch entry. The queue state is read before adding, so the batch runs at once
        /// only if nothing was queued and no chain is active; otherwise the end of the running
        /// chain pops it.
        /// </summary>
        public void SendLibraryFiles(List<Tuple<string, int>> list, Form owner)
        {
            if (list == null) return;
            var callNow = _methodQueue.IsEmpty;
            _methodQueue.Add(() => PrivateSendLibraryFiles(list, owner));
            if (callNow && !_sendingFiles)
            {
                _methodQueue.Pop()();
            }
        }

        /// <summary>
        /// Checks and splash happen when the batch actually runs, not when it is queued. The
        /// caller's list is copied into _libraryFilesList, so the caller's list is not consumed.
        /// When checkConfig is ticked, the system configuration file is sent first, from
        /// ConfigFilesFolder.
        /// </summary>
        private void PrivateSendLibraryFiles(List<Tuple<string, int>> list, Form owner)
        {
            if (list == null) return;
            if (!SerialPortAdLayer.GetPortIsOpen()) return;
            if (!Directory.Exists(ConfigFilesFolder))
            {
                MessageBox.Show("Directory doesn't exist.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            WaitCircularForm.ShowSplashScreen(owner);
            btnSendConfigFiles.Enabled = false;
            _libraryFilesList.Clear();
            if (checkConfig.Checked)
            {
                var filePath = Path.Combine(ConfigFilesFolder, ConfigFileName);
                if (File.Exists(filePath))
                {
                    SerialPortAdLayer.SendConfigurationFile(filePath);
                    richTxtStatus.SelectionColor = Color.Black;
                    richTxtStatus.AppendText("Sending System Configuration File..." + Environment.NewLine);
                    Thread.Sleep(100);
                    richTxtStatus.SelectionColor = Color.Blue;
                    richTxtStatus.AppendText("Success" + Environment.NewLine + Environment.NewLine);
                }
                else
                {
                    MessageBox.Show("File not found on directory.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            _libraryFilesList.AddRange(list);
            SendLibraryFile(_libraryFilesList);
        }

        /// <summary>
        /// Image counterpart of SendLibraryFile: one picture per call, with the same empty-list
        /// ending, and the index is sent with the file.
        /// </summary>
        public void SendImageFile(List<Tuple<string, int>> list, bool useHighSpeed)
        {
            if (list == null) return;
            _sendingFiles = true;
            if (list.Count < 1)
            {
                _sendingFiles = false;
                WaitCircularForm.CloseForm();
                btnSendConfigFiles.Enabled = true;
                _counter = 0;
                if (!_methodQueue.IsEmpty)
                {
                    _methodQueue.Pop()();
                }
                return;
            }

            richTxtStatus.SelectionColor = Color.Black;
            var filePath = list[0].Item1;
            var index = list[0].Item2;
            string status = "Sending picture " + index + Environment.NewLine;
            if (InvokeRequired)
            {
                BeginInvoke(
                    new MethodInvoker(() =>
                    {
                        richTxtStatus.AppendText(status);
                    }));
            }
            else
            {
                richTxtStatus.AppendText(status);
            }
            WaitCircularForm.SetStatus(status);
            list.RemoveAt(0);
            // Recorded so the completion handler resumes with SendImageFile and the same speed
            // flag.
            _lastFileTypeSent = "Image" + (useHighSpeed ? "High" : "Current");
            SerialPortAdLayer.SendImageFile(filePath, index, useHighSpeed);
        }

        /// <summary>
        /// Queues an image batch under the same rules as SendLibraryFiles.
        /// </summary>
        public void SendImageFiles(List<Tuple<string, int>> list, bool useHighSpeed, Form owner)
        {
            if (list == null) return;
            var callNow = _methodQueue.IsEmpty;
            _methodQueue.Add(() => PrivateSendImageFiles(list, useHighSpeed, owner));
            if (callNow && !_sendingFiles)
            {
                _methodQueue.Pop()();
            }
        }

        /// <summary>
        /// ConfigFilesFolder has to exist even though each entry carries its own full path. The
        /// caller's list is copied so the caller's list is not consumed.
        /// </summary>
        private void PrivateSendImageFiles(List<Tuple<string, int>> list, bool useHighSpeed, Form owner)
        {
            if (list == null) return;
            if (!SerialPortAdLayer.GetPortIsOpen()) return;
            if (!Directory.Exists(ConfigFilesFolder))
            {
                MessageBox.Show("Directory doesn't exist.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            WaitCircularForm.ShowSplashScreen(owner);
            btnSendConfigFiles.Enabled = false;
            _imageFilesList.Clear();
            _imageFilesList.AddRange(list);
            SendImageFile(_imageFilesList, useHighSpeed);
        }

        private void btnClearRxData_Click(object sender, EventArgs e)
        {
            // Restarts the received-frame numbering at 1 together with the cleared log.
            _counter = 0;
            richTxtRxData.Clear();
        }

        private void btnSendPicId_Click(object sender, EventArgs e)
        {
            if (!SerialPortAdLayer.GetPortIsOpen()) return;

            // The numeric box limits the id to 0..65535, so two bytes hold it, placed as
            // GetByte(1) then GetByte(0).
            var picId = numPicId.Value.ToInt32();
            // FrameLength counts command, address and data bytes: 1 + 1 + 2 = 4 here, and 3 for a
            // single data byte.
            var adFrame = new AdFrame()
            {
                FrameHeader = SerialPortAdLayer.FrameHeader,
                Command = CommandType.WriteRegister.ToByte(),
                RegAddress = 0x03,
                RegData = new[] { picId.GetByte(1), picId.GetByte(0) },
                FrameLength = 0x04,
            };
            // Sent with the CRC flag taken from UseCrc, like the other commands.
            SerialPortAdLayer.SerialPortBasicLayer.SendData(adFrame.GetRawData(), SerialPortAdLayer.SerialPortBasicLayer.UseCrc);
            AppendSentCommandToRichTextBox("Change PicId", adFrame);
        }

        private void btnSendBrightness_Click(object sender, EventArgs e)
        {
            if (!SerialPortAdLayer.GetPortIsOpen()) return;

            var useCrc = _serialPortAdLayer.SerialPortBasicLayer.UseCrc;
            // The numeric box limits brightness to 0..64, so a single byte holds it.
            var brightness = numBrightness.Value.ToInt32();
            var adFrame = new AdFrame()
            {
                FrameHeader = SerialPortAdLayer.FrameHeader,
                Command = CommandType.WriteRegister.ToByte(),
                RegAddress = 0x01,
                RegData = new[] { brightness.GetByte(0) },
                FrameLength = 0x03,
            };
            SerialPortAdLayer.SerialPortBasicLayer.SendData(adFrame.GetRawData(), useCrc);
            AppendSentCommandToRichTextBox("Change Brightness", adFrame);
        }

        private void btnSendBuzzer_Click(object sender, EventArgs e)
        {
            if (!SerialPortAdLayer.GetPortIsOpen()) return;

            var useCrc = _serialPortAdLayer.SerialPortBasicLayer.UseCrc;
            // The buzzer value is limited to 0..255 by its box and fits one byte.
            var buzzer = numBuzzer.Value.ToInt32();
            var adFrame = new AdFrame()
            {
                FrameHeader = SerialPortAdLayer.FrameHeader,
                Command = CommandType.WriteRegister.ToByte(),
                RegAddress = 0x02,
                RegData = new[] { buzzer.GetByte(0) },
                FrameLength = 0x03,
            };
            SerialPortAdLayer.SerialPortBasicLayer.SendData(adFrame.GetRawData(), useCrc);
            AppendSentCommandToRichTextBox("Sound Buzzer", adFrame);
        }

        private void btnSendReadVp_Click(object sender, EventArgs e)
        {
            if (!SerialPortAdLayer.GetPortIsOpen()) return;

            var useCrc = _serialPortAdLayer.SerialPortBasicLayer.UseCrc;
            // Length 4 is one command byte, two address bytes and one length byte; the address box
            // allows 0x0000..0x6FFF and the length box 1..124.
            var adFrame = new AdFrame()
            {
                FrameHeader = SerialPortAdLayer.FrameHeader,
                Command = CommandType.ReadVariable.ToByte(),
                VpAddress = numReadVpAddress.Value.ToUInt16(),
                ReadLength = numReadVpLength.Value.ToByte(),
                FrameLength = 0x04,
            };
            SerialPortAdLayer.SerialPortBasicLayer.SendData(adFrame.GetRawData(), useCrc);
            AppendSentCommandToRichTextBox("Read VP", adFrame);
        }

        private void btnSendWriteVp_Click(object sender, EventArgs e)
        {
            if (!SerialPortAdLayer.GetPortIsOpen()) return;

            var useCrc = _serialPortAdLayer.SerialPortBasicLayer.UseCrc;
            // Length 5 is one command byte, two address bytes and one 16-bit value.
            var adFrame = new AdFrame()
            {
                FrameHeader = SerialPortAdLayer.FrameHeader,
                Command = CommandType.WriteVariable.ToByte(),
                VpAddress = numWriteVpAddress.Value.ToUInt16(),
                VpData = new[] { numWriteVpValue.Value.ToUInt16() },
                FrameLength = 0x05,
            };
            SerialPortAdLayer.SerialPortBasicLayer.SendData(adFrame.GetRawData(), useCrc);
            AppendSentCommandToRichTextBox("Write VP", adFrame);
        }

        private void btnSendReadReg_Click(object sender, EventArgs e)
        {
            if (!SerialPortAdLayer.GetPortIsOpen()) return;

            var useCrc = _serialPortAdLayer.SerialPortBasicLayer.UseCrc;
            // Length 3 is one command byte, one register address and one length byte, with the
            // length from 1 to 249.
            var adFrame = new AdFrame()
            {
                FrameHeader = SerialPortAdLayer.FrameHeader,
                Command = CommandType.ReadRegister.ToByte(),
                RegAddress = numReadRegAddress.Value.ToByte(),
                ReadLength = numReadRegLength.Value.ToByte(),
                FrameLength = 0x03,
            };
            SerialPortAdLayer.SerialPortBasicLayer.SendData(adFrame.GetRawData(), useCrc);
            AppendSentCommandToRichTextBox("Read Reg", adFrame);
        }

        private void btnSendWriteReg_Click(object sender, EventArgs e)
        {
            // The CRC flag is read before the port check, unlike the other buttons; it only
            // affects the send below.
            var useCrc = _serialPortAdLayer.SerialPortBasicLayer.UseCrc;
            if (!SerialPortAdLayer.GetPortIsOpen()) return;

            var adFrame = new AdFrame()
            {
                FrameHeader = SerialPortAdLayer.FrameHeader,
                Command = CommandType.WriteRegister.ToByte(),
                RegAddress = numWriteRegAddress.Value.ToByte(),
                RegData = new[] { numWriteRegValue.Value.ToByte() },
                FrameLength = 0x03,
            };
            SerialPortAdLayer.SerialPortBasicLayer.SendData(adFrame.GetRawData(), useCrc);
            AppendSentCommandToRichTextBox("Write Reg", adFrame);
        }

        private void btnSendReadVersion_Click(object sender, EventArgs e)
        {
            if (!SerialPortAdLayer.GetPortIsOpen()) return;

            var useCrc = _serialPortAdLayer.SerialPortBasicLayer.UseCrc;
            // Reads a single byte from register 0.
            var adFrame = new AdFrame()
            {
                FrameHeader = SerialPortAdLayer.FrameHeader,
                Command = CommandType.ReadRegister.ToByte(),
                RegAddress = 0x00,
                ReadLength = 0x01,
                FrameLength = 0x03,
            };
            SerialPortAdLayer.SerialPortBasicLayer.SendData(adFrame.GetRawData(), useCrc);
            AppendSentCommandToRichTextBox("Read Version", adFrame);
        }

        private void btnSendCalibrate_Click(object sender, EventArgs e)
        {
            if (!SerialPortAdLayer.GetPortIsOpen()) return;

            var useCrc = _serialPortAdLayer.SerialPortBasicLayer.UseCrc;
            // A fixed register address and data byte; no user input is involved.
            var adFrame = new AdFrame()
            {
                FrameHeader = SerialPortAdLayer.FrameHeader,
                Command = CommandType.WriteRegister.ToByte(),
                RegAddress = 0xEA,
                RegData = new byte[] { 0x5A },
                FrameLength = 0x03,
            };
            SerialPortAdLayer.SerialPortBasicLayer.SendData(adFrame.GetRawData(), useCrc);
            AppendSentCommandToRichTextBox("Calibrate", adFrame);
        }

        private void btnSendReset_Click(object sender, EventArgs e)
        {
            if (!SerialPortAdLayer.GetPortIsOpen()) return;

            var useCrc = _serialPortAdLayer.SerialPortBasicLayer.UseCrc;
            // Fixed two-byte data, so the length is 4.
            var adFrame = new AdFrame()
            {
                FrameHeader = SerialPortAdLayer.FrameHeader,
                Command = CommandType.WriteRegister.ToByte(),
                RegAddress = 0xEE,
                RegData = new byte[] { 0x5A, 0xA5 },
                FrameLength = 0x04,
            };
            SerialPortAdLayer.SerialPortBasicLayer.SendData(adFrame.GetRawData(), useCrc);
            AppendSentCommandToRichTextBox("Reset LCM", adFrame);
        }

        /// <summary>
        /// Writes the label in bold blue and the frame bytes in regular style; the colour stays
        /// blue for the whole line. BitConverter gives "5A-A5" and the Replace turns it into "5A
        /// A5".
        /// </summary>
        private void AppendSentCommandToRichTextBox(string commandText, AdFrame adFrame)
        {
            richTxtRxData.SelectionFont = new Font(richTxtRxData.Font, FontStyle.Bold);
            richTxtRxData.SelectionColor = Color.Blue;
            richTxtRxData.AppendText(commandText);
            richTxtRxData.SelectionFont = new Font(richTxtRxData.Font, FontStyle.Regular);
            richTxtRxData.AppendText(": " + BitConverter.ToString(adFrame.GetRawData()).Replace("-", " ") + Environment.NewLine);
        }

        /// <summary>
        /// Received frames are red and numbered in arrival order from 1, since the counter is
        /// incremented before it is shown. Address and data text come from AdFrameParser.
        /// </summary>
        private void AppendReceivedCommandToRichTextBox(AdFrame adFrame)
        {
            richTxtRxData.SelectionColor = Color.Red;
            richTxtRxData.AppendText(
                (++_counter) + ": [" + BitConverter.ToString(adFrame.RawData).Replace("-", " ") + "] ");
            richTxtRxData.AppendBoldText("Command = ");
            richTxtRxData.AppendText(adFrame.GetCommandType() + ", ");
            richTxtRxData.AppendBoldText("Address = ");
            richTxtRxData.AppendText(AdFrameParser.ReadAddresString(adFrame) + ", ");
            richTxtRxData.AppendBoldText("Data = ");
            richTxtRxData.AppendText(AdFrameParser.ReadDataString(adFrame) + " " + Environment.NewLine);
        }
    #endregion // Configuration Methods

        /// <summary>
        /// Hooked to KeyPress despite its name. Any character that is not a hex digit is swallowed;
        /// backspace (8) is let through again so the user can delete. Other control keys, such as
        /// Ctrl+V, are swallowed too.
        /// </summary>
        private void txtFrameHeader_PreviewKeyDown(object sender, KeyPressEventArgs e)
        {
            var regex = new System.Text.RegularExpressions.Regex("^[0-9a-fA-F]+$");
            var match = regex.IsMatch(e.KeyChar.ToString());

            if (!match)
            {
                e.Handled = true;
            }

            if (e.KeyChar == 8)
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Blocks leaving the box while it holds anything but hex digits or whitespace. Text that
        /// passes goes to FrameHeader, which still applies it to the layer only if it parses as one
        /// 16-bit hex number.
        /// </summary>
        private void txtFrameHeader_Validating(object sender, CancelEventArgs e)
        {
            var regex = new System.Text.RegularExpressions.Regex("[^0-9a-fA-F \\s]");
            var match = regex.IsMatch(txtFrameHeader.Text);

            if (match)
            {
                e.Cancel = true;
            }
            else
            {
                FrameHeader = txtFrameHeader.Text;
            }
        }

        /// <summary>
        /// Starts in the current folder only when it exists, and changes only the text box;
        /// ConfigFilesFolder is updated when a send starts.
        /// </summary>
        private void btnBrowseFolderPath_Click(object sender, EventArgs e)
        {
            var fbd = new FolderBrowserDialog
            {
                SelectedPath = Directory.Exists(txtFolderPath.Text) ? txtFolderPath.Text : "",
            };

            if (fbd.ShowDialog() == DialogResult.OK)
            {
                txtFolderPath.Text = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Sends the standard font file as library 0, after checking that the file exists, the port
        /// is open and the user confirms. Any check that fails returns without any message.
        /// </summary>
        private void btnSendFont0_Click(object sender, EventArgs e)
        {
            var filePath = GlobalVariables.Font0FilePath;
            if (!File.Exists(filePath))
            {
                return;
            }
            if (!SerialPortAdLayer.GetPortIsOpen())
            {
                return;
            }
            var op = MessageBox.Show(
                "Sending Standard Font may take several minutes to complete.\nContinue anyway?",
                "Proceed with download?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (op == DialogResult.No)
            {
                return;
            }
            WaitCircularForm.ShowSplashScreen(Owner);
            // _lastFileTypeSent is left as it was, so the completion handler continues whichever
            // list type was sent last. When nothing was sent yet, the empty library list ends it.
            if (_lastFileTypeSent == null) _lastFileTypeSent = "Library";
            _serialPortAdLayer.SendConfigurationFile(filePath, 0);
        }

        private void btnSendFiles_Click(object sender, EventArgs e)
        {
        }

        private void btnAddFiles_Click(object sender, EventArgs e)
        {
            string filename = string.Empty;
            // Multiple files may be picked at once, filtered to binary, icon-library or font
            // extensions.
            OpenFileDialog ofd = new OpenFileDialog
            {
                Multiselect = true,
                Filter = "Binary files|*.bin;*.BIN|" +
                         "Icon Library files|*.ico;*.ICO|" +
                         "AD Font files|*.hzk;*.dzk",
            };
            if (ofd.ShowDialog() != DialogResult.OK) return;
            AddLibraryFiles(ofd.FileNames);
        }

        /// <summary>
        /// Paths that no longer exist are skipped. The last value is the number of whole 256 KiB
        /// blocks plus one: a 600,000-byte file gives 1 + 2 = 3, and an exactly 262,144-byte file
        /// gives 2.
        /// </summary>
        private void AddLibraryFiles(string[] filePaths)
        {
            foreach (var path in filePaths)
            {
                if (!File.Exists(path)) continue;
                using (var fs = File.OpenRead(path))
                {
                    dgvLibFiles.Rows.Add(0, path, 1 + fs.Length / (256 * 1024));
                }
            }
        }

        /// <summary>
        /// The file type is labelled with GlobalVariables.CommandListFileName and limited to .clf.
        /// </summary>
        private void btnSaveCommands_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog
            {
                Filter = GlobalVariables.CommandListFileName + "|*.clf"
            };
            // Cancel leaves quietly, while any other result that is not OK shows an error.
            switch (sfd.ShowDialog())
            {
                case DialogResult.OK:
                    _commandListManager.SaveList(sfd.FileName);
                    break;
                case DialogResult.Cancel:
                    return;
                default:
                    MessageBox.Show("Invalid file name!");
                    break;
            }
        }

        private void btnLoadCommands_Click(object sender, EventArgs e)
        {
            OpenFileDialog sfd = new OpenFileDialog
            {
                Filter = GlobalVariables.CommandListFileName + "|*.clf"
            };
            switch (sfd.ShowDialog())
            {
                case DialogResult.OK:
                    LoadCommandList(sfd.FileName);
                    break;
                case DialogResult.Cancel:
                    return;
                default:
                    MessageBox.Show("Invalid file name!");
                    break;
            }
        }

        /// <summary>
        /// Public so a list can be loaded without the dialog. The path is stored in
        /// LastCommandListFilePath and shown only after LoadList returns.
        /// </summary>
        public void LoadCommandList(string fileName)
        {
            _commandListManager.LoadList(fileName);
            LastCommandListFilePath = fileName;
            labelLasCommandListFilePathText.Text = fileName;
        }

        /// <summary>
        /// Enter (key value 13) sends the picture id. SuppressKeyPress keeps the key from reaching
        /// the box as a character.
        /// </summary>
        private void numPicId_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue != 13) return;
            e.SuppressKeyPress = true;
            btnSendPicId_Click(this, EventArgs.Empty);
        }

        private void numBrightness_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue != 13) return;
            e.SuppressKeyPress = true;
            btnSendBrightness_Click(this, EventArgs.Empty);
        }

        private void numBuzzer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue != 13) return;
            e.SuppressKeyPress = true;
            btnSendBuzzer_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Also wired to the read-length box, so Enter in either field sends the read.
        /// </summary>
        private void numReadVpAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue != 13) return;
            e.SuppressKeyPress = true;
            btnSendReadVp_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Also wired to the value box, so Enter in either write field sends the write.
        /// </summary>
        private void numWriteVpAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue != 13) return;
            e.SuppressKeyPress = true;
            btnSendWriteVp_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shared by the register address and length boxes.
        /// </summary>
        private void numReadRegAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue != 13) return;
            e.SuppressKeyPress = true;
            btnSendReadReg_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shared by the register address and value boxes.
        /// </summary>
        private void numWriteRegAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue != 13) return;
            e.SuppressKeyPress = true;
            btnSendWriteReg_Click(this, EventArgs.Empty);
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            richTxtStatus.Clear();
        }

        /// <summary>
        /// Looks up the delay column by name. If it cannot be found, every edit in the grid is
        /// refused. Only the delay column is checked, and a bad value keeps the cell in edit mode
        /// after the error message.
        /// </summary>
        private void dataGridViewCommandList_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var idNumericColumn = dataGridViewCommandList.Columns["ColDelay"];
            if (idNumericColumn == null)
            {
                e.Cancel = true;
                return;
            }
            if (e.ColumnIndex == idNumericColumn.Index)
            {
                e.Cancel = !IsDelayGood(e.FormattedValue);
                if (e.Cancel)
                {
                    MessageBox.Show("Please enter a positive value in the range [1,9999].", "Error", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            else
            {
                e.Cancel = false;
            }

        }

        /// <summary>
        /// Takes the text as typed: an empty entry, non-numbers and values outside 1..9999 are
        /// rejected. "0050" passes as 50, while "-5" and "10000" fail.
        /// </summary>
        private bool IsDelayGood(object cellValue)
        {
            if (cellValue.ToString().Length == 0) return false;
            int value;
            if (!int.TryParse(cellValue.ToString(), out value)) return false;
            if (value < 1 || value > 9999) return false;
            return true;
        }
    }
}
