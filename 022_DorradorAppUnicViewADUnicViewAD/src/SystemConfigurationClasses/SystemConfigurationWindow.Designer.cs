namespace Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses
{
    partial class SystemConfigurationWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.TableLayoutPanel tableMain;
        private System.Windows.Forms.Label labelFirmware;
        private System.Windows.Forms.Label labelFrameHeader;
        private System.Windows.Forms.Label labelBaudrate;
        private System.Windows.Forms.Label labelBacklight;
        private System.Windows.Forms.Label labelCrc;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.RadioButton radioBaudrateCustom;
        private System.Windows.Forms.RadioButton radioBaudratePreset;
        private System.Windows.Forms.TextBox txtFrameHeader;
        private System.Windows.Forms.Label labelScreenRotation;
        private System.Windows.Forms.CheckBox checkCrcEnabled;
        private System.Windows.Forms.FlowLayoutPanel flowRotationAngles;
        private System.Windows.Forms.RadioButton radioRotation0;
        private System.Windows.Forms.RadioButton radioRotation90;
        private System.Windows.Forms.RadioButton radioRotation180;
        private System.Windows.Forms.RadioButton radioRotation270;
        private System.Windows.Forms.CheckBox checkBacklightEnabled;
        private System.Windows.Forms.TableLayoutPanel tableBacklightValues;
        private System.Windows.Forms.Label labelBacklightOff;
        private System.Windows.Forms.Label labelBacklightOn;
        private System.Windows.Forms.Label labelBacklightSleep;
        private System.Windows.Forms.NumericUpDown numBacklightOn;
        private System.Windows.Forms.NumericUpDown numBacklightSleepTime;
        private System.Windows.Forms.NumericUpDown numBacklightOff;
        private System.Windows.Forms.Label labelCycleTime;
        private System.Windows.Forms.Label labelBuzzer;
        private System.Windows.Forms.Label labelCalibration;
        private System.Windows.Forms.CheckBox checkBuzzerEnabled;
        private System.Windows.Forms.FlowLayoutPanel flowCycleTime;
        private System.Windows.Forms.FlowLayoutPanel flowAdCycleTime;
        private System.Windows.Forms.RadioButton radioCycle80;
        private System.Windows.Forms.RadioButton radioCycle120;
        private System.Windows.Forms.RadioButton radioCycle160;
        private System.Windows.Forms.RadioButton radioCycleAd200;
        private System.Windows.Forms.FlowLayoutPanel flowMiniAdCycleTime;
        private System.Windows.Forms.RadioButton radioCycleMiniAd100;
        private System.Windows.Forms.RadioButton radioCycleMiniAd200;
        private System.Windows.Forms.TableLayoutPanel tableCalibration;
        private System.Windows.Forms.Label labelCalibrationMarks;
        private System.Windows.Forms.FlowLayoutPanel flowCalibrationMarks;
        private System.Windows.Forms.RadioButton radioCalibration3Marks;
        private System.Windows.Forms.RadioButton radioCalibration5Marks;
        private System.Windows.Forms.Label labelCalibrateFirstPower;
        private System.Windows.Forms.CheckBox checkCalibrateFirstPowerEnabled;
        private System.Windows.Forms.Label labelAutoSend;
        private System.Windows.Forms.TableLayoutPanel tableBacklight;
        private System.Windows.Forms.CheckBox checkAutoSendEnabled;
        private System.Windows.Forms.Label labelInitialization;
        private System.Windows.Forms.TableLayoutPanel tableInitialization;
        private System.Windows.Forms.RadioButton radioRamInitializationDisabled;
        private System.Windows.Forms.RadioButton radioRamInitializationEnabled;
        private System.Windows.Forms.TableLayoutPanel tableBaudrate;
        private System.Windows.Forms.TableLayoutPanel tableBaudrateCustom;
        private System.Windows.Forms.ComboBox cBoxPresetBaudrates;
        private System.Windows.Forms.Label labelBaudrateDesired;
        private System.Windows.Forms.Label labelBaudrateActual;
        private System.Windows.Forms.NumericUpDown numBaudrateDesired;
        private System.Windows.Forms.TextBox txtBaudrateActual;
        private Infralution.Localization.CultureManager cultureManager;
        private System.Windows.Forms.Label labelErrorPercentage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.RadioButton rb64VariablesPerPage;
        private System.Windows.Forms.RadioButton rb128VariablesPerPage;
        private System.Windows.Forms.NumericUpDown numInitialScreen;
        private System.Windows.Forms.Label labelInitialScreen;
        private System.Windows.Forms.ComboBox comboBoxDisplayInformation;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemConfigurationWindow));
            this.cultureManager = new Infralution.Localization.CultureManager(this.components);
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.numInitialScreen = new System.Windows.Forms.NumericUpDown();
            this.labelFirmware = new System.Windows.Forms.Label();
            this.labelFrameHeader = new System.Windows.Forms.Label();
            this.comboBoxDisplayInformation = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.rb64VariablesPerPage = new System.Windows.Forms.RadioButton();
            this.rb128VariablesPerPage = new System.Windows.Forms.RadioButton();
            this.txtFrameHeader = new System.Windows.Forms.TextBox();
            this.labelBaudrate = new System.Windows.Forms.Label();
            this.tableBaudrate = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.radioBaudratePreset = new System.Windows.Forms.RadioButton();
            this.radioBaudrateCustom = new System.Windows.Forms.RadioButton();
            this.tableBaudrateCustom = new System.Windows.Forms.TableLayoutPanel();
            this.cBoxPresetBaudrates = new System.Windows.Forms.ComboBox();
            this.labelBaudrateDesired = new System.Windows.Forms.Label();
            this.labelBaudrateActual = new System.Windows.Forms.Label();
            this.numBaudrateDesired = new System.Windows.Forms.NumericUpDown();
            this.txtBaudrateActual = new System.Windows.Forms.TextBox();
            this.labelErrorPercentage = new System.Windows.Forms.Label();
            this.labelCrc = new System.Windows.Forms.Label();
            this.checkCrcEnabled = new System.Windows.Forms.CheckBox();
            this.labelAutoSend = new System.Windows.Forms.Label();
            this.checkAutoSendEnabled = new System.Windows.Forms.CheckBox();
            this.labelScreenRotation = new System.Windows.Forms.Label();
            this.flowRotationAngles = new System.Windows.Forms.FlowLayoutPanel();
            this.radioRotation0 = new System.Windows.Forms.RadioButton();
            this.radioRotation90 = new System.Windows.Forms.RadioButton();
            this.radioRotation180 = new System.Windows.Forms.RadioButton();
            this.radioRotation270 = new System.Windows.Forms.RadioButton();
            this.labelBacklight = new System.Windows.Forms.Label();
            this.tableBacklight = new System.Windows.Forms.TableLayoutPanel();
            this.checkBacklightEnabled = new System.Windows.Forms.CheckBox();
            this.tableBacklightValues = new System.Windows.Forms.TableLayoutPanel();
            this.labelBacklightOn = new System.Windows.Forms.Label();
            this.numBacklightOn = new System.Windows.Forms.NumericUpDown();
            this.labelBacklightOff = new System.Windows.Forms.Label();
            this.numBacklightOff = new System.Windows.Forms.NumericUpDown();
            this.labelBacklightSleep = new System.Windows.Forms.Label();
            this.numBacklightSleepTime = new System.Windows.Forms.NumericUpDown();
            this.labelCycleTime = new System.Windows.Forms.Label();
            this.flowCycleTime = new System.Windows.Forms.FlowLayoutPanel();
            this.flowAdCycleTime = new System.Windows.Forms.FlowLayoutPanel();
            this.radioCycle80 = new System.Windows.Forms.RadioButton();
            this.radioCycle120 = new System.Windows.Forms.RadioButton();
            this.radioCycle160 = new System.Windows.Forms.RadioButton();
            this.radioCycleAd200 = new System.Windows.Forms.RadioButton();
            this.flowMiniAdCycleTime = new System.Windows.Forms.FlowLayoutPanel();
            this.radioCycleMiniAd100 = new System.Windows.Forms.RadioButton();
            this.radioCycleMiniAd200 = new System.Windows.Forms.RadioButton();
            this.labelBuzzer = new System.Windows.Forms.Label();
            this.checkBuzzerEnabled = new System.Windows.Forms.CheckBox();
            this.labelCalibration = new System.Windows.Forms.Label();
            this.tableCalibration = new System.Windows.Forms.TableLayoutPanel();
            this.labelCalibrateFirstPower = new System.Windows.Forms.Label();
            this.checkCalibrateFirstPowerEnabled = new System.Windows.Forms.CheckBox();
            this.labelCalibrationMarks = new System.Windows.Forms.Label();
            this.flowCalibrationMarks = new System.Windows.Forms.FlowLayoutPanel();
            this.radioCalibration3Marks = new System.Windows.Forms.RadioButton();
            this.radioCalibration5Marks = new System.Windows.Forms.RadioButton();
            this.labelInitialization = new System.Windows.Forms.Label();
            this.tableInitialization = new System.Windows.Forms.TableLayoutPanel();
            this.radioRamInitializationEnabled = new System.Windows.Forms.RadioButton();
            this.radioRamInitializationDisabled = new System.Windows.Forms.RadioButton();
            label1 = new System.Windows.Forms.Label();
            this.labelInitialScreen = new System.Windows.Forms.Label();
            this.tableMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInitialScreen)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.tableBaudrate.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableBaudrateCustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBaudrateDesired)).BeginInit();
            this.flowRotationAngles.SuspendLayout();
            this.tableBacklight.SuspendLayout();
            this.tableBacklightValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBacklightOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBacklightOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBacklightSleepTime)).BeginInit();
            this.flowCycleTime.SuspendLayout();
            this.flowAdCycleTime.SuspendLayout();
            this.flowMiniAdCycleTime.SuspendLayout();
            this.tableCalibration.SuspendLayout();
            this.flowCalibrationMarks.SuspendLayout();
            this.tableInitialization.SuspendLayout();
            this.SuspendLayout();
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // tableMain
            // 
            resources.ApplyResources(this.tableMain, "tableMain");
            this.tableMain.Controls.Add(this.numInitialScreen, 1, 9);
            this.tableMain.Controls.Add(this.labelFirmware, 0, 0);
            this.tableMain.Controls.Add(this.labelFrameHeader, 0, 1);
            this.tableMain.Controls.Add(this.comboBoxDisplayInformation, 1, 0);
            this.tableMain.Controls.Add(this.flowLayoutPanel2, 1, 12);
            this.tableMain.Controls.Add(this.txtFrameHeader, 1, 1);
            this.tableMain.Controls.Add(this.labelBaudrate, 0, 2);
            this.tableMain.Controls.Add(this.tableBaudrate, 1, 2);
            this.tableMain.Controls.Add(this.labelCrc, 0, 3);
            this.tableMain.Controls.Add(this.checkCrcEnabled, 1, 3);
            this.tableMain.Controls.Add(this.labelAutoSend, 0, 4);
            this.tableMain.Controls.Add(this.checkAutoSendEnabled, 1, 4);
            this.tableMain.Controls.Add(this.labelScreenRotation, 0, 5);
            this.tableMain.Controls.Add(this.flowRotationAngles, 1, 5);
            this.tableMain.Controls.Add(this.labelBacklight, 0, 6);
            this.tableMain.Controls.Add(this.tableBacklight, 1, 6);
            this.tableMain.Controls.Add(this.labelCycleTime, 0, 7);
            this.tableMain.Controls.Add(this.flowCycleTime, 1, 7);
            this.tableMain.Controls.Add(this.labelBuzzer, 0, 8);
            this.tableMain.Controls.Add(this.checkBuzzerEnabled, 1, 8);
            this.tableMain.Controls.Add(this.labelCalibration, 0, 10);
            this.tableMain.Controls.Add(this.tableCalibration, 1, 10);
            this.tableMain.Controls.Add(this.labelInitialization, 0, 11);
            this.tableMain.Controls.Add(this.tableInitialization, 1, 11);
            this.tableMain.Controls.Add(this.label1, 0, 12);
            this.tableMain.Controls.Add(this.labelInitialScreen, 0, 9);
            this.tableMain.Name = "tableMain";
            // 
            // numInitialScreen
            // 
            resources.ApplyResources(this.numInitialScreen, "numInitialScreen");
            this.numInitialScreen.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numInitialScreen.Name = "numInitialScreen";
            // 
            // labelFirmware
            // 
            resources.ApplyResources(this.labelFirmware, "labelFirmware");
            this.labelFirmware.Name = "labelFirmware";
            // 
            // labelFrameHeader
            // 
            resources.ApplyResources(this.labelFrameHeader, "labelFrameHeader");
            this.labelFrameHeader.Name = "labelFrameHeader";
            // 
            // comboBoxDisplayInformation
            // 
            resources.ApplyResources(this.comboBoxDisplayInformation, "comboBoxDisplayInformation");
            this.comboBoxDisplayInformation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDisplayInformation.FormattingEnabled = true;
            this.comboBoxDisplayInformation.Name = "comboBoxDisplayInformation";
            this.comboBoxDisplayInformation.SelectedIndexChanged += new System.EventHandler(this.comboBoxDisplayInformation_SelectedIndexChanged);
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.rb64VariablesPerPage);
            this.flowLayoutPanel2.Controls.Add(this.rb128VariablesPerPage);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // rb64VariablesPerPage
            // 
            resources.ApplyResources(this.rb64VariablesPerPage, "rb64VariablesPerPage");
            this.rb64VariablesPerPage.Checked = true;
            this.rb64VariablesPerPage.Name = "rb64VariablesPerPage";
            this.rb64VariablesPerPage.TabStop = true;
            this.rb64VariablesPerPage.UseVisualStyleBackColor = true;
            this.rb64VariablesPerPage.CheckedChanged += new System.EventHandler(this.rb64VariablesPerPage_CheckedChanged);
            // 
            // rb128VariablesPerPage
            // 
            resources.ApplyResources(this.rb128VariablesPerPage, "rb128VariablesPerPage");
            this.rb128VariablesPerPage.Name = "rb128VariablesPerPage";
            this.rb128VariablesPerPage.TabStop = true;
            this.rb128VariablesPerPage.UseVisualStyleBackColor = true;
            this.rb128VariablesPerPage.CheckedChanged += new System.EventHandler(this.rb128VariablesPerPage_CheckedChanged);
            // 
            // txtFrameHeader
            // 
            resources.ApplyResources(this.txtFrameHeader, "txtFrameHeader");
            this.txtFrameHeader.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFrameHeader.Name = "txtFrameHeader";
            // 
            // labelBaudrate
            // 
            resources.ApplyResources(this.labelBaudrate, "labelBaudrate");
            this.labelBaudrate.Name = "labelBaudrate";
            // 
            // tableBaudrate
            // 
            resources.ApplyResources(this.tableBaudrate, "tableBaudrate");
            this.tableBaudrate.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableBaudrate.Controls.Add(this.tableBaudrateCustom, 0, 1);
            this.tableBaudrate.Name = "tableBaudrate";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.radioBaudratePreset, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.radioBaudrateCustom, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // radioBaudratePreset
            // 
            resources.ApplyResources(this.radioBaudratePreset, "radioBaudratePreset");
            this.radioBaudratePreset.Checked = true;
            this.radioBaudratePreset.Name = "radioBaudratePreset";
            this.radioBaudratePreset.TabStop = true;
            this.radioBaudratePreset.UseVisualStyleBackColor = true;
            // 
            // radioBaudrateCustom
            // 
            resources.ApplyResources(this.radioBaudrateCustom, "radioBaudrateCustom");
            this.radioBaudrateCustom.Name = "radioBaudrateCustom";
            this.radioBaudrateCustom.UseVisualStyleBackColor = true;
            // 
            // tableBaudrateCustom
            // 
            resources.ApplyResources(this.tableBaudrateCustom, "tableBaudrateCustom");
            this.tableBaudrateCustom.Controls.Add(this.cBoxPresetBaudrates, 0, 0);
            this.tableBaudrateCustom.Controls.Add(this.labelBaudrateDesired, 1, 0);
            this.tableBaudrateCustom.Controls.Add(this.labelBaudrateActual, 3, 0);
            this.tableBaudrateCustom.Controls.Add(this.numBaudrateDesired, 2, 0);
            this.tableBaudrateCustom.Controls.Add(this.txtBaudrateActual, 4, 0);
            this.tableBaudrateCustom.Controls.Add(this.labelErrorPercentage, 5, 0);
            this.tableBaudrateCustom.Name = "tableBaudrateCustom";
            // 
            // cBoxPresetBaudrates
            // 
            resources.ApplyResources(this.cBoxPresetBaudrates, "cBoxPresetBaudrates");
            this.cBoxPresetBaudrates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxPresetBaudrates.FormattingEnabled = true;
            this.cBoxPresetBaudrates.Name = "cBoxPresetBaudrates";
            // 
            // labelBaudrateDesired
            // 
            resources.ApplyResources(this.labelBaudrateDesired, "labelBaudrateDesired");
            this.labelBaudrateDesired.Name = "labelBaudrateDesired";
            // 
            // labelBaudrateActual
            // 
            resources.ApplyResources(this.labelBaudrateActual, "labelBaudrateActual");
            this.labelBaudrateActual.Name = "labelBaudrateActual";
            // 
            // numBaudrateDesired
            // 
            this.numBaudrateDesired.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            resources.ApplyResources(this.numBaudrateDesired, "numBaudrateDesired");
            this.numBaudrateDesired.Maximum = new decimal(new int[] {
            6250000,
            0,
            0,
            0});
            this.numBaudrateDesired.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numBaudrateDesired.Name = "numBaudrateDesired";
            this.numBaudrateDesired.Value = new decimal(new int[] {
            115200,
            0,
            0,
            0});
            this.numBaudrateDesired.ValueChanged += new System.EventHandler(this.numBaudrateDesired_ValueChanged);
            // 
            // txtBaudrateActual
            // 
            resources.ApplyResources(this.txtBaudrateActual, "txtBaudrateActual");
            this.txtBaudrateActual.Name = "txtBaudrateActual";
            this.txtBaudrateActual.ReadOnly = true;
            // 
            // labelErrorPercentage
            // 
            resources.ApplyResources(this.labelErrorPercentage, "labelErrorPercentage");
            this.labelErrorPercentage.Name = "labelErrorPercentage";
            // 
            // labelCrc
            // 
            resources.ApplyResources(this.labelCrc, "labelCrc");
            this.labelCrc.Name = "labelCrc";
            // 
            // checkCrcEnabled
            // 
            resources.ApplyResources(this.checkCrcEnabled, "checkCrcEnabled");
            this.checkCrcEnabled.Name = "checkCrcEnabled";
            this.checkCrcEnabled.UseVisualStyleBackColor = true;
            // 
            // labelAutoSend
            // 
            resources.ApplyResources(this.labelAutoSend, "labelAutoSend");
            this.labelAutoSend.Name = "labelAutoSend";
            // 
            // checkAutoSendEnabled
            // 
            resources.ApplyResources(this.checkAutoSendEnabled, "checkAutoSendEnabled");
            this.checkAutoSendEnabled.Checked = true;
            this.checkAutoSendEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkAutoSendEnabled.Name = "checkAutoSendEnabled";
            this.checkAutoSendEnabled.UseVisualStyleBackColor = true;
            // 
            // labelScreenRotation
            // 
            resources.ApplyResources(this.labelScreenRotation, "labelScreenRotation");
            this.labelScreenRotation.Name = "labelScreenRotation";
            // 
            // flowRotationAngles
            // 
            resources.ApplyResources(this.flowRotationAngles, "flowRotationAngles");
            this.flowRotationAngles.Controls.Add(this.radioRotation0);
            this.flowRotationAngles.Controls.Add(this.radioRotation90);
            this.flowRotationAngles.Controls.Add(this.radioRotation180);
            this.flowRotationAngles.Controls.Add(this.radioRotation270);
            this.flowRotationAngles.Name = "flowRotationAngles";
            // 
            // radioRotation0
            // 
            resources.ApplyResources(this.radioRotation0, "radioRotation0");
            this.radioRotation0.Checked = true;
            this.radioRotation0.Name = "radioRotation0";
            this.radioRotation0.TabStop = true;
            this.radioRotation0.UseVisualStyleBackColor = true;
            this.radioRotation0.CheckedChanged += new System.EventHandler(this.radioRotation0_CheckedChanged);
            // 
            // radioRotation90
            // 
            resources.ApplyResources(this.radioRotation90, "radioRotation90");
            this.radioRotation90.Name = "radioRotation90";
            this.radioRotation90.TabStop = true;
            this.radioRotation90.UseVisualStyleBackColor = true;
            this.radioRotation90.CheckedChanged += new System.EventHandler(this.radioRotation90_CheckedChanged);
            // 
            // radioRotation180
            // 
            resources.ApplyResources(this.radioRotation180, "radioRotation180");
            this.radioRotation180.Name = "radioRotation180";
            this.radioRotation180.TabStop = true;
            this.radioRotation180.UseVisualStyleBackColor = true;
            this.radioRotation180.CheckedChanged += new System.EventHandler(this.radioRotation180_CheckedChanged);
            // 
            // radioRotation270
            // 
            resources.ApplyResources(this.radioRotation270, "radioRotation270");
            this.radioRotation270.Name = "radioRotation270";
            this.radioRotation270.TabStop = true;
            this.radioRotation270.UseVisualStyleBackColor = true;
            this.radioRotation270.CheckedChanged += new System.EventHandler(this.radioRotation270_CheckedChanged);
            // 
            // labelBacklight
            // 
            resources.ApplyResources(this.labelBacklight, "labelBacklight");
            this.labelBacklight.Name = "labelBacklight";
            // 
            // tableBacklight
            // 
            resources.ApplyResources(this.tableBacklight, "tableBacklight");
            this.tableBacklight.Controls.Add(this.checkBacklightEnabled, 0, 0);
            this.tableBacklight.Controls.Add(this.tableBacklightValues, 0, 1);
            this.tableBacklight.Name = "tableBacklight";
            // 
            // checkBacklightEnabled
            // 
            resources.ApplyResources(this.checkBacklightEnabled, "checkBacklightEnabled");
            this.checkBacklightEnabled.Name = "checkBacklightEnabled";
            this.checkBacklightEnabled.UseVisualStyleBackColor = true;
            // 
            // tableBacklightValues
            // 
            resources.ApplyResources(this.tableBacklightValues, "tableBacklightValues");
            this.tableBacklightValues.Controls.Add(this.labelBacklightOn, 0, 0);
            this.tableBacklightValues.Controls.Add(this.numBacklightOn, 1, 0);
            this.tableBacklightValues.Controls.Add(this.labelBacklightOff, 0, 1);
            this.tableBacklightValues.Controls.Add(this.numBacklightOff, 1, 1);
            this.tableBacklightValues.Controls.Add(this.labelBacklightSleep, 0, 2);
            this.tableBacklightValues.Controls.Add(this.numBacklightSleepTime, 1, 2);
            this.tableBacklightValues.Name = "tableBacklightValues";
            // 
            // labelBacklightOn
            // 
            resources.ApplyResources(this.labelBacklightOn, "labelBacklightOn");
            this.labelBacklightOn.Name = "labelBacklightOn";
            // 
            // numBacklightOn
            // 
            resources.ApplyResources(this.numBacklightOn, "numBacklightOn");
            this.numBacklightOn.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numBacklightOn.Name = "numBacklightOn";
            // 
            // labelBacklightOff
            // 
            resources.ApplyResources(this.labelBacklightOff, "labelBacklightOff");
            this.labelBacklightOff.Name = "labelBacklightOff";
            // 
            // numBacklightOff
            // 
            resources.ApplyResources(this.numBacklightOff, "numBacklightOff");
            this.numBacklightOff.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numBacklightOff.Name = "numBacklightOff";
            // 
            // labelBacklightSleep
            // 
            resources.ApplyResources(this.labelBacklightSleep, "labelBacklightSleep");
            this.labelBacklightSleep.Name = "labelBacklightSleep";
            // 
            // numBacklightSleepTime
            // 
            resources.ApplyResources(this.numBacklightSleepTime, "numBacklightSleepTime");
            this.numBacklightSleepTime.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numBacklightSleepTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numBacklightSleepTime.Name = "numBacklightSleepTime";
            this.numBacklightSleepTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelCycleTime
            // 
            resources.ApplyResources(this.labelCycleTime, "labelCycleTime");
            this.labelCycleTime.Name = "labelCycleTime";
            // 
            // flowCycleTime
            // 
            resources.ApplyResources(this.flowCycleTime, "flowCycleTime");
            this.flowCycleTime.Controls.Add(this.flowAdCycleTime);
            this.flowCycleTime.Controls.Add(this.flowMiniAdCycleTime);
            this.flowCycleTime.Name = "flowCycleTime";
            // 
            // flowAdCycleTime
            // 
            resources.ApplyResources(this.flowAdCycleTime, "flowAdCycleTime");
            this.flowAdCycleTime.Controls.Add(this.radioCycle80);
            this.flowAdCycleTime.Controls.Add(this.radioCycle120);
            this.flowAdCycleTime.Controls.Add(this.radioCycle160);
            this.flowAdCycleTime.Controls.Add(this.radioCycleAd200);
            this.flowAdCycleTime.Name = "flowAdCycleTime";
            // 
            // radioCycle80
            // 
            resources.ApplyResources(this.radioCycle80, "radioCycle80");
            this.radioCycle80.Checked = true;
            this.radioCycle80.Name = "radioCycle80";
            this.radioCycle80.TabStop = true;
            this.radioCycle80.UseVisualStyleBackColor = true;
            this.radioCycle80.CheckedChanged += new System.EventHandler(this.radioCycle80_CheckedChanged);
            // 
            // radioCycle120
            // 
            resources.ApplyResources(this.radioCycle120, "radioCycle120");
            this.radioCycle120.Name = "radioCycle120";
            this.radioCycle120.TabStop = true;
            this.radioCycle120.UseVisualStyleBackColor = true;
            this.radioCycle120.CheckedChanged += new System.EventHandler(this.radioCycle120_CheckedChanged);
            // 
            // radioCycle160
            // 
            resources.ApplyResources(this.radioCycle160, "radioCycle160");
            this.radioCycle160.Name = "radioCycle160";
            this.radioCycle160.TabStop = true;
            this.radioCycle160.UseVisualStyleBackColor = true;
            this.radioCycle160.CheckedChanged += new System.EventHandler(this.radioCycle160_CheckedChanged);
            // 
            // radioCycleAd200
            // 
            resources.ApplyResources(this.radioCycleAd200, "radioCycleAd200");
            this.radioCycleAd200.Name = "radioCycleAd200";
            this.radioCycleAd200.TabStop = true;
            this.radioCycleAd200.UseVisualStyleBackColor = true;
            this.radioCycleAd200.CheckedChanged += new System.EventHandler(this.radioCycleAd200_CheckedChanged);
            // 
            // flowMiniAdCycleTime
            // 
            resources.ApplyResources(this.flowMiniAdCycleTime, "flowMiniAdCycleTime");
            this.flowMiniAdCycleTime.Controls.Add(this.radioCycleMiniAd100);
            this.flowMiniAdCycleTime.Controls.Add(this.radioCycleMiniAd200);
            this.flowMiniAdCycleTime.Name = "flowMiniAdCycleTime";
            // 
            // radioCycleMiniAd100
            // 
            resources.ApplyResources(this.radioCycleMiniAd100, "radioCycleMiniAd100");
            this.radioCycleMiniAd100.Checked = true;
            this.radioCycleMiniAd100.Name = "radioCycleMiniAd100";
            this.radioCycleMiniAd100.TabStop = true;
            this.radioCycleMiniAd100.UseVisualStyleBackColor = true;
            this.radioCycleMiniAd100.CheckedChanged += new System.EventHandler(this.radioCycleMiniAd100_CheckedChanged);
            // 
            // radioCycleMiniAd200
            // 
            resources.ApplyResources(this.radioCycleMiniAd200, "radioCycleMiniAd200");
            this.radioCycleMiniAd200.Name = "radioCycleMiniAd200";
            this.radioCycleMiniAd200.TabStop = true;
            this.radioCycleMiniAd200.UseVisualStyleBackColor = true;
            this.radioCycleMiniAd200.CheckedChanged += new System.EventHandler(this.radioCycleMiniAd200_CheckedChanged);
            // 
            // labelBuzzer
            // 
            resources.ApplyResources(this.labelBuzzer, "labelBuzzer");
            this.labelBuzzer.Name = "labelBuzzer";
            // 
            // checkBuzzerEnabled
            // 
            resources.ApplyResources(this.checkBuzzerEnabled, "checkBuzzerEnabled");
            this.checkBuzzerEnabled.Name = "checkBuzzerEnabled";
            this.checkBuzzerEnabled.UseVisualStyleBackColor = true;
            // 
            // labelCalibration
            // 
            resources.ApplyResources(this.labelCalibration, "labelCalibration");
            this.labelCalibration.Name = "labelCalibration";
            // 
            // tableCalibration
            // 
            resources.ApplyResources(this.tableCalibration, "tableCalibration");
            this.tableCalibration.Controls.Add(this.labelCalibrateFirstPower, 0, 0);
            this.tableCalibration.Controls.Add(this.checkCalibrateFirstPowerEnabled, 1, 0);
            this.tableCalibration.Controls.Add(this.labelCalibrationMarks, 0, 1);
            this.tableCalibration.Controls.Add(this.flowCalibrationMarks, 1, 1);
            this.tableCalibration.Name = "tableCalibration";
            // 
            // labelCalibrateFirstPower
            // 
            resources.ApplyResources(this.labelCalibrateFirstPower, "labelCalibrateFirstPower");
            this.labelCalibrateFirstPower.Name = "labelCalibrateFirstPower";
            // 
            // checkCalibrateFirstPowerEnabled
            // 
            resources.ApplyResources(this.checkCalibrateFirstPowerEnabled, "checkCalibrateFirstPowerEnabled");
            this.checkCalibrateFirstPowerEnabled.Name = "checkCalibrateFirstPowerEnabled";
            this.checkCalibrateFirstPowerEnabled.UseVisualStyleBackColor = true;
            // 
            // labelCalibrationMarks
            // 
            resources.ApplyResources(this.labelCalibrationMarks, "labelCalibrationMarks");
            this.labelCalibrationMarks.Name = "labelCalibrationMarks";
            // 
            // flowCalibrationMarks
            // 
            resources.ApplyResources(this.flowCalibrationMarks, "flowCalibrationMarks");
            this.flowCalibrationMarks.Controls.Add(this.radioCalibration3Marks);
            this.flowCalibrationMarks.Controls.Add(this.radioCalibration5Marks);
            this.flowCalibrationMarks.Name = "flowCalibrationMarks";
            // 
            // radioCalibration3Marks
            // 
            resources.ApplyResources(this.radioCalibration3Marks, "radioCalibration3Marks");
            this.radioCalibration3Marks.Checked = true;
            this.radioCalibration3Marks.Name = "radioCalibration3Marks";
            this.radioCalibration3Marks.TabStop = true;
            this.radioCalibration3Marks.UseVisualStyleBackColor = true;
            // 
            // radioCalibration5Marks
            // 
            resources.ApplyResources(this.radioCalibration5Marks, "radioCalibration5Marks");
            this.radioCalibration5Marks.Name = "radioCalibration5Marks";
            this.radioCalibration5Marks.TabStop = true;
            this.radioCalibration5Marks.UseVisualStyleBackColor = true;
            // 
            // labelInitialization
            // 
            resources.ApplyResources(this.labelInitialization, "labelInitialization");
            this.labelInitialization.Name = "labelInitialization";
            // 
            // tableInitialization
            // 
            resources.ApplyResources(this.tableInitialization, "tableInitialization");
            this.tableInitialization.Controls.Add(this.radioRamInitializationEnabled, 0, 0);
            this.tableInitialization.Controls.Add(this.radioRamInitializationDisabled, 1, 0);
            this.tableInitialization.Name = "tableInitialization";
            // 
            // radioRamInitializationEnabled
            // 
            resources.ApplyResources(this.radioRamInitializationEnabled, "radioRamInitializationEnabled");
            this.radioRamInitializationEnabled.Checked = true;
            this.radioRamInitializationEnabled.Name = "radioRamInitializationEnabled";
            this.radioRamInitializationEnabled.TabStop = true;
            this.radioRamInitializationEnabled.UseVisualStyleBackColor = true;
            // 
            // radioRamInitializationDisabled
            // 
            resources.ApplyResources(this.radioRamInitializationDisabled, "radioRamInitializationDisabled");
            this.radioRamInitializationDisabled.Name = "radioRamInitializationDisabled";
            this.radioRamInitializationDisabled.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // labelInitialScreen
            // 
            resources.ApplyResources(this.labelInitialScreen, "labelInitialScreen");
            this.labelInitialScreen.Name = "labelInitialScreen";
            // 
            // SystemConfigurationWindow
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableMain);
            this.Name = "SystemConfigurationWindow";
            this.Controls.SetChildIndex(this.tableMain, 0);
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInitialScreen)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.tableBaudrate.ResumeLayout(false);
            this.tableBaudrate.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableBaudrateCustom.ResumeLayout(false);
            this.tableBaudrateCustom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBaudrateDesired)).EndInit();
            this.flowRotationAngles.ResumeLayout(false);
            this.flowRotationAngles.PerformLayout();
            this.tableBacklight.ResumeLayout(false);
            this.tableBacklight.PerformLayout();
            this.tableBacklightValues.ResumeLayout(false);
            this.tableBacklightValues.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBacklightOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBacklightOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBacklightSleepTime)).EndInit();
            this.flowCycleTime.ResumeLayout(false);
            this.flowCycleTime.PerformLayout();
            this.flowAdCycleTime.ResumeLayout(false);
            this.flowAdCycleTime.PerformLayout();
            this.flowMiniAdCycleTime.ResumeLayout(false);
            this.flowMiniAdCycleTime.PerformLayout();
            this.tableCalibration.ResumeLayout(false);
            this.tableCalibration.PerformLayout();
            this.flowCalibrationMarks.ResumeLayout(false);
            this.flowCalibrationMarks.PerformLayout();
            this.tableInitialization.ResumeLayout(false);
            this.tableInitialization.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
    }
}
