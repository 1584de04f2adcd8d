/*
 * Hosts the UI for one device reached through a UsbWrapper built from the Vid and Pid constants.
 * On each connection refresh it stores and displays the info, and when connected it sends requests
 * for model, firmware version and baud rate. Incoming frames from DataReceived are routed by frame
 * type to the control, configuration or message handler, and each handler raises its public event.
 * The control and configuration handlers run on the dispatcher thread and also update the model
 * and version text and the selected baud rate. Broker payloads and device commands alike are split
 * by UsbFrameParser into packets that are sent one by one. A firmware update sends a control
 * command, then runs blhost.exe through UsbFirmwareBootloader and shows its status in a panel.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using Pab02UsbConnectionPlugin.UsbFrame;
using Pab02UsbConnectionPlugin.Wrappers;
using Dorrador.UnicViewTerminal.PluginApi.Broking;
using Dorrador.UnicViewTerminal.PluginApi.Broking.Payloads;

namespace Pab02UsbConnectionPlugin
{
    /// <summary>
    /// Interaction logic for UsbConnectionGUI.xaml
    /// </summary>
    public partial class UsbConnectionGUI
    {
        #region Statics
        /// <summary>
        /// Passed to UsbWrapper as its Vid and Pid arguments in InitializeUsbWrapper.
        /// </summary>
        private const string Pid = "05df";
        private const string Vid = "16c0";

        /// <summary>
        /// The three frame event argument types share one shape, and keeping them separate lets a
        /// subscriber tell message, configuration and control frames apart by event.
        /// </summary>
        public class UsbMessageReceivedEventArgs : EventArgs
        {
            public UsbFrame.UsbFrame UsbFrame { get; set; }
        }
        public class UsbConfigurationReceivedEventArgs : EventArgs
        {
            public UsbFrame.UsbFrame UsbFrame { get; set; }
        }
        public class UsbControlReceivedEventArgs : EventArgs
        {
            public UsbFrame.UsbFrame UsbFrame { get; set; }
        }
        /// <summary>
        /// OnUsbConnectionRefreshed fills IsConnected from the refreshed connection info before
        /// raising IsConnectedChanged.
        /// </summary>
        public class ConnectionChangedEventArgs : EventArgs
        {
            public bool IsConnected { get; set; }
            public int Baudrate { get; set; }
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Created once in the constructor, and every outgoing packet and incoming frame passes
        /// through it.
        /// </summary>
        private UsbWrapper _usbWrapper;
        /// <summary>
        /// Last info reported by the wrapper, which is also pushed into the UsbConnectionInfo
        /// dependency property for display.
        /// </summary>
        private UsbConnectionInfo _usbConnectionInfo;

        /// <summary>
        /// Created anew for each firmware update and kept so the cancel button can call StopProcess
        /// on it.
        /// </summary>
        private UsbFirmwareBootloader _usbFirmwareBootloader;

        /// <summary>
        /// Debounce timer for typed baud rates, created on first use and reused across keystrokes;
        /// _pendingBaudrate holds the latest parsed value, which the tick sends.
        /// </summary>
        private DispatcherTimer _baudrateTextTimer;
        private int _pendingBaudrate;
        #endregion

        #region Public Properties
        /// <summary>
        /// Set on each connection refresh, just before IsConnectedChanged is raised.
        /// </summary>
        public bool IsConnected { get; set; }
        public event EventHandler<ConnectionChangedEventArgs> IsConnectedChanged;
        #endregion

        #region Dependency Properties
        /// <summary>
        /// The default shows a disconnected Communication entry with empty ids until the first
        /// refresh replaces it.
        /// </summary>
        public static readonly DependencyProperty UsbConnectionInfoProperty = DependencyProperty.Register(
            nameof(UsbConnectionInfo), typeof(UsbConnectionInfo), typeof(UsbConnectionGUI),
            new PropertyMetadata(new UsbConnectionInfo()
            {
                IsConnected = false,
                Pid = "",
                Vid = "",
                Type = UsbConnectionInfo.ConnectionType.Communication
            }));

        public UsbConnectionInfo UsbConnectionInfo
        {
            get => (UsbConnectionInfo)GetValue(UsbConnectionInfoProperty);
            set => SetValue(UsbConnectionInfoProperty, value);
        }

        /// <summary>
        /// Rates offered for selection. A device-reported rate not found in the combo box, and any
        /// rate entered in the custom dialog, is appended here.
        /// </summary>
        public static readonly DependencyProperty DefaultBaudratesProperty = DependencyProperty.Register(
            nameof(DefaultBaudrates), typeof(ObservableCollection<int>), typeof(UsbConnectionGUI),
            new PropertyMetadata(new ObservableCollection<int>()
                    { 1200, 2400, 4800, 9600, 19200, 23400, 28800, 38400, 57600, 62500, 76800, 115200, 125000, 250000, 345600, 691200, 892900 }));

        public ObservableCollection<int> DefaultBaudrates
        {
            get => (ObservableCollection<int>) GetValue(DefaultBaudratesProperty);
            set => SetValue(DefaultBaudratesProperty, value);
        }

        #endregion

        #region UI Data Display
        /// <summary>
        /// Dependency properties must be set on their owner's dispatcher thread, so calls from
        /// other threads are marshalled with a blocking Invoke.
        /// </summary>
        public void SetUsbConnectionInfo(UsbConnectionInfo usbConnectionInfo)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => { SetValue(UsbConnectionInfoProperty, usbConnectionInfo); });
            }
            else
            {
                UsbConnectionInfo = usbConnectionInfo;
            }
        }
        #endregion

        #region Constructor
        public UsbConnectionGUI()
        {
            // XAML elements are created before the wrapper, so the data handlers have their
            // targets.
            InitializeComponent();
            InitializeUsbWrapper();
        }

        private void InitializeUsbWrapper()
        {
            _usbWrapper = new UsbWrapper(Vid, Pid);
            _usbWrapper.UsbConnectionRefreshed += OnUsbConnectionRefreshed;
            _usbWrapper.DataReceived += (sender, usbFrame) =>
            {
                // Each incoming frame goes to exactly one handler by its type, and an unknown type
                // throws from inside the event handler.
                switch (usbFrame.UsbFrameType)
                {
                    case UsbFrameType.Control:
                        OnUsbControlReceived(sender, usbFrame);
                        break;
                    case UsbFrameType.Configuration:
                        OnUsbConfigurationReceived(sender, usbFrame);
                        break;
                    case UsbFrameType.Message:
                        OnUsbMessageReceived(sender, usbFrame);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            };
            // Handlers are attached before the first refresh, so a result raised during this call
            // still reaches them.
            RefreshUsbConnection();
        }

        /// <summary>
        /// Public so callers can trigger a new check; OnUsbConnectionRefreshed handles the
        /// wrapper's UsbConnectionRefreshed event.
        /// </summary>
        public void RefreshUsbConnection()
        {
            _usbWrapper.RefreshConnection();
        }
        #endregion

        #region  Write Events
        /// <summary>
        /// The payload bytes are split by UsbFrameParser into Message packets and written in order.
        /// The frame object only holds the byte list, because the type is passed to the parser
        /// directly.
        /// </summary>
        public void SendData(IBrokerPayloadWrapper<IDataOutPayload> brokerPayloadWrapper)
        {
            var usbFrame = new UsbFrame.UsbFrame
            {
                ByteData = brokerPayloadWrapper.Payload.Bytes.ToList()
            };
            var parsedData = UsbFrameParser.GetUsbPackets(UsbFrameType.Message, usbFrame.ByteData, 3);
            foreach (var usbPacketByteData in parsedData)
            {
                _usbWrapper.SendData(usbPacketByteData);
            }
        }

        public event EventHandler<UsbMessageReceivedEventArgs> UsbMessageReceived;

        /// <summary>
        /// Raised on the thread that raised DataReceived, without the dispatcher hop the other two
        /// handlers make, so subscribers that touch UI must marshal for themselves.
        /// </summary>
        private void OnUsbMessageReceived(object sender, UsbFrame.UsbFrame usbFrame)
        {
            UsbMessageReceived?.Invoke(this, new UsbMessageReceivedEventArgs
            {
                UsbFrame= usbFrame
            });
        }
        #endregion

        #region Configuration Read Events
        public event EventHandler<UsbConfigurationReceivedEventArgs> UsbConfigurationReceived;

        /// <summary>
        /// Re-enters itself on the dispatcher thread with a blocking Invoke, since it updates the
        /// combo box and DefaultBaudrates.
        /// </summary>
        private void OnUsbConfigurationReceived(object sender, UsbFrame.UsbFrame usbFrame)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() =>
                {
                    OnUsbConfigurationReceived(sender, usbFrame);
                });
                return;
            }
            // Subscribers receive every configuration frame, and the null check below skips frames
            // that yield no baud rate.
            UsbConfigurationReceived?.Invoke(this, new UsbConfigurationReceivedEventArgs
            {
                UsbFrame = usbFrame
            });
            var usbBaudrate = UsbBaudrate.ReadUsbFrameData(usbFrame);
            if (usbBaudrate != null)
            {
                var found = false;
                // Items are compared as parsed integers. Example: a reported 115200 selects the
                // existing 115200 item.
                foreach (var x in ComboBoxSelectBaudrateValue.Items)
                {
                    if (int.Parse(x.ToString()) != usbBaudrate.Value) continue;
                    ComboBoxSelectBaudrateValue.SelectedItem = x;
                    found = true;
                    break;
                }

                // Example: a reported 500000 matches no item, so it is appended to
                // DefaultBaudrates and then selected.
                if (!found)
                {
                    DefaultBaudrates.Add(usbBaudrate.Value);
                    ComboBoxSelectBaudrateValue.SelectedItem = usbBaudrate.Value;
                }
            }
        }
        #endregion

        #region Control Read Events
        public event EventHandler<UsbControlReceivedEventArgs> UsbControlReceived;
        /// <summary>
        /// Like the configuration handler, it re-enters on the dispatcher thread. One control frame
        /// may update the model, the firmware version, both or neither, and a null parse result
        /// leaves that text unchanged.
        /// </summary>
        private void OnUsbControlReceived(object sender, UsbFrame.UsbFrame usbFrame)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() =>
                {
                    OnUsbControlReceived(sender, usbFrame);
                });
                return;
            }
            UsbControlReceived?.Invoke(this, new UsbControlReceivedEventArgs
            {
                UsbFrame = usbFrame
            });
            var usbModel = UsbModel.ReadUsbFrameData(usbFrame);
            if (usbModel != null)
            {
                TextBlockAccessoryModelValue.Text = usbModel.Value.ToString();
            }
            var usbFirmwareVersion = UsbFirmwareVersion.ReadUsbFrameData(usbFrame);
            if (usbFirmwareVersion != null)
            {
                TextBlockFirmwareVersionValue.Text = usbFirmwareVersion.Value.ToString();
            }
        }
        #endregion

        #region Update Firmware
        /// <summary>
        /// Runs the action directly when already on the dispatcher's thread; otherwise it blocks on
        /// Invoke. The success countdown timer uses it.
        /// </summary>
        private static void ExecuteThreadSafely(Dispatcher dispatcher, Action action)
        {
            if (!dispatcher.CheckAccess())
            {
                dispatcher.Invoke(action);
            }
            else
            {
                action.Invoke();
            }
        }

        /// <summary>
        /// Order matters: the update command goes to the device first, then the thread sleeps 500
        /// ms before blhost.exe, looked up beside the executing assembly, is started on the chosen
        /// file.
        /// </summary>
        private void UpdateFirmware(string firmwareFilePath)
        {
            // A blank or missing path returns before anything is sent to the device.
            if (string.IsNullOrWhiteSpace(firmwareFilePath)) return;
            if (!File.Exists(firmwareFilePath)) return;

            var controlByteData = UsbUpdateFirmware.WriteUsbFrameData();

            var usbFrame = new UsbFrame.UsbFrame
            {
                OriginDestination = 0,
                ByteData = controlByteData,
                UsbFrameType = UsbFrameType.Control
            };

            var parsedData = UsbFrameParser.GetUsbPackets(UsbFrameType.Control, usbFrame.ByteData, 3);
            foreach (var usbPacketByteData in parsedData)
            {
                _usbWrapper.SendData(usbPacketByteData);
            }

            Thread.Sleep(500);

            var currentDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            ShowFirmwareUpdatingPanel();
            FirmwareUpdateStatusText.Text = @"Starting Update...";
            // A new bootloader is created for each update, and it is subscribed before
            // StartProcess so early status changes reach the panel.
            _usbFirmwareBootloader = new UsbFirmwareBootloader();
            _usbFirmwareBootloader.StatusChanged += UsbFirmwareBootloaderOnStatusChanged;

            _usbFirmwareBootloader.StartProcess(currentDir, "blhost.exe", firmwareFilePath);
        }
        #endregion


        #region Firmware Update Operations
        private void ShowFirmwareUpdatingPanel()
        {
            FirmwareUpdateStatusPanel.Visibility = Visibility.Visible;
        }
        private void HideFirmwareUpdatingPanel()
        {
            FirmwareUpdateStatusPanel.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Status events are marshalled to the dispatcher thread. Each status then sets the text,
        /// the progress bar value, the indeterminate mode and the colour, and an unknown status
        /// throws.
        /// </summary>
        private void UsbFirmwareBootloaderOnStatusChanged(object sender, StatusChangedEventArgs statusChangedEventArgs)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() =>
                {
                    UsbFirmwareBootloaderOnStatusChanged(sender, statusChangedEventArgs);
                });
                return;
            }

            switch (statusChangedEventArgs.BootloaderProcessStatus)
            {
                case UsbFirmwareBootloader.BootloaderProcessStatus.Idle:
                    var statusMessage = "Status: Idle.\n\n";
                    FirmwareUpdateStatusText.Text = statusMessage;
                    FirmwareUpdateProgressBar.Value = 0;
                    FirmwareUpdateProgressBar.IsIndeterminate = false;
                    break;
                case UsbFirmwareBootloader.BootloaderProcessStatus.Starting:
                    var startingStatusMessage = "Status: Initializing...\n\n";
                    FirmwareUpdateStatusText.Text = startingStatusMessage;
                    FirmwareUpdateProgressBar.IsIndeterminate = true;
                    FirmwareUpdateProgressBar.Foreground = Brushes.Green;
                    ShowFirmwareUpdatingPanel();
                    break;
                case UsbFirmwareBootloader.BootloaderProcessStatus.Sending:
                    var progressMessage = "Status: Sending...\n\n" + $"File: {statusChangedEventArgs.CurrentFile}/{statusChangedEventArgs.TotalFiles} - Progress: {statusChangedEventArgs.ProgressPercentage}%";
                    FirmwareUpdateStatusText.Text = progressMessage;
                    // The bar is driven on a 0 to 1 scale: 50 percent becomes 0.5, and Success and
                    // Failure both fill it to 1.
                    FirmwareUpdateProgressBar.Value = statusChangedEventArgs.ProgressPercentage / 100d;
                    FirmwareUpdateProgressBar.IsIndeterminate = false;
                    FirmwareUpdateProgressBar.Foreground = Brushes.Green;
                    break;
                case UsbFirmwareBootloader.BootloaderProcessStatus.Success:
                    var progressText = "Status: Complete!\n\n";
                    FirmwareUpdateStatusText.Text = progressText;
                    FirmwareUpdateProgressBar.Value = 1;
                    FirmwareUpdateProgressBar.IsIndeterminate = false;
                    FirmwareUpdateProgressBar.Foreground = Brushes.Green;

                    // The countdown timer ticks once a second. Ticks with tag 0 to 4 show 5 down
                    // to 1 seconds left (singular at 1) and increment tag. The sixth tick, with
                    // tag 5, hides the panel and stops the timer about six seconds after success.
                    // The captured local tag does the counting, not the timer's Tag property.
                    var tag = 0;
                    var timer = new DispatcherTimer()
                    {
                        Interval = TimeSpan.FromSeconds(1),
                        Tag = tag
                    };
                    timer.Tick += (o, args) =>
                    {
                        ExecuteThreadSafely(Dispatcher, () =>
                        {
                            if (tag >= 5)
                            {
                                HideFirmwareUpdatingPanel();
                                timer.IsEnabled = false;
                                timer = null;
                            }
                            else
                            {
                                progressText = $"Status: Complete!\n\n This window will close in {5 - tag} second{((5 - tag) > 1 ? "s" : "")}...";
                                FirmwareUpdateStatusText.Text = progressText;
                                tag++;
                            }
                        });
                    };
                    timer.Start();
                    break;
                case UsbFirmwareBootloader.BootloaderProcessStatus.Failure:
                    var failText = "Status: FAIL";
                    FirmwareUpdateStatusText.Text = failText;
                    FirmwareUpdateProgressBar.Value = 1;
                    FirmwareUpdateProgressBar.IsIndeterminate = false;
                    FirmwareUpdateProgressBar.Foreground = Brushes.Red;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        #endregion

        #region Configuration
        /// <summary>
        /// Sends a Configuration frame with Direction 1 and no Value. Configuration frames carrying
        /// a baud rate are handled by OnUsbConfigurationReceived, which selects that rate.
        /// </summary>
        private void ReadBaudrate()
        {
            var controlByteData = UsbBaudrate.WriteUsbFrameData(new UsbBaudrate
            {
                Direction = 1
            });

            var usbFrame = new UsbFrame.UsbFrame
            {
                OriginDestination = 0,
                ByteData = controlByteData,
                UsbFrameType = UsbFrameType.Configuration
            };

            var parsedData = UsbFrameParser.GetUsbPackets(UsbFrameType.Configuration, usbFrame.ByteData, 3);
            foreach (var usbPacketByteData in parsedData)
            {
                _usbWrapper.SendData(usbPacketByteData);
            }
        }

        /// <summary>
        /// Same framing as ReadBaudrate, but with Direction 0 and the requested Value. Callers
        /// follow it with a 150 ms pause and ReadBaudrate, so the combo box reflects the rate the
        /// device reports back.
        /// </summary>
        private void SetBaudrate(int baudrate)
        {
                        var controlByteData = UsbBaudrate.WriteUsbFrameData(new UsbBaudrate
                        {
                            Direction = 0,
                            Value = baudrate
                        });

            var usbFrame = new UsbFrame.UsbFrame
            {
                OriginDestination = 0,
                ByteData = controlByteData,
                UsbFrameType = UsbFrameType.Configuration
            };

            var parsedData = UsbFrameParser.GetUsbPackets(UsbFrameType.Configuration, usbFrame.ByteData, 3);
            foreach (var usbPacketByteData in parsedData)
            {
                _usbWrapper.SendData(usbPacketByteData);
            }
        }

        #endregion

        #region Control
        /// <summary>
        /// Sends a Control request. A control frame carrying a firmware version updates
        /// TextBlockFirmwareVersionValue in OnUsbControlReceived.
        /// </summary>
        private void ReadFirmwareVersion()
        {
            var controlByteData = UsbFirmwareVersion.WriteUsbFrameData();

            var usbFrame = new UsbFrame.UsbFrame
            {
                OriginDestination = 0,
                ByteData = controlByteData,
                UsbFrameType = UsbFrameType.Control
            };

            var parsedData = UsbFrameParser.GetUsbPackets(UsbFrameType.Control, usbFrame.ByteData, 3);
            foreach (var usbPacketByteData in parsedData)
            {
                _usbWrapper.SendData(usbPacketByteData);
            }
        }

        /// <summary>
        /// Sends a Control request. A control frame carrying a model updates
        /// TextBlockAccessoryModelValue in OnUsbControlReceived.
        /// </summary>
        private void ReadModel()
        {
            var controlByteData = UsbModel.WriteUsbFrameData();

            var usbFrame = new UsbFrame.UsbFrame
            {
                OriginDestination = 0,
                ByteData = controlByteData,
                UsbFrameType = UsbFrameType.Control
            };

            var parsedData = UsbFrameParser.GetUsbPackets(UsbFrameType.Control, usbFrame.ByteData, 3);
            foreach (var usbPacketByteData in parsedData)
            {
                _usbWrapper.SendData(usbPacketByteData);
            }
        }

        #endregion
        #region Device Disconnected Operations

        /// <summary>
        /// On each refresh the info is stored, displayed and copied into IsConnected. Only when
        /// connected are the model, firmware version and baud rate requested, in that order.
        /// IsConnectedChanged is raised for both connect and disconnect, after any requests are
        /// sent.
        /// </summary>
        private void OnUsbConnectionRefreshed(object o, UsbConnectionInfo usbConnectionInfo)
        {
            _usbConnectionInfo = usbConnectionInfo;
            SetUsbConnectionInfo(_usbConnectionInfo);
            IsConnected = _usbConnectionInfo.IsConnected;
            if (_usbConnectionInfo.IsConnected)
            {
                ReadModel();
                ReadFirmwareVersion();
                ReadBaudrate();
            }
            IsConnectedChanged?.Invoke(this, new ConnectionChangedEventArgs
            {
                IsConnected = IsConnected
            });
        }
        #endregion

        #region UI EVENTS

        /// <summary>
        /// A SelectedValue that is not an int gives 0 as the rate to set. After setting, a 150 ms
        /// pause precedes ReadBaudrate.
        /// </summary>
        private void ComboBoxSelectBaudrateValue_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = (ComboBox) sender;
            var selectedBaudrate = comboBox.SelectedValue is int i ? i : 0;
            SetBaudrate(selectedBaudrate);
            Thread.Sleep(150);
            ReadBaudrate();
        }

        /// <summary>
        /// Applies the same digit-and-dot filter as CustomBaudrateDialog to the combo box's
        /// editable text.
        /// </summary>
        private void ComboBoxSelectBaudrateValue_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!(e.OriginalSource is TextBox originalSource)) return;
            var text = originalSource.Text;
            var trimmed = Regex.Replace(text, @"[^.0-9]", "");
            if (trimmed != text)
            {
                originalSource.Text = trimmed;
                originalSource.CaretIndex = originalSource.Text.Length;
            }

            // A typed whole number is sent to the device only once typing has paused, so the
            // partial numbers on the way are not sent.
            _baudrateTextTimer?.Stop();
            // Every text change stops the timer first, so text that is not a whole number, such as
            // "115." or empty, cancels a pending send. A valid number restarts the one-second
            // wait.
            if (!int.TryParse(trimmed, out var baudrate)) return;
            _pendingBaudrate = baudrate;
            if (_baudrateTextTimer == null)
            {
                _baudrateTextTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
                // The tick stops the timer so it fires once per pause, and it sends
                // _pendingBaudrate as it stands at tick time. Example: typing 1, 9, 2, 0, 0 with
                // short gaps sends only 19200, one second after the last key.
                _baudrateTextTimer.Tick += (o, args) =>
                {
                    _baudrateTextTimer.Stop();
                    SetBaudrate(_pendingBaudrate);
                    Thread.Sleep(150);
                    ReadBaudrate();
                };
            }
            _baudrateTextTimer.Start();
        }

        /// <summary>
        /// The dialog opens with 115200, owned by this control's window. On OK with a whole number,
        /// the rate is appended to DefaultBaudrates, selected, set on the device and read back.
        /// Cancel or unparsable text changes nothing.
        /// </summary>
        private void ButtonCustomBaudrate_OnClick(object sender, RoutedEventArgs e)
        {
            var dialog = new CustomBaudrateDialog("115200", Window.GetWindow(this));

            if (!dialog.ShowDialog().Value) return;

            var newBaudrateString = dialog.Baudrate;
            if (!int.TryParse(newBaudrateString, out var newBaudrate)) return;

            DefaultBaudrates.Add(newBaudrate);
            ComboBoxSelectBaudrateValue.SelectedItem = DefaultBaudrates.FirstOrDefault(x => x == newBaudrate);
            SetBaudrate(newBaudrate);
            Thread.Sleep(150);
            ReadBaudrate();
        }
        /// <summary>
        /// Only .hex files are offered, and a cancelled dialog returns without touching the device.
        /// </summary>
        private void ButtonUpdate_OnClick(object sender, RoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog
            {
                Multiselect = false,
                DefaultExt = ".hex",
                Filter = "Hex File|*.hex"
            };

            if (!dialog.ShowDialog().Value) return;

            var firmwareFilePath = dialog.FileName;
            UpdateFirmware(firmwareFilePath);
        }

        /// <summary>
        /// The panel is hidden only when StopProcess returns true; otherwise it stays up with its
        /// last status.
        /// </summary>
        private void ButtonCancel_OnClick(object sender, RoutedEventArgs e)
        {
            if (_usbFirmwareBootloader.StopProcess())
            {
                HideFirmwareUpdatingPanel();
            }
        }

        #endregion
    }
}
