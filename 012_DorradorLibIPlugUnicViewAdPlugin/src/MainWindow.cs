/*
 * Hosts an interactive serial terminal as a plugin window: it opens and closes a port, sends typed
 * data and shows received text, and embeds an AdTools control that shares the same port through a
 * framing layer. Received chunks arrive through the basic layer's DataAvailable event, are queued
 * on the UI thread, and a 50 ms Windows Forms timer moves one queued chunk per tick into the
 * receiver view. Settings are restored in the constructor after the controls and port layers
 * exist, and saved when closing is requested. Closing only hides the form, and the plugin
 * interface methods reopen it, drive the same port and forward file and path settings to AdTools.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using Dorrador.Lib.Forms;
using Dorrador.Lib.SerialPort.AdLayer;

using Dorrador.Lib.SerialPort.BasicLayer;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.Lib.IPlugUnicViewAd.PluginUnicViewAdSerialTerminal
{
    /// <summary>
    /// The form is both the terminal window and the plugin object, so the host calls the interface
    /// methods below on the same instance the user sees.
    /// </summary>
    public class MainWindow : BaseForm, IPluginUnicViewAdSerialTerminal, IPluginUnicViewAd
    {
        #region Constants
        /// <summary>
        /// Both defaults are matched against combo text or used directly when the saved settings
        /// hold no usable value.
        /// </summary>
        private const int DefaultStandardBaudRate = 115200;
        private const int DefaultCustomBaudRate = 115200;
        #endregion

        #region Readonly
        private readonly SerialPortBasicLayer _serialPortBasicLayer = new SerialPortBasicLayer();
        /// <summary>
        /// Wraps the basic layer, so both layers talk to one physical port; it is assigned only
        /// inside the constructor's try block.
        /// </summary>
        private readonly SerialPortAdLayer _serialPortAdLayer;
        /// <summary>
        /// FIFO of received text chunks. SerialPortBasicLayerOnDataAvailable adds to it and
        /// UpdateTextBox removes from the front.
        /// </summary>
        private readonly List<string> _incomingDataBuffer = new List<string>();

        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread and does not race with the
        /// marshalled adds to the buffer.
        /// </summary>
        private readonly Timer _timer = new Timer();
        #endregion

        /// <summary>
        /// Each member's value is its rate in bits per second. GetBaudrates turns these values into
        /// the standard baud-rate list, so adding a member adds a choice there.
        /// </summary>
        public enum StandardBaudrates
        {
            BitsPerSecond1200 = 1200,
            BitsPerSecond2400 = 2400,
            BitsPerSecond4800 = 4800,
            BitsPerSecond9600 = 9600,
            BitsPerSecond19200 = 19200,
            BitsPerSecond28800 = 28800,
            BitsPerSecond38400 = 38400,
            BitsPerSecond57600 = 57600,
            BitsPerSecond62500 = 62500,
            BitsPerSecond76800 = 76800,
            BitsPerSecond115200 = 115200,
            BitsPerSecond125000 = 125000,
            BitsPerSecond230400 = 230400,
            BitsPerSecond250000 = 250000,
            BitsPerSecond345600 = 345600,
            BitsPerSecond691200 = 691200,
            BitsPerSecond892900 = 892900
        }

        #region Private fields
        /// <summary>
        /// Last size and location seen while the window was not maximized, so the saved values are
        /// the restorable bounds rather than the maximized ones.
        /// </summary>
        private Size _lastSize;
        private Point _lastLocation;
        /// <summary>
        /// Backing field for UseCrc, kept in step with the check box and the basic layer by the
        /// property setter.
        /// </summary>
        private bool _useCrc;
        private AdTools adTools;
        #endregion Private fields

        #region Designer fields
        private IContainer components;
        private StatusStrip statusStrip1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem aDToolsToolStripMenuItem;
        private ToolStripMenuItem rDToolsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private TableLayoutPanel tableMainConfig;
        private Label labelStandardBaudrate;
        private CheckBox checkAutoSend;
        private ComboBox cBoxStandardBaudrate;
        private NumericUpDown numAutoSendInterval;
        private Label labelAutoSendInterval;
        private Label labelAutoSend;
        private Label labelCustomBaudrate;
        private NumericUpDown numCustomBaudrate;
        private CheckBox checkAppendNewLine;
        private Label labelPort;
        private Button btnOpenClosePort;
        private Label labelAppendNewLine;
        private ComboBox cBoxPort;
        private CheckBox checkUseCustomBaudrate;
        private SerialReceiverViewer serialReceiverViewer1;
        private SerialSenderViewer serialSenderViewer1;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private SplitContainer splitContainer3;
        private GroupBox groupReceivedData;
        private GroupBox groupSendData;
        private GroupBox groupAdTools;
        private GroupBox groupSerialPortSettings;
        private CheckBox checkCrc;
        #endregion Designer fields

        #region Constructors-destructors
        /// <summary>
        /// Every step runs inside one try block, so a failure, for example a saved value outside a
        /// NumericUpDown's Minimum or Maximum, shows a message and skips all later steps while the
        /// form is still created.
        /// </summary>
        public MainWindow()
        {
            try
            {
                InitializeComponent();

                adTools = new AdTools { Owner = this, Anchor = AnchorStyles.Top | AnchorStyles.Left, Dock = DockStyle.Fill };
                groupAdTools.Controls.Add(adTools);

                PluginName = "Serial Terminal";
                PluginAuthor = "Example Devices Co.";
                PluginVersion = "1.0.0";

                // Stopping and restarting around the update makes the next 50 ms interval begin
                // after the text has been appended.
                _timer.Tick += (object sender, EventArgs args) =>
                {
                    _timer.Stop();
                    UpdateTextBox();
                    _timer.Start();
                };

                _timer.Interval = 50; // in miliseconds
                _timer.Enabled = true;
                _timer.Start();
                // The frame header set here is replaced further down by the saved FrameHeader
                // setting.
                _serialPortAdLayer = new SerialPortAdLayer(_serialPortBasicLayer) { FrameHeader = 0x5aa5 };

                adTools.SerialPortAdLayer = _serialPortAdLayer;

                Text = "Serial Terminal";

                // Baud rate start
                cBoxStandardBaudrate.Items.AddRange(GetBaudrates().Cast<object>().ToArray());
                // The default baud rate is selected first, and the saved rate below overrides it
                // when the combo box contains that rate.
                cBoxStandardBaudrate.SelectedIndex = cBoxStandardBaudrate.FindStringExact(DefaultStandardBaudRate.ToString());

                numCustomBaudrate.Value = DefaultCustomBaudRate;

                // The state is read from the layer, so the button caption and enabled controls
                // match the port from the start.
                SetPortControlsState(_serialPortBasicLayer.GetPortIsOpen());

                _serialPortBasicLayer.DataAvailable += SerialPortBasicLayerOnDataAvailable;

                // Send errors are turned into message boxes by result code. Any other code is
                // rethrown from inside this handler, so it reaches whoever raised SendDataRequest
                // and not the constructor's catch.
                serialSenderViewer1.SendDataRequest += (sender, args) =>
                                                       {
                                                           try
                                                           {
                                                               _serialPortBasicLayer.SendData(args.Data, args.DataFormat, UseCrc);
                                                           }
                                                           catch (SerialPortBasicLayerException e)
                                                           {
                                                               switch (e.ResultCode)
                                                               {
                                                                   case ResultCodes.PortAlreadyOpen:
                                                                       MessageBox.Show("Port already open.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                       break;
                                                                   case ResultCodes.PortAlreadyClosed:
                                                                       MessageBox.Show("Port already closed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                       break;
                                                                   case ResultCodes.PortDoesntExist:
                                                                       MessageBox.Show("Port doesn't exist.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                       break;
                                                                   case ResultCodes.PortAccessDenied:
                                                                       MessageBox.Show("Port access denied.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                       break;
                                                                   case ResultCodes.DataContainsInvalidCharacters:
                                                                       MessageBox.Show("Data contains one or more invalid characters.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                       break;
                                                                   case ResultCodes.DataHasWrongLength:
                                                                       MessageBox.Show("Data must contain an even number of characters.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                       break;
                                                                   case ResultCodes.CannotOpenFile:
                                                                       MessageBox.Show("File not found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                       break;
                                                                   default:
                                                                       throw;
                                                               }
                                                           }
                                                       };

                // Sync with settings file
                SetAdToolsVisibility((Settings.Default.VisibleTools & 2) > 0);

                {
                    var index = cBoxStandardBaudrate.FindStringExact(Settings.Default.LastUsedStandardBaudRate.ToString());
                    // FindStringExact returns -1 for a saved rate that is no longer listed, and in
                    // that case the default rate is selected instead.
                    cBoxStandardBaudrate.SelectedIndex = index > -1 ? index : cBoxStandardBaudrate.FindStringExact(DefaultStandardBaudRate.ToString());
                }

                numCustomBaudrate.Value = Settings.Default.LastUsedCustomBaudRate > 0 ? Settings.Default.LastUsedCustomBaudRate : DefaultCustomBaudRate;
                checkUseCustomBaudrate.Checked = Settings.Default.UseCustomBaudRate;

                // The port list has to be filled before the saved port can be looked up. If that
                // port is gone, FindStringExact gives -1 and the selection is cleared.
                cBoxPort_Click(this, EventArgs.Empty);

                var portIndex = cBoxPort.FindStringExact(Settings.Default.LastUsedPort);
                cBoxPort.SelectedIndex = portIndex;

                checkAppendNewLine.Checked = Settings.Default.AppendNewLine;

                // The interval control's Minimum is 1, so a stored 0 or a negative value is
                // replaced by 1 before it is assigned.
                numAutoSendInterval.Value = Settings.Default.AutoSendInterval > 0 ? Settings.Default.AutoSendInterval : 1;

                _serialPortAdLayer.FrameHeader = Settings.Default.FrameHeader;

                adTools.ConfigFilesFolder = Settings.Default.ConfigFilesFolder;

                var st = Settings.Default.LastWindowSize;
                if (st.Width > 0 && st.Height > 0)
                {
                    Size = st;
                }

                var lp = Settings.Default.LastWindowLocation;
                if (lp.X != 3 && lp.Y != 3)
                {
                    Location = lp;
                }

                WindowState = Settings.Default.LasWindowState;

                var lastCommandListFilePath = Settings.Default.LastCommandListFilePath;

                // The command list is reloaded only if the saved path still exists, so a deleted
                // file leaves AdTools empty instead of throwing.
                if (File.Exists(lastCommandListFilePath))
                {
                    adTools.LoadCommandList(lastCommandListFilePath);
                }
                if (!Directory.Exists(GlobalVariables.AppDataPath))
                {
                    Directory.CreateDirectory(GlobalVariables.AppDataPath);
                }
                // The embedded font resource is written into the app-data folder only when it is
                // missing, which is why the folder is created first.
                if (!File.Exists(GlobalVariables.Font0FilePath))
                    File.WriteAllBytes(GlobalVariables.Font0FilePath, Properties.Resources._0_DWIN_ASC);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Serial Terminal Error: " + ex.Message + " " + ex.Source);
                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Public properties
        /// <summary>
        /// Setting Checked raises CheckedChanged, which calls this setter again with the same
        /// value. Checked is then unchanged, so the event does not fire a second time and the calls
        /// stop.
        /// </summary>
        public bool UseCrc
        {
            get { return _useCrc; }
            set
            {
                _useCrc = value;

                checkCrc.Checked = value;
                // The guard covers calls made before the constructor assigns the AdLayer field,
                // such as a check box event raised during InitializeComponent.
                if (_serialPortAdLayer != null && _serialPortAdLayer.SerialPortBasicLayer != null)
                {
                    _serialPortAdLayer.SerialPortBasicLayer.UseCrc = value;
                }
            }
        }
        #endregion Public properties

        /// <summary>
        /// Moves at most one chunk per call. With one call per 50 ms tick, ten queued chunks take
        /// about half a second to appear.
        /// </summary>
        private void UpdateTextBox()
        {
            if (_incomingDataBuffer.Any())
            {
                if (InvokeRequired)
                {
                    BeginInvoke((MethodInvoker)(() =>
                                                {
                                                    serialReceiverViewer1.AppendText(_incomingDataBuffer.First());
                                                }));
                }
                else
                {
                    // The chunk is removed only after it has been appended, so the queue keeps
                    // arrival order.
                    serialReceiverViewer1.AppendText(_incomingDataBuffer.First());
                }
                _incomingDataBuffer.RemoveAt(0);
            }
		}
		#endregion Constructors-destructors

		#region Public functions
		/// <summary>
		/// The constructor loads these values into the standard baud-rate combo, and rates are
		/// later found by their exact text, for example "115200".
		/// </summary>
		public static int[] GetBaudrates()
		{
			return typeof (StandardBaudrates).GetIntValues();
		}
        #endregion Public functions
        #region Private functions
		/// <summary>
		/// While the port is open, the port and baud-rate inputs are disabled so the settings
		/// cannot change under an open connection, and the send button follows the open state.
		/// </summary>
		private void SetPortControlsState(bool state) // true means "opened"
		{
            cBoxPort.Enabled = !state;
            cBoxStandardBaudrate.Enabled = !state;
            numCustomBaudrate.Enabled = !state;
            checkUseCustomBaudrate.Enabled = !state;

			serialSenderViewer1.SendButtonState = state;

            btnOpenClosePort.Text = state ? StringResources._ClosePort : StringResources._OpenPort;
        }
        #endregion Private functions

        #region GUI events

        #region Separated gui events
        /// <summary>
        /// Toggles the port. The open state is read first, and controls and listeners are updated
        /// only after a close or a successful open.
        /// </summary>
        private void btnOpenClosePort_Click(object sender, EventArgs e)
        {
            bool isPortOpen = _serialPortBasicLayer.GetPortIsOpen();

            // These checks run before the open/closed branch, so with no port selected the handler
            // returns without closing an open port either.
            if (cBoxPort.SelectedItem == null)
            {
                return;
            }

            var portName = cBoxPort.SelectedItem.ToString();
            if (string.IsNullOrWhiteSpace(portName))
            {
                return;
            }

            // Converts the selected standard rate or the custom value to an int, depending on the
            // check box. The result is only used when opening.
            var customBaudrate = checkUseCustomBaudrate.Checked ? Convert.ToInt32(numCustomBaudrate.Value) : Convert.ToInt32(cBoxStandardBaudrate.SelectedItem);

            
            if (isPortOpen) // port is currently open
            {
                _serialPortBasicLayer.ClosePort();
            }
            else
            {
                try
                {
                    _serialPortBasicLayer.OpenPort(portName, customBaudrate);
                }
                catch (SerialPortBasicLayerException ex)
                {
                    // PortAccessDenied and any unlisted code show nothing. Every failed open
                    // returns before the UI state changes, so the controls stay enabled.
                    switch (ex.ResultCode)
                    {
                        case ResultCodes.PortAlreadyOpen:
                            MessageBox.Show("Port already open!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case ResultCodes.PortAlreadyClosed:
                            MessageBox.Show("Port closed!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case ResultCodes.PortDoesntExist:
                            MessageBox.Show("Port doesn't exist! Please verify device connections.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case ResultCodes.PortAccessDenied:
                            break;
                    }
                    return;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(@"Exception thrown: " + ex.Message);
                    return; // abort execution
                }
            }

            // The prior state is inverted rather than read back, which matches the layer only
            // because any failed open has already returned.
            SetPortControlsState(!isPortOpen);

            if (PortStatusChanged != null)
            {
                PortStatusChanged(this, EventArgs.Empty);
            }
        }

        private void cBoxPort_Click(object sender, EventArgs e)
        {
            UpdatePortList();
        }
        public event EventHandler DataReceived;
        public event EventHandler PortStatusChanged;
        public event EventHandler PortNamesChanged;

        /// <summary>
        /// Rebuilds the port combo from the system list while keeping the previous selection by
        /// name. A name that has vanished gives -1 and clears the selection.
        /// </summary>
        public void UpdatePortList()
        {
            var previousPortName = "";
            if (cBoxPort.SelectedItem != null)
            {
                previousPortName = cBoxPort.SelectedItem.ToString();
            }
            cBoxPort.Items.Clear();
            cBoxPort.Items.AddRange(SerialPortBasicLayer.GetPortNames().Cast<object>().ToArray());

            if (!string.IsNullOrWhiteSpace(previousPortName))
            {
                cBoxPort.SelectedIndex = cBoxPort.FindStringExact(previousPortName);
            }

            // PortNamesChanged is raised on every refresh, even when the list is unchanged.
            if (PortNamesChanged != null)
            {
                PortNamesChanged.Invoke(this, EventArgs.Empty);
            }
        }
        #endregion Separated gui events
        /// <summary>
        /// The chunk is added on the form's thread, so the list is only changed on the thread where
        /// the timer also reads it.
        /// </summary>
        private void SerialPortBasicLayerOnDataAvailable(object sender, ReceivedDataEventArgs receivedDataEventArgs)
		{
			if (InvokeRequired)
			{
			    BeginInvoke((MethodInvoker) (() =>
			                                 {
			                                     _incomingDataBuffer.Add(receivedDataEventArgs.DataString);
			                                 }));
				return;
			}
			_incomingDataBuffer.Add(receivedDataEventArgs.DataString);
		}

        /// <summary>
        /// Visible tools are packed into one int: the RD item is bit 0 and the AD item is bit 1.
        /// With only AD checked the value is 2, which the constructor tests with VisibleTools &amp;
        /// 2.
        /// </summary>
        private void SavePersistantSettings()
        {
            var tools = new BitArray(new[] {rDToolsToolStripMenuItem.Checked, aDToolsToolStripMenuItem.Checked});
            var array = new int[1];
            tools.CopyTo(array, 0);
            var toolsValue = array[0];

            Settings.Default.VisibleTools = toolsValue;

            Settings.Default.LastUsedStandardBaudRate = Convert.ToInt32(cBoxStandardBaudrate.SelectedItem);
            Settings.Default.LastUsedCustomBaudRate = Convert.ToInt32(numCustomBaudrate.Value);

            Settings.Default.UseCustomBaudRate = checkUseCustomBaudrate.Checked;
            // An empty string is stored when nothing is selected, and on the next start it matches
            // no port.
            Settings.Default.LastUsedPort = cBoxPort.SelectedIndex > -1 ? cBoxPort.SelectedItem.ToString() : "";

            Settings.Default.AppendNewLine = checkAppendNewLine.Checked;

            Settings.Default.AutoSendInterval = Convert.ToInt32(numAutoSendInterval.Value);

            Settings.Default.FrameHeader = _serialPortAdLayer.FrameHeader;
            Settings.Default.ConfigFilesFolder = adTools.ConfigFilesFolder;

            Settings.Default.LastWindowSize = _lastSize;
            Settings.Default.LastWindowLocation = _lastLocation;
            Settings.Default.LasWindowState = WindowState;

            Settings.Default.LastCommandListFilePath = adTools.LastCommandListFilePath;

            Settings.Default.Save();
        }

        /// <summary>
        /// Maximized resizes are not recorded, so the saved size is the last normal size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (WindowState != FormWindowState.Maximized)
            {
                _lastSize = Size;
            }
            base.OnResize(e);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            if (WindowState != FormWindowState.Maximized)
            {
                _lastLocation = Location;
            }
            base.OnLocationChanged(e);
        }


        private void aDToolsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetAdToolsVisibility(!adTools.Visible);
        }
        private void SetAdToolsVisibility(bool visible)
        {
            visible = true;
            adTools.Visible = visible;
            aDToolsToolStripMenuItem.Checked = visible;
        }

        /// <summary>
        /// Runs before OnFormClosing hides the window, so settings are saved every time the user
        /// closes it.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            SavePersistantSettings();
            base.OnClosing(e);
        }

        #endregion GUI events

        private void checkCrc_CheckedChanged(object sender, EventArgs e)
        {
            UseCrc = checkCrc.Checked;
        }

        /// <summary>
        /// Moves the caret to the end of the sending text box and scrolls there, so the newest text
        /// stays in view.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs eventArgs)
        {
            TextBoxBase textBox = (TextBoxBase)sender;

            textBox.SelectionStart = textBox.TextLength;
            textBox.ScrollToCaret();
        }

        /// <summary>
        /// Closing is always cancelled and the form is hidden instead, so the instance and its port
        /// stay alive until the host reopens it with OpenPlugin.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            
            e.Cancel = true;
            Hide();
        }

        public bool LoadPlugin()
        {
            Console.WriteLine(@"# LOADING PLUGIN #");

            return true;
        }

        /// <summary>
        /// Not supported: calling it always throws.
        /// </summary>
        public bool SavePlugin()
        {
            throw new NotSupportedException();
        }

        [ImageAttribute(24, 24, "Resources", "PortOpen24", null, null)]
        public bool OpenPlugin()
        {
            Console.WriteLine(@"# OPENING PLUGIN #");

            Show();
            return true;
        }

        public bool ClosePlugin()
        {
            Console.WriteLine(@"# CLOSING PLUGIN #");
            Hide();
            return true;
        }

        public bool UpdateData()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reuses the button handler, which closes or opens depending on the current state, then
        /// reports whether the port is open afterwards.
        /// </summary>
        public bool OpenCurrentPort()
        {
            btnOpenClosePort_Click(this, EventArgs.Empty);
            return _serialPortBasicLayer.GetPortIsOpen();
        }

        public bool CloseCurrentPort()
        {
            btnOpenClosePort_Click(this, EventArgs.Empty);
            return _serialPortBasicLayer.GetPortIsOpen();
        }

        /// <summary>
        /// Reads the open state through the AdLayer, which wraps the same basic layer the button
        /// uses.
        /// </summary>
        public bool GetCurrentPortIsOpen()
        {
            return _serialPortAdLayer.GetPortIsOpen();
        }


        public string[] GetPorts()
        {
            return SerialPortBasicLayer.GetPortNames();
        }

        public void UpdatePorts()
        {
            UpdatePortList();
        }

        public string GetCurrentPort()
        {
            return _serialPortBasicLayer.GetCurrentPortName();
        }

        /// <summary>
        /// The combo is updated only if the layer accepts the name. FindString selects the first
        /// item that begins with the given text.
        /// </summary>
        public bool SetCurrentPort(string portname)
        {
            var result = _serialPortBasicLayer.SetCurrentPortName(portname);

            if (result)
            {
                cBoxPort.SelectedIndex = cBoxPort.FindString(portname);
            }

            return result;
        }

        /// <summary>
        /// Not supported: calling it always throws.
        /// </summary>
        public bool SendData(byte[] dataBytes)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns true without reading any result from AdTools.
        /// </summary>
        public bool SendConfigurationFiles(List<System.Tuple<string, int>> list)
        {
            adTools.SendLibraryFiles(list, this);
            return true;
        }

        public bool SendImageFiles(List<Tuple<string,int>> list, bool useHighSpeed)
        {
            adTools.SendImageFiles(list, useHighSpeed, this);
            return true;
        }

        /// <summary>
        /// Stores the header on this plugin and forwards it to AdTools, so both hold the same
        /// string.
        /// </summary>
        public void SetFrameHeader(string frameHeader)
        {
            FrameHeader = frameHeader;
            adTools.FrameHeader = frameHeader;
        }

        /// <summary>
        /// Each name is kept on the plugin's own properties and also pushed into AdTools, which
        /// does the actual file work.
        /// </summary>
        public void SetConfigurationFileNames(string configFileName, string controls13FileName, string variables14FileName, string ramInit22FileName, string osCodeFileName)
        {
            ConfigFileName = configFileName;
            Controls13FileName = controls13FileName;
            Variables14FileName = variables14FileName;
            RamInit22FileName = ramInit22FileName;
            OsCodeFileName = osCodeFileName;

            adTools.ConfigFileName = configFileName;
            adTools.Controls13FileName = controls13FileName;
            adTools.Variables14FileName = variables14FileName;
            adTools.RamInit22FileName = ramInit22FileName;
            adTools.OsCodeFileName = osCodeFileName;
        }

        public void SetFirmwareFilePath(string firmwareFilePath)
        {
            FirmwareFilePath = firmwareFilePath;
            adTools.FirmwareFilePath = firmwareFilePath;
        }

        /// <summary>
        /// The output folder becomes AdTools' ConfigFilesFolder, which SavePersistantSettings also
        /// saves.
        /// </summary>
        public void SetOutputFolderPath(string outputFolderPath)
        {
            OutputFolderPath = outputFolderPath;
            adTools.ConfigFilesFolder = outputFolderPath;
        }

        public string PluginName { get; set; }
        public string PluginAuthor { get; set; }
        public string PluginVersion { get; set; }
        public string FrameHeader { get; set; }
        public string FirmwareFilePath { get; set; }
        public string OutputFolderPath { get; set; }
        public string ConfigFileName { get; set; }
        public string Controls13FileName { get; set; }
        public string Variables14FileName { get; set; }
        public string RamInit22FileName { get; set; }
        public string OsCodeFileName { get; set; }

        #region Designer
        /// <summary>
        /// Builds the nested layout: splitContainer1 holds port settings and the data views on one
        /// side and AdTools on the other, and splitContainer3 splits received and sent data. In
        /// tableMainConfig, column 0 holds labels, column 1 inputs and column 2 extra options. The
        /// auto-send interval range is 1 to 3600000 and the custom baud range is 1 to 10000000.
        /// Layout is suspended and BeginInit called before the setup, and resumed in the matching
        /// order at the end.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(MainWindow));
            statusStrip1 = new StatusStrip();
            menuStrip1 = new MenuStrip();
            settingsToolStripMenuItem = new ToolStripMenuItem();
            aDToolsToolStripMenuItem = new ToolStripMenuItem();
            rDToolsToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            tableMainConfig = new TableLayoutPanel();
            checkCrc = new CheckBox();
            labelStandardBaudrate = new Label();
            checkAutoSend = new CheckBox();
            cBoxStandardBaudrate = new ComboBox();
            numAutoSendInterval = new NumericUpDown();
            labelAutoSendInterval = new Label();
            labelAutoSend = new Label();
            labelCustomBaudrate = new Label();
            numCustomBaudrate = new NumericUpDown();
            checkAppendNewLine = new CheckBox();
            labelPort = new Label();
            btnOpenClosePort = new Button();
            labelAppendNewLine = new Label();
            cBoxPort = new ComboBox();
            checkUseCustomBaudrate = new CheckBox();
            splitContainer1 = new SplitContainer();
            splitContainer2 = new SplitContainer();
            groupSerialPortSettings = new GroupBox();
            splitContainer3 = new SplitContainer();
            groupReceivedData = new GroupBox();
            serialReceiverViewer1 = new SerialReceiverViewer();
            groupSendData = new GroupBox();
            serialSenderViewer1 = new SerialSenderViewer();
            groupAdTools = new GroupBox();
            menuStrip1.SuspendLayout();
            tableMainConfig.SuspendLayout();
            ((ISupportInitialize)numAutoSendInterval).BeginInit();
            ((ISupportInitialize)numCustomBaudrate).BeginInit();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            groupSerialPortSettings.SuspendLayout();
            ((ISupportInitialize)splitContainer3).BeginInit();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.Panel2.SuspendLayout();
            splitContainer3.SuspendLayout();
            groupReceivedData.SuspendLayout();
            groupSendData.SuspendLayout();
            SuspendLayout();
            // statusStrip1
            resources.ApplyResources(statusStrip1, "statusStrip1");
            statusStrip1.Name = "statusStrip1";
            // menuStrip1
            menuStrip1.Items.AddRange(new ToolStripItem[] { settingsToolStripMenuItem, helpToolStripMenuItem });
            resources.ApplyResources(menuStrip1, "menuStrip1");
            menuStrip1.Name = "menuStrip1";
            // settingsToolStripMenuItem
            settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { aDToolsToolStripMenuItem, rDToolsToolStripMenuItem });
            settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            resources.ApplyResources(settingsToolStripMenuItem, "settingsToolStripMenuItem");
            // aDToolsToolStripMenuItem
            aDToolsToolStripMenuItem.Name = "aDToolsToolStripMenuItem";
            resources.ApplyResources(aDToolsToolStripMenuItem, "aDToolsToolStripMenuItem");
            aDToolsToolStripMenuItem.Click += aDToolsToolStripMenuItem_Click;
            // rDToolsToolStripMenuItem
            rDToolsToolStripMenuItem.Name = "rDToolsToolStripMenuItem";
            resources.ApplyResources(rDToolsToolStripMenuItem, "rDToolsToolStripMenuItem");
            // helpToolStripMenuItem
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(helpToolStripMenuItem, "helpToolStripMenuItem");
            // tableMainConfig
            resources.ApplyResources(tableMainConfig, "tableMainConfig");
            // Column styles stay in code: Mono cannot apply TableLayoutSettings read from a .resx.
            tableMainConfig.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableMainConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableMainConfig.Controls.Add(checkCrc, 2, 3);
            tableMainConfig.Controls.Add(labelStandardBaudrate, 0, 0);
            tableMainConfig.Controls.Add(checkAutoSend, 1, 4);
            tableMainConfig.Controls.Add(cBoxStandardBaudrate, 1, 0);
            tableMainConfig.Controls.Add(numAutoSendInterval, 1, 5);
            tableMainConfig.Controls.Add(labelAutoSendInterval, 0, 5);
            tableMainConfig.Controls.Add(labelAutoSend, 0, 4);
            tableMainConfig.Controls.Add(labelCustomBaudrate, 0, 1);
            tableMainConfig.Controls.Add(numCustomBaudrate, 1, 1);
            tableMainConfig.Controls.Add(checkAppendNewLine, 1, 3);
            tableMainConfig.Controls.Add(labelPort, 0, 2);
            tableMainConfig.Controls.Add(btnOpenClosePort, 2, 2);
            tableMainConfig.Controls.Add(labelAppendNewLine, 0, 3);
            tableMainConfig.Controls.Add(cBoxPort, 1, 2);
            tableMainConfig.Controls.Add(checkUseCustomBaudrate, 2, 1);
            tableMainConfig.Name = "tableMainConfig";
            // checkCrc
            resources.ApplyResources(checkCrc, "checkCrc");
            checkCrc.Name = "checkCrc";
            checkCrc.UseVisualStyleBackColor = true;
            checkCrc.CheckedChanged += checkCrc_CheckedChanged;
            // labelStandardBaudrate
            resources.ApplyResources(labelStandardBaudrate, "labelStandardBaudrate");
            labelStandardBaudrate.Name = "labelStandardBaudrate";
            // checkAutoSend
            resources.ApplyResources(checkAutoSend, "checkAutoSend");
            checkAutoSend.Name = "checkAutoSend";
            checkAutoSend.UseVisualStyleBackColor = true;
            // cBoxStandardBaudrate
            resources.ApplyResources(cBoxStandardBaudrate, "cBoxStandardBaudrate");
            cBoxStandardBaudrate.DropDownStyle = ComboBoxStyle.DropDownList;
            cBoxStandardBaudrate.FormattingEnabled = true;
            cBoxStandardBaudrate.Name = "cBoxStandardBaudrate";
            // numAutoSendInterval
            resources.ApplyResources(numAutoSendInterval, "numAutoSendInterval");
            numAutoSendInterval.Maximum = 3600000;
            numAutoSendInterval.Minimum = 1;
            numAutoSendInterval.Name = "numAutoSendInterval";
            numAutoSendInterval.Value = 1;
            // labelAutoSendInterval
            resources.ApplyResources(labelAutoSendInterval, "labelAutoSendInterval");
            labelAutoSendInterval.Name = "labelAutoSendInterval";
            // labelAutoSend
            resources.ApplyResources(labelAutoSend, "labelAutoSend");
            labelAutoSend.Name = "labelAutoSend";
            // labelCustomBaudrate
            resources.ApplyResources(labelCustomBaudrate, "labelCustomBaudrate");
            labelCustomBaudrate.Name = "labelCustomBaudrate";
            // numCustomBaudrate
            resources.ApplyResources(numCustomBaudrate, "numCustomBaudrate");
            numCustomBaudrate.Maximum = 10000000;
            numCustomBaudrate.Minimum = 1;
            numCustomBaudrate.Name = "numCustomBaudrate";
            numCustomBaudrate.Value = 115200;
            // checkAppendNewLine
            resources.ApplyResources(checkAppendNewLine, "checkAppendNewLine");
            checkAppendNewLine.Name = "checkAppendNewLine";
            checkAppendNewLine.UseVisualStyleBackColor = true;
            // labelPort
            resources.ApplyResources(labelPort, "labelPort");
            labelPort.Name = "labelPort";
            // btnOpenClosePort
            resources.ApplyResources(btnOpenClosePort, "btnOpenClosePort");
            btnOpenClosePort.Name = "btnOpenClosePort";
            btnOpenClosePort.UseVisualStyleBackColor = true;
            btnOpenClosePort.Click += btnOpenClosePort_Click;
            // labelAppendNewLine
            resources.ApplyResources(labelAppendNewLine, "labelAppendNewLine");
            labelAppendNewLine.Name = "labelAppendNewLine";
            // cBoxPort
            resources.ApplyResources(cBoxPort, "cBoxPort");
            cBoxPort.DropDownStyle = ComboBoxStyle.DropDownList;
            cBoxPort.FormattingEnabled = true;
            cBoxPort.Name = "cBoxPort";
            cBoxPort.Click += cBoxPort_Click;
            // checkUseCustomBaudrate
            resources.ApplyResources(checkUseCustomBaudrate, "checkUseCustomBaudrate");
            checkUseCustomBaudrate.Name = "checkUseCustomBaudrate";
            checkUseCustomBaudrate.UseVisualStyleBackColor = true;
            // splitContainer1
            resources.ApplyResources(splitContainer1, "splitContainer1");
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(splitContainer2);
            splitContainer1.Panel2.Controls.Add(groupAdTools);
            // splitContainer2
            resources.ApplyResources(splitContainer2, "splitContainer2");
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Panel1.Controls.Add(groupSerialPortSettings);
            splitContainer2.Panel2.Controls.Add(splitContainer3);
            // groupSerialPortSettings
            groupSerialPortSettings.Controls.Add(tableMainConfig);
            resources.ApplyResources(groupSerialPortSettings, "groupSerialPortSettings");
            groupSerialPortSettings.Name = "groupSerialPortSettings";
            groupSerialPortSettings.TabStop = false;
            // splitContainer3
            resources.ApplyResources(splitContainer3, "splitContainer3");
            splitContainer3.Name = "splitContainer3";
            splitContainer3.Panel1.Controls.Add(groupReceivedData);
            splitContainer3.Panel2.Controls.Add(groupSendData);
            // groupReceivedData
            groupReceivedData.Controls.Add(serialReceiverViewer1);
            resources.ApplyResources(groupReceivedData, "groupReceivedData");
            groupReceivedData.Name = "groupReceivedData";
            groupReceivedData.TabStop = false;
            // serialReceiverViewer1
            resources.ApplyResources(serialReceiverViewer1, "serialReceiverViewer1");
            serialReceiverViewer1.Name = "serialReceiverViewer1";
            // groupSendData
            groupSendData.Controls.Add(serialSenderViewer1);
            resources.ApplyResources(groupSendData, "groupSendData");
            groupSendData.Name = "groupSendData";
            groupSendData.TabStop = false;
            // serialSenderViewer1
            resources.ApplyResources(serialSenderViewer1, "serialSenderViewer1");
            serialSenderViewer1.Name = "serialSenderViewer1";
            serialSenderViewer1.SendButtonState = true;
            // groupAdTools
            resources.ApplyResources(groupAdTools, "groupAdTools");
            groupAdTools.Name = "groupAdTools";
            groupAdTools.TabStop = false;
            // MainWindow
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainer1);
            Controls.Add(statusStrip1);
            Controls.Add(menuStrip1);
            DoubleBuffered = true;
            MainMenuStrip = menuStrip1;
            Name = "MainWindow";
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            tableMainConfig.ResumeLayout(false);
            tableMainConfig.PerformLayout();
            ((ISupportInitialize)numAutoSendInterval).EndInit();
            ((ISupportInitialize)numCustomBaudrate).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            groupSerialPortSettings.ResumeLayout(false);
            groupSerialPortSettings.PerformLayout();
            splitContainer3.Panel1.ResumeLayout(false);
            splitContainer3.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer3).EndInit();
            splitContainer3.ResumeLayout(false);
            groupReceivedData.ResumeLayout(false);
            groupSendData.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion Designer
    }
}
