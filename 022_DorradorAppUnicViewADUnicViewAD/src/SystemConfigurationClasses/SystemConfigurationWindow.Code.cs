/*
 * A dialog edits one SystemConfiguration object in place. LoadSettings keeps a reference to the
 * caller's object and copies its fields into the controls. SaveSettings writes the controls back
 * into that same object and raises the static SystemConfigurationChanged event. Rotation, cycle
 * period and page size are tracked by CheckedChanged handlers, while the chosen firmware series
 * and class live in _tempFirmwareInfo until the OK button saves them. LoadSettings must run before
 * SaveSettings or any desired-baud change, because both write through _systemConfiguration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern;
using Dorrador.App.UnicView.AD.UnicViewAD.InternetUpdates;
using static Dorrador.Lib.AdCompiler.Compiler.FileGenerator;
using Dorrador.Lib.Forms;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses
{
    public partial class SystemConfigurationWindow : FixedToolForm
    {
        #region Loading Settings

        /// <summary>
        /// The caller's object, not a copy: SaveSettings and the baud handler mutate it directly,
        /// and the event hands out this same instance.
        /// </summary>
        private SystemConfiguration _systemConfiguration;

        /// <summary>
        /// Holds the series and class picked in the display combo. It reaches the configuration
        /// only in SaveSettings, so a pick followed by Cancel leaves the configuration's firmware
        /// fields unchanged.
        /// </summary>
        private readonly FirmwareInfo _tempFirmwareInfo = new FirmwareInfo();

        /// <summary>
        /// Static, so subscribers hear saves from every instance of this window and must
        /// unsubscribe themselves.
        /// </summary>
        public static event EventHandler<SystemConfigurationChangedEventArgs> SystemConfigurationChanged;

        public void SaveSettings()
        {
            _systemConfiguration.FirmwareSeries = _tempFirmwareInfo.Series;
            _systemConfiguration.FirmwareClass = _tempFirmwareInfo.FirmwareClass;
            // Pads to four characters, then turns every space into '0'. For example, "5A" becomes
            // "5A  " and then "5A00", and "A B" becomes "A0B0". Text longer than four characters
            // is kept whole.
            _systemConfiguration.FrameHeader = txtFrameHeader.Text.PadRight(4).Replace(" ", "0");
            _systemConfiguration.UseCustomBaudrate = radioBaudrateCustom.Checked;
            _systemConfiguration.DesiredBaudrate = Convert.ToInt32(numBaudrateDesired.Value);
            // With no preset selected (index -1, for instance after a load whose stored rate was
            // not in the list), 115200 is used.
            _systemConfiguration.PresetBaudrate = cBoxPresetBaudrates.SelectedIndex >= 0
                ? Convert.ToInt32(cBoxPresetBaudrates.Items[cBoxPresetBaudrates.SelectedIndex].ToString())
                : 115200;
            // Parses the read-only box that numBaudrateDesired_ValueChanged fills. Convert.ToInt32
            // throws FormatException if the text is not an integer.
            _systemConfiguration.ActualBaudrate = Convert.ToInt32(txtBaudrateActual.Text);
            _systemConfiguration.CrcEnabled = checkCrcEnabled.Checked;
            _systemConfiguration.ControlAutoSendGlobalEnable = checkAutoSendEnabled.Checked;
            _systemConfiguration.Rotation = Rotation; // Done sa chaging checked state for rotation radio buttons
            _systemConfiguration.BacklightAutomaticControlEnabled = checkBacklightEnabled.Checked;
            _systemConfiguration.BacklightOnBrightness = Convert.ToInt32(numBacklightOn.Value);
            _systemConfiguration.BacklightOffBrightness = Convert.ToInt32(numBacklightOff.Value);
            _systemConfiguration.BacklightSleepTime = Convert.ToInt32(numBacklightSleepTime.Value);
            _systemConfiguration.OperationCyclePeriod = OperationCyclePeriod;
            _systemConfiguration.BuzzerEnabled = checkBuzzerEnabled.Checked;

            _systemConfiguration.InitialScreen = Convert.ToInt32(numInitialScreen.Value);
            
            _systemConfiguration.CalibrationEnabled = checkCalibrateFirstPowerEnabled.Checked;
            _systemConfiguration.CalibrationFivePoints = radioCalibration5Marks.Checked;
            _systemConfiguration.RamInitializationEnabled = radioRamInitializationEnabled.Checked;

            // Written as false on every save; no control on this form feeds this value.
            _systemConfiguration.GestureRecognitionEnabled = false ;
            // Reads the radio button itself; the PageDescriptor property is not used here.
            _systemConfiguration.PageDescriptor = rb128VariablesPerPage.Checked ? PageDescriptors.Variables128 : PageDescriptors.Variables64;

            _systemConfiguration.OsEnabled = false;
            
            // Raised after every field is written, so handlers see the complete new state.
            SystemConfigurationChanged?.Invoke(this, new SystemConfigurationChangedEventArgs(_systemConfiguration));
        }

        /// <summary>
        /// A null argument returns before anything is touched, leaving the previous reference and
        /// all controls as they were.
        /// </summary>
        public void LoadSettings(SystemConfiguration systemConfiguration)
        {
            if (systemConfiguration == null)
                return;

            _systemConfiguration = systemConfiguration;

            FirmwareSeries = systemConfiguration.FirmwareSeries;
            FirmwareClass = systemConfiguration.FirmwareClass;

            _tempFirmwareInfo.Series = FirmwareSeries;
            _tempFirmwareInfo.FirmwareClass = FirmwareClass;

            var allDisplays = Program.DisplayInformationList;

            // Matches on both family and class. FirstOrDefault gives null when nothing matches,
            // which clears the selection, and the combo handler's type test then skips the update.
            comboBoxDisplayInformation.SelectedItem = allDisplays
                .Where(x => x.DisplayFamily == _tempFirmwareInfo.Series)
                .FirstOrDefault(x => x.DisplayClass == _tempFirmwareInfo.FirmwareClass);

            // Called explicitly because the selection above may raise no event, either when
            // nothing matched or when the same item was already selected.
            UpdateFirmwareDependentControls(_tempFirmwareInfo);

            txtFrameHeader.Text = systemConfiguration.FrameHeader;

            if (systemConfiguration.UseCustomBaudrate)
            {
                radioBaudrateCustom.Checked = true;
            }
            else
            {
                radioBaudratePreset.Checked = true;
            }

            // A stored value of zero or less becomes 115200, since the control's range is 1 to
            // 6250000 and NumericUpDown throws for values outside its range.
            numBaudrateDesired.Value = systemConfiguration.DesiredBaudrate > 0 ? systemConfiguration.DesiredBaudrate : 115200;

            // FindStringExact returns -1 for a rate not in the list, which leaves no preset
            // selected.
            cBoxPresetBaudrates.SelectedIndex = cBoxPresetBaudrates.FindStringExact(systemConfiguration.PresetBaudrate.ToString());

            txtBaudrateActual.Text = systemConfiguration.ActualBaudrate.ToString();
            
            checkCrcEnabled.Checked = systemConfiguration.CrcEnabled;
            checkAutoSendEnabled.Checked = systemConfiguration.ControlAutoSendGlobalEnable;

            switch (systemConfiguration.Rotation)
            {
                case SystemConfiguration.Rotations.Clockwise0:
                    radioRotation0.Checked = true;
                    break;
                case SystemConfiguration.Rotations.Clockwise90:
                    radioRotation90.Checked = true;
                    break;
                case SystemConfiguration.Rotations.Clockwise180:
                    radioRotation180.Checked = true;
                    break;
                case SystemConfiguration.Rotations.Clockwise270:
                    radioRotation270.Checked = true;
                    break;
            }

            // Assigned directly so the property matches the loaded value even when the button was
            // already checked and no CheckedChanged fired. An enum value outside the four cases
            // checks no button but is still kept here.
            Rotation = systemConfiguration.Rotation;

            checkBacklightEnabled.Checked = systemConfiguration.BacklightAutomaticControlEnabled;
            // These assignments throw if the stored values fall outside the control ranges: 0–63
            // for on and off brightness and 1–255 for sleep time.
            numBacklightOn.Value = systemConfiguration.BacklightOnBrightness;
            numBacklightOff.Value = systemConfiguration.BacklightOffBrightness;
            numBacklightSleepTime.Value = systemConfiguration.BacklightSleepTime;

            switch (systemConfiguration.OperationCyclePeriod)
            {
                case SystemConfiguration.OperationCyclePeriods.Ad80:
                    radioCycle80.Checked = true;
                    break;
                case SystemConfiguration.OperationCyclePeriods.Ad120:
                    radioCycle120.Checked = true;
                    break;
                case SystemConfiguration.OperationCyclePeriods.Ad160:
                    radioCycle160.Checked = true;
                    break;
                case SystemConfiguration.OperationCyclePeriods.Ad200:
                    radioCycleAd200.Checked = true;
                    break;
                case SystemConfiguration.OperationCyclePeriods.MiniAd100:
                    radioCycleMiniAd100.Checked = true;
                    break;
                case SystemConfiguration.OperationCyclePeriods.MiniAd200:
                    radioCycleMiniAd200.Checked = true;
                    break;
            }

            // Set directly for the same reason as Rotation above.
            OperationCyclePeriod = systemConfiguration.OperationCyclePeriod;

            checkBuzzerEnabled.Checked = systemConfiguration.BuzzerEnabled;

            numInitialScreen.Value = systemConfiguration.InitialScreen;

            checkCalibrateFirstPowerEnabled.Checked = systemConfiguration.CalibrationEnabled;

            if (systemConfiguration.CalibrationFivePoints)
                radioCalibration5Marks.Checked = true;
            else
                radioCalibration3Marks.Checked = true;

            if (systemConfiguration.RamInitializationEnabled)
                radioRamInitializationEnabled.Checked = true;
            else
                radioRamInitializationDisabled.Checked = true;

            // Both buttons are set explicitly. Because this runs after
            // UpdateFirmwareDependentControls, the stored descriptor wins over the 128 that the V
            // series forces there.
            rb128VariablesPerPage.Checked = systemConfiguration.PageDescriptor == PageDescriptors.Variables128;
            rb64VariablesPerPage.Checked = systemConfiguration.PageDescriptor != PageDescriptors.Variables128;

            // Setting Value fires ValueChanged only when the value changes, so this call makes the
            // actual rate and error label reflect the loaded value in every case.
            numBaudrateDesired_ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only closes the window; since nothing is written back, the configuration keeps its prior
        /// values apart from ErrorPercentage, which the baud handler already stored.
        /// </summary>
        public void DiscardSettings()
        {
            Close();
        }

        /// <summary>
        /// Each control's Enabled follows the named source's Checked. The custom-rate controls are
        /// live only under Custom, the preset combo only under Preset, and the backlight values
        /// only while automatic control is on.
        /// </summary>
        private void BindControls()
        {
            labelBaudrateDesired.DataBindings.Add("Enabled", radioBaudrateCustom, "Checked");
            labelBaudrateActual.DataBindings.Add("Enabled", radioBaudrateCustom, "Checked");
            numBaudrateDesired.DataBindings.Add("Enabled", radioBaudrateCustom, "Checked");
            txtBaudrateActual.DataBindings.Add("Enabled", radioBaudrateCustom, "Checked");
            labelErrorPercentage.DataBindings.Add("Enabled", radioBaudrateCustom, "Checked");

            cBoxPresetBaudrates.DataBindings.Add("Enabled", radioBaudratePreset,"Checked");

            tableBacklightValues.DataBindings.Add("Enabled", checkBacklightEnabled ,"Checked");
        }
        private void comboBoxDisplayInformation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxDisplayInformation.SelectedItem is DisplayInformation display)
            {
                var info = new FirmwareInfo()
                {
                    Series = display.DisplayFamily,
                    FirmwareClass = display.DisplayClass
                };

                UpdateFirmwareDependentControls(info);
            }
        }

        /// <summary>
        /// Resets every firmware-dependent control to its default and then applies the V-series
        /// exceptions. For "V", the initial screen field appears and 128 variables per page is
        /// checked with both page buttons locked; any other series hides the field and unlocks both
        /// buttons while keeping their current choice. The AD cycle panel is shown and the MiniAD
        /// panel hidden on every path.
        /// </summary>
        private void UpdateFirmwareDependentControls(FirmwareInfo firmwareInfo)
        {
            _tempFirmwareInfo.Series = firmwareInfo.Series;
            _tempFirmwareInfo.FirmwareClass = firmwareInfo.FirmwareClass;

            flowAdCycleTime.Visible = true;
            flowMiniAdCycleTime.Visible = false;

            numInitialScreen.Visible = false;
            labelInitialScreen.Visible = false;
            
            rb64VariablesPerPage.Enabled = true;
            rb128VariablesPerPage.Enabled = true;

            if (_tempFirmwareInfo.Series == "V")
            {
                numInitialScreen.Visible = true;
                labelInitialScreen.Visible = true;
                rb128VariablesPerPage.Checked = true;
                rb64VariablesPerPage.Enabled = false;
                rb128VariablesPerPage.Enabled = false;

            }

        }

        /// <summary>
        /// The real rate is 6250000 divided by an integer divisor. For 115200 the divisor is 54,
        /// the actual rate is 115740 and the error is 540/115200 ≈ 0.47%, shown in blue. For
        /// 4000000 the divisor is 1, the actual rate is 6250000 and the error is 56.25%, shown in
        /// red because it is above 2%. The control's range of 1 to 6250000 keeps the divisor at 1
        /// or more.
        /// </summary>
        private void numBaudrateDesired_ValueChanged(object sender, EventArgs e)
        {
            int baud = numBaudrateDesired.Value.ToInt32();

            int divisor = 6250000 / baud;

            int actualBaudrate = 6250000 / divisor;

            double errPercent = Math.Abs((double)(baud - actualBaudrate) / baud);

            txtBaudrateActual.Text = actualBaudrate.ToString();

            labelErrorPercentage.Text = $@"Rel. Error: {errPercent:P2}";
            labelErrorPercentage.ForeColor = errPercent > 0.02 ? System.Drawing.Color.Red : System.Drawing.Color.Blue;

            // Stored on the shared configuration at every change, not only on save, so
            // _systemConfiguration must already be set.
            _systemConfiguration.ErrorPercentage = errPercent;
        }
        #endregion

        #region Screen Rotation

        /// <summary>
        /// Kept current by the four rotation CheckedChanged handlers and read by SaveSettings in
        /// place of the buttons.
        /// </summary>
        public SystemConfiguration.Rotations Rotation { get; set; }

        private void radioRotation0_CheckedChanged(object sender, EventArgs e)
        {
            Rotation = SystemConfiguration.Rotations.Clockwise0;
        }

        private void radioRotation90_CheckedChanged(object sender, EventArgs e)
        {
            Rotation = SystemConfiguration.Rotations.Clockwise90;
        }

        private void radioRotation180_CheckedChanged(object sender, EventArgs e)
        {
            Rotation = SystemConfiguration.Rotations.Clockwise180;
        }

        private void radioRotation270_CheckedChanged(object sender, EventArgs e)
        {
            Rotation = SystemConfiguration.Rotations.Clockwise270;
        }

        #endregion

        #region Operation Cycle Period

        /// <summary>
        /// Covers both the AD and MiniAD button groups; whichever handler ran last decides the
        /// value.
        /// </summary>
        public SystemConfiguration.OperationCyclePeriods OperationCyclePeriod { get; set; }
        
        private void radioCycle80_CheckedChanged(object sender, EventArgs e)
        {
            OperationCyclePeriod = SystemConfiguration.OperationCyclePeriods.Ad80;
        }

        private void radioCycle120_CheckedChanged(object sender, EventArgs e)
        {
            OperationCyclePeriod = SystemConfiguration.OperationCyclePeriods.Ad120;
        }

        private void radioCycle160_CheckedChanged(object sender, EventArgs e)
        {
            OperationCyclePeriod = SystemConfiguration.OperationCyclePeriods.Ad160;
        }

        private void radioCycleAd200_CheckedChanged(object sender, EventArgs e)
        {
            OperationCyclePeriod = SystemConfiguration.OperationCyclePeriods.Ad200;
        }

        private void radioCycleMiniAd100_CheckedChanged(object sender, EventArgs e)
        {
            OperationCyclePeriod = SystemConfiguration.OperationCyclePeriods.MiniAd100;
        }

        private void radioCycleMiniAd200_CheckedChanged(object sender, EventArgs e)
        {
            OperationCyclePeriod = SystemConfiguration.OperationCyclePeriods.MiniAd200;
        }

        #endregion

        public SystemConfigurationWindow()
        {
            InitializeComponent();

            var displayInformation = Program.DisplayInformationList;

            BindingSource bindingsource = new BindingSource()
            {
                DataSource = displayInformation
            };

            comboBoxDisplayInformation.DataSource = bindingsource.DataSource;
            comboBoxDisplayInformation.DisplayMember = "ComboBoxDescriptionFamilyAndClass";

            // These limits replace the designer's maximum of 20 for both brightness controls.
            numBacklightOn.Maximum = 63 ;
            numBacklightOn.Minimum = 0;

            numBacklightOff.Maximum = 63;
            numBacklightOff.Minimum = 0;

            // Cast to object because Items.AddRange takes an object array; SaveSettings parses the
            // selected item's text back into an int.
            cBoxPresetBaudrates.Items.AddRange(SystemConfiguration.GetBaudrates().Cast<Object>().ToArray());

            // Must follow InitializeComponent, because the bindings reference the controls it
            // creates.
            BindControls();

            // Lays out the firmware-dependent controls from the still-empty firmware info before
            // any LoadSettings call.
            UpdateFirmwareDependentControls(_tempFirmwareInfo);

            DoubleBuffered = true;

            ShowDialogControls(DialogControls.Ok, DialogControls.Cancel);

            //Click Events
            btnOk.Click += (sender, args) =>
            {
                // Saving before Close means the event fires while the window is still open.
                SaveSettings();
                Close();
            };

            btnCancel.Click += (sender, args) =>
            {
                DiscardSettings();
            };

            ActiveControl = btnCancel;
            HideOnClose = true;
        }

        private void rb64VariablesPerPage_CheckedChanged(object sender, EventArgs e)
        {
            PageDescriptor = PageDescriptors.Variables64;
        }

        private void rb128VariablesPerPage_CheckedChanged(object sender, EventArgs e)
        {
            PageDescriptor = PageDescriptors.Variables128;
        }

        public PageDescriptors PageDescriptor { get; set; }
        /// <summary>
        /// Set only by LoadSettings. SaveSettings takes series and class from _tempFirmwareInfo, so
        /// these keep the loaded values even after a new display is picked.
        /// </summary>
        public string FirmwareSeries { get; set; }
        public string FirmwareClass { get; set; }
    }
}
