/*
 * Provides a WPF control that sends the text of its send box through the DataSent event when Enter
 * is pressed, when the send button is clicked, or on every tick of a repeating timer. The send box
 * text is kept in config.json inside the folder given by AppDataFolder: setting that property
 * loads it, and Close saves it. Any change of IsConnected stops the repeating timer and clears its
 * checkbox.
 */
using Newtonsoft.Json;
using Serilog;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace BasicConsolePlugin
{
    /// <summary>
    /// Interaction logic for BasicConsoleGUI.xaml
    /// </summary>
    public partial class BasicConsoleGUI : UserControl
    {
        #region Fields
        /// <summary>
        /// Folder holding config.json; the code assigns it only through the AppDataFolder setter.
        /// </summary>
        private string _appDataFolder;
        /// <summary>
        /// Auto-send timer; it is created when the checkbox is checked and set to null when it is
        /// cleared.
        /// </summary>
        private DispatcherTimer _autoSendTimer;
        #endregion Fields

        #region Constructor
        public BasicConsoleGUI()
        {
            InitializeComponent();
        }
        #endregion Constructor

        #region Private Methods
        /// <summary>
        /// Shape of config.json; the default value here is what CreateDefaultSettings writes out.
        /// </summary>
        private class PluginLocalSettings
        {
            public string CommandLineValue { get; set; } = "[5AA5 0381 00 01]";
        }

        /// <summary>
        /// Saves the current send box text as JSON, replacing any existing config.json; any I/O or
        /// serialization exception is logged and not rethrown.
        /// </summary>
        private void WriteSettings(string appDataFolder)
        {
            // Create an empty directory if one does not exist
            if (!Directory.Exists(appDataFolder) && !Directory.Exists(appDataFolder)) Directory.CreateDirectory(appDataFolder);

            string output;

            try
            {
                PluginLocalSettings settings = new PluginLocalSettings
                {
                    CommandLineValue = TextBoxSend.Text
                };

                output = JsonConvert.SerializeObject(settings);

                File.WriteAllText(Path.Combine(appDataFolder, "config.json"), output);
            }
            catch (Exception e)
            {
                Log.Error(e, "Error while writing to the Settings File for this plugin. Exception: {exception}", e);
            }
        }

        /// <summary>
        /// Loads config.json into the send box; if the file is missing or unreadable the exception
        /// is logged and the box keeps its current text.
        /// </summary>
        private void ReadSettings(string appDataFolder)
        {
            // Create an empty directory if one does not exist
            if (!Directory.Exists(appDataFolder) && !Directory.Exists(appDataFolder)) Directory.CreateDirectory(appDataFolder);

            PluginLocalSettings settings;

            try
            {
                settings = JsonConvert.DeserializeObject<PluginLocalSettings>(File.ReadAllText(Path.Combine(appDataFolder, "config.json")));

                TextBoxSend.Text = settings.CommandLineValue;
            }
            catch (Exception e)
            {
                Log.Error(e, "Error while reading the Settings File for this plugin. Exception: {exception}", e);
            }
        }

        /// <summary>
        /// Writes a config.json holding only the default CommandLineValue, overwriting any existing
        /// file.
        /// </summary>
        private void CreateDefaultSettings(string appDataFolder)
        {
            // Create an empty directory if one does not exist
            if (!Directory.Exists(appDataFolder) && !Directory.Exists(appDataFolder)) Directory.CreateDirectory(appDataFolder);

            string output;

            try
            {
                PluginLocalSettings settings = new PluginLocalSettings();

                output = JsonConvert.SerializeObject(settings);

                File.WriteAllText(Path.Combine(appDataFolder, "config.json"), output);
            }
            catch (Exception e)
            {
                Log.Error(e, "Error while writing to the Default Settings File for this plugin. Exception: {exception}", e);
            }
        }

        private void TextBoxSend_OnEnterPressed(object sender, EventArgs e)
        {
            OnDataSent(TextBoxSend.Text);
        }

        private void SendData_OnClick(object sender, RoutedEventArgs e)
        {
            OnDataSent(TextBoxSend.Text);
        }

        /// <summary>
        /// The null-conditional call makes sending a no-op when nothing has subscribed to DataSent.
        /// </summary>
        private void OnDataSent(string text)
        {
            DataSent?.Invoke(this, text);
        }
        #endregion Private Methods

        #region Public Properties
        public static readonly DependencyProperty IsConnectedProperty =
            DependencyProperty.Register(nameof(IsConnected), typeof(bool), typeof(BasicConsoleGUI),
                new PropertyMetadata(false, IsConnectedChangedCallback));

        public bool IsConnected
        {
            get { return (bool)GetValue(IsConnectedProperty); }
            set { SetValue(IsConnectedProperty, value); }
        }

        /// <summary>
        /// WPF calls this only when the value really changes, so both connecting and disconnecting
        /// stop auto-send and clear the checkbox; exceptions are swallowed.
        /// </summary>
        private static void IsConnectedChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is BasicConsoleGUI viewModel))
                return;

            try
            {
                viewModel._autoSendTimer?.Stop();
                viewModel.SendEveryCheckBox.IsChecked = false;
            }
            catch
            {
            }
        }

        public string AppDataFolder
        {
            get => _appDataFolder;
            // The field must be assigned before ReadSettings runs, because ReadSettings is given
            // the value through the property getter.
            set
            {
                _appDataFolder = value;
                ReadSettings(AppDataFolder);
            }
        }
        #endregion Public Properties

        #region Public Methods
        public void Close()
        {
            // Persists the send box text so the next AppDataFolder assignment restores it.
            WriteSettings(AppDataFolder);
        }

        public void SetConnectionState(bool connected)
        {
            // Posts the change to the application dispatcher at Background priority, so the
            // dependency property is set on the UI thread even when the caller is on another
            // thread.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background,
                new Action(() =>
                {
                    IsConnected = connected;
                }));
        }
        #endregion Public Methods

        #region Events
        public event EventHandler<string> DataSent;
        #endregion Events

        private void ToggleButton_OnChecked(object sender, RoutedEventArgs e)
        {
            if ((sender as CheckBox)?.IsChecked == true)
            {
                // An empty up-down falls back to 1 ms and is then clamped to the control's range;
                // for example, with a Minimum of 10, 1 becomes 10.
                int value = UpDownMilliseconds.Value ?? 1;
                value = (value < UpDownMilliseconds.Minimum) ? UpDownMilliseconds.Minimum.Value : value;
                value = (value > UpDownMilliseconds.Maximum) ? UpDownMilliseconds.Maximum.Value : value;
                // Send priority is the dispatcher's highest, and ticks run on the UI thread, so
                // the tick handler can read TextBoxSend directly; the interval is fixed when the
                // box is checked, so later edits to the up-down take effect only after it is
                // checked again.
                _autoSendTimer = new DispatcherTimer(DispatcherPriority.Send)
                {
                    Interval = TimeSpan.FromMilliseconds(value),
                    IsEnabled = false,
                };
                _autoSendTimer.Tick += (object o, EventArgs args) =>
                {
                    OnDataSent(TextBoxSend.Text);
                };
                _autoSendTimer.Start();
            }
            else
            {
                // Stopping the timer before dropping the reference ends its ticks.
                _autoSendTimer.Stop();
                _autoSendTimer = null;
            }
        }
    }
}
