/*
 * Edits a Modbus settings object in a dialog and, on OK, compiles it into a RAM initialization
 * map. The constructor works on a Clone of the given settings. It resizes the command list to the
 * count the firmware type allows, fills the combo boxes with localized enum names, and shows the
 * general settings and command 0. The function spinner picks which command the lower controls
 * edit. Every control change is written straight back into ModbusSettings, and the address labels
 * show where each field lands in VP memory. Commands can also be saved to and loaded from a
 * pipe-separated text file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Dorrador.Lib.Forms;
using Dorrador.Lib.Modbus;
using static Dorrador.Lib.Modbus.Compiler;

namespace Dorrador.Lib.ModbusInterface
{
    public partial class ModbusConfigurationWindow : SizeableToolForm
        {
        #region Private Fields

        /// <summary>
        /// The command the function controls currently edit. numFunctionId_ValueChanged and
        /// btnLoad_Click set it to the list entry at the spinner's index; every function edit
        /// handler writes into it.
        /// </summary>
        private ModbusCommand _currentModbusCommand;

        /// <summary>
        /// True only while numFunctionId_ValueChanged loads a command into the controls, so the
        /// edit handlers then return at once instead of writing control values back.
        /// </summary>
        private bool _suppressEditHandlers;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// modbusSettings.Clone is called without a check, so a null argument throws a
        /// NullReferenceException.
        /// </summary>
        public ModbusConfigurationWindow(ModbusSettings modbusSettings)
            {
            InitializeComponent();

            ModbusSettings = (ModbusSettings)modbusSettings.Clone();

            // Class1 allows 1023 commands and any other type 63. SetRanges later caps the function
            // spinner at one less than these counts, the last list index.
            var modbusCommandMaxId = ModbusSettings.ModbusConfiguration.ModbusFirmwareType == ModbusFirmwareTypes.Class1 ? 1023 : 63;
            var numCommands = ModbusSettings.ModbusCommands.Count;
            // An empty list gets max default commands, with FunctionId 0 to max-1, Timeout 200 and
            // every other listed field 0 or None. A list of 1 to max commands is kept as it is.
            if (numCommands < 1)
                {
                for (var id = 0; id < modbusCommandMaxId; id++)
                    {
                    ModbusSettings.ModbusCommands.Add(new ModbusCommand
                        {
                        FunctionId = id,
                        SlaveId = 0,
                        Command = Commands.None,
                        Length = 0,
                        Timeout = 200,
                        OperationMode = OperationModes.None,
                        OperationModeParameter = 0,
                        LcmAddress = 0,
                        ModbusAddress = 0
                        });
                    }
                }

            // Worked example, Class2 with 1023 stored commands: 63 defaults are inserted at the
            // front, giving 1086. Then 1086 - 63 = 1023 entries are removed from index 63, so only
            // the 63 fresh defaults remain and the stored commands are dropped.
            if (numCommands > modbusCommandMaxId)
                {
                int id;
                for (id = 0; id < modbusCommandMaxId; id++)
                    {
                    ModbusSettings.ModbusCommands.Insert(id, new ModbusCommand
                        {
                        FunctionId = id,
                        SlaveId = 0,
                        Command = Commands.None,
                        Length = 0,
                        Timeout = 200,
                        OperationMode = OperationModes.None,
                        OperationModeParameter = 0,
                        LcmAddress = 0,
                        ModbusAddress = 0
                        });
                    }

                // After the inserts, this count equals the original numCommands.
                var numCommandsToRemove = ModbusSettings.ModbusCommands.Count - modbusCommandMaxId;
                ModbusSettings.ModbusCommands.RemoveRange(id, numCommandsToRemove);
                }

            Console.WriteLine(@"COMMANDS: " + ModbusSettings.ModbusCommands.Count);

            // These lists must be filled before LoadGeneralParameters, because it selects entries
            // with FindStringExact, which returns -1 on an empty list.
            cBoxModbusEnabled.Items.AddRange(GetEnumNames(typeof(EnableStates)));
            cBoxSerialMode.Items.AddRange(GetEnumNames(typeof(SerialModes)));

            // Setting these controls raises their general handlers, which are not guarded by
            // _suppressEditHandlers, so they write the same values back into ModbusConfiguration.
            LoadGeneralParameters();

            cBoxFuncEnabled.Items.AddRange(GetEnumNames(typeof(EnableStates)));
            cBoxFunc.Items.AddRange(GetEnumNames(typeof(Commands)));
            cBoxOpMode.Items.AddRange(GetEnumNames(typeof(OperationModes)));

            // numFunctionId already holds 0, so no ValueChanged has fired. This call selects
            // command 0, sets the address labels, enabled states and spinner range, and loads the
            // function controls.
            numFunctionId_ValueChanged(this, EventArgs.Empty);

            ShowDialogControls(DialogControls.Ok, DialogControls.Cancel);
            // The map is rebuilt only when OK is clicked, from the configuration and command list
            // as they stand at that moment.
            btnOk.Click += (sender, args) => ModbusSettings.RamInitializationParameters = Compiler.GenerateRamInitializationMap(
                ModbusSettings.ModbusConfiguration, ModbusSettings.ModbusCommands);

            // Standard WinForms binding keeps the check box and ModbusSettings.UseModbus in step,
            // so no handler is needed for it.
            checkUseModbus.DataBindings.Add("Checked", ModbusSettings, "UseModbus");
            }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// The working settings the dialog edits; callers read the result from here after the
        /// dialog closes.
        /// </summary>
        public ModbusSettings ModbusSettings { get; set; }

        public ushort FirstCommandAddress { get; set; }
        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Maps each enum member to its localized display name, in Enum.GetNames order, which
        /// follows the members' values. The handlers turn a display name back into an enum with
        /// GetDisplayNameInEnum, so each display name must be unique.
        /// </summary>
        private string[] GetEnumNames(Type enumType)
            {
            var names = new List<string>();

            foreach (var name in Enum.GetNames(enumType))
                {
                var value = Enum.Parse(enumType, name);
                names.Add(Localization.GetDisplayName(enumType, value));
                }

            return names.ToArray();
            }

        /// <summary>
        /// Each combo box is selected by display name, and a name not in the list gives index -1,
        /// which clears the selection. Each spinner setter throws ArgumentOutOfRangeException for
        /// values past its Maximum, such as a SlaveId or Length above 255 or a Timeout above 9999.
        /// </summary>
        private void ReadModbusCommand(ModbusCommand modbusCommand)
            {
            var enabled = Localization.GetDisplayName(typeof(EnableStates), modbusCommand.Enabled);
            cBoxFuncEnabled.SelectedIndex = cBoxFuncEnabled.FindStringExact(enabled);

            numSlaveID.Value = modbusCommand.SlaveId;

            var command = Localization.GetDisplayName(typeof(Commands), modbusCommand.Command);
            cBoxFunc.SelectedIndex = cBoxFunc.FindStringExact(command);

            numLength.Value = modbusCommand.Length;

            numTimeout.Value = modbusCommand.Timeout;

            var opMode = Localization.GetDisplayName(typeof(OperationModes), modbusCommand.OperationMode);
            cBoxOpMode.SelectedIndex = cBoxOpMode.FindStringExact(opMode);

            numOpModeParam.Value = modbusCommand.OperationModeParameter;

            numDgusAddress.Value = modbusCommand.LcmAddress;

            numModbusAddress.Value = modbusCommand.ModbusAddress;
            }

        /// <summary>
        /// Called by the constructor and btnLoad_Click to show ModbusConfiguration. numDgusStart
        /// and numDgusEnd accept at most 0x6F00, so larger stored values throw.
        /// </summary>
        private void LoadGeneralParameters()
            {
            var enabled = Localization.GetDisplayName(typeof(EnableStates), ModbusSettings.ModbusConfiguration.Enabled);
            var serialMode = Localization.GetDisplayName(typeof(SerialModes), ModbusSettings.ModbusConfiguration.SerialMode);

            cBoxModbusEnabled.SelectedIndex = cBoxModbusEnabled.FindStringExact(enabled);
            numBaudrate.Value = ModbusSettings.ModbusConfiguration.Baudrate;
            cBoxSerialMode.SelectedIndex = cBoxSerialMode.FindStringExact(serialMode);
            numDgusStart.Value = ModbusSettings.ModbusConfiguration.DgusSpaceStart;
            numDgusEnd.Value = ModbusSettings.ModbusConfiguration.DgusSpaceEnd;
            }

        /// <summary>
        /// The general handlers run on every change, including programmatic ones. Each turns the
        /// chosen display name into the enum member's name and parses it.
        /// </summary>
        private void cBoxModbusEnabled_SelectedIndexChanged(object sender, EventArgs e)
            {
            var enabled = Localization.GetDisplayNameInEnum(typeof(EnableStates), cBoxModbusEnabled.SelectedItem.ToString());
            ModbusSettings.ModbusConfiguration.Enabled = (EnableStates)Enum.Parse(typeof(EnableStates), enabled);
            }

        private void numBaudrate_ValueChanged(object sender, EventArgs e)
            {
            // The spinner has no decimal places, so the conversion takes its whole value; it steps
            // by 100 up to 999900.
            ModbusSettings.ModbusConfiguration.Baudrate = Convert.ToInt32(numBaudrate.Value);
            }

        private void cBoxSerialMode_SelectedIndexChanged(object sender, EventArgs e)
            {
            var mode = Localization.GetDisplayNameInEnum(typeof(SerialModes), cBoxSerialMode.SelectedItem.ToString());
            ModbusSettings.ModbusConfiguration.SerialMode = (SerialModes)Enum.Parse(typeof(SerialModes), mode);
            }

        /// <summary>
        /// The hex spinner steps by 0x100, so each step moves the high byte of the range start by
        /// one.
        /// </summary>
        private void numDgusStart_ValueChanged(object sender, EventArgs e)
            {
            ModbusSettings.ModbusConfiguration.DgusSpaceStart = Convert.ToInt32(numDgusStart.Value);
            }

        private void numDgusEnd_ValueChanged(object sender, EventArgs e)
            {
            ModbusSettings.ModbusConfiguration.DgusSpaceEnd = Convert.ToInt32(numDgusEnd.Value);
            }

        private void btnPreview_Click(object sender, EventArgs e)
            {
            OpenModbusCommandTable();
            }

        /// <summary>
        /// Show, not ShowDialog, so this window stays usable while the table is open.
        /// </summary>
        private void OpenModbusCommandTable()
            {
            var modbusCommandTable = new ModbusCommandTable(ModbusSettings.ModbusCommands);
            modbusCommandTable.Show();
            }

        private void btnGenerate_Click(object sender, EventArgs e)
            {
            var sfd = new SaveFileDialog
                {
                Filter = "Binary file|*.bin",
                AddExtension = true,
                FileName = "22_Config.bin"
                };

            sfd.ShowDialog();
            }

        /// <summary>
        /// Writes a text file with one line for the general settings, then one line per command.
        /// Every field is prefixed with '|', in GetFields order, and btnLoad_Click expects exactly
        /// that order.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
            {
            var sfd = new SaveFileDialog
                {
                Filter = "ModbusConfigurationuration file|*.MBC",
                AddExtension = true,
                };

            if (sfd.ShowDialog() != DialogResult.OK)
                return;

            // The first write adds no line break, so the general fields end up on line one. Each
            // command then starts its own line.
            var sw = new StreamWriter(File.Create(sfd.FileName));

            foreach (var field in ModbusSettings.ModbusConfiguration.GetFields())
                {
                sw.Write("|" + field);
                }

            foreach (var cmd in ModbusSettings.ModbusCommands)
                {
                sw.WriteLine();

                foreach (var field in cmd.GetFields())
                    {
                    sw.Write("|" + field);
                    }
                }

            sw.Close();
            }

        private void btnLoad_Click(object sender, EventArgs e)
            {
            var ofd = new OpenFileDialog
                {
                Filter = "ModbusConfigurationuration file|*.MBC",
                AddExtension = true,
                };

            if (ofd.ShowDialog() != DialogResult.OK)
                return;

            var sr = new StreamReader(File.OpenRead(ofd.FileName));
            // Because each line starts with '|', Split yields an empty first element: "|a|b" gives
            // "", "a", "b". That is why fields are read from index 1.
            var generalSettings = sr.ReadLine().Split('|');
            ModbusSettings.ModbusConfiguration.Enabled = (EnableStates)(Enum.Parse(typeof(EnableStates), generalSettings[1]));
            ModbusSettings.ModbusConfiguration.Baudrate = Convert.ToInt32(generalSettings[2]);
            ModbusSettings.ModbusConfiguration.SerialMode = (SerialModes)(Enum.Parse(typeof(SerialModes), (generalSettings[3])));
            ModbusSettings.ModbusConfiguration.DgusSpaceStart = Convert.ToInt32(generalSettings[4]);
            ModbusSettings.ModbusConfiguration.DgusSpaceEnd = Convert.ToInt32(generalSettings[5]);

            LoadGeneralParameters();

            // The list is rebuilt from the file alone. numFunctionId indexes it by position, not
            // by the FunctionId read from each line.
            ModbusSettings.ModbusCommands.Clear();

            // Always reads 1023 command lines, the Class1 count, whatever the firmware type; the
            // type itself is not in the file. On a shorter file reading stops at its end.
            for (var i = 0; i <= 1022; i++)
                {
                var line = sr.ReadLine();
                if (line == null)
                    break;
                var cmdSettings = line.Split('|');
                ModbusSettings.ModbusCommands.Add(new ModbusCommand
                    {
                    FunctionId = Convert.ToInt32(cmdSettings[1]),
                    Enabled = (EnableStates)(Enum.Parse(typeof(EnableStates), cmdSettings[2])),
                    SlaveId = Convert.ToInt32(cmdSettings[3]),
                    Command = (Commands)(Enum.Parse(typeof(Commands), cmdSettings[4])),
                    Length = Convert.ToInt32(cmdSettings[5]),
                    Timeout = Convert.ToInt32(cmdSettings[6]),
                    OperationMode = (OperationModes)(Enum.Parse(typeof(OperationModes), cmdSettings[7])),
                    OperationModeParameter = Convert.ToInt32(cmdSettings[8]),
                    LcmAddress = Convert.ToInt32(cmdSettings[9]),
                    ModbusAddress = Convert.ToInt32(cmdSettings[10])
                    });
                }

            sr.Close();

            // If the value was already 0 no ValueChanged fires, so the command is selected and
            // shown explicitly. This call runs without _suppressEditHandlers, so the handlers write the
            // same values back.
            numFunctionId.Value = 0;
            _currentModbusCommand = ModbusSettings.ModbusCommands[0];
            ReadModbusCommand(_currentModbusCommand);
            }

        private void numFunctionId_ValueChanged(object sender, EventArgs e)
            {
            // The spinner value is used directly as a list index, so the list must hold at least
            // Maximum + 1 commands.
            _currentModbusCommand = ModbusSettings.ModbusCommands[Convert.ToInt32(numFunctionId.Value)];
            UpdateUiControls(ModbusSettings.ModbusConfiguration.ModbusFirmwareType);

            // Loading the controls raises their edit handlers; the flag makes them skip writing,
            // so the newly picked command is only read here.
            _suppressEditHandlers = true;
            ReadModbusCommand(_currentModbusCommand);
            _suppressEditHandlers = false;
            }

        /// <summary>
        /// Class1 and Class2 share the address layout that Compiler writes; any other firmware type
        /// throws, and this runs on every change of function.
        /// </summary>
        private void SetAddressLabels(ModbusFirmwareTypes modbusFirmwareTypes)
            {
            ushort startingVPAddress;
            ushort startOfMemory;
            if (modbusFirmwareTypes == ModbusFirmwareTypes.Class1 || modbusFirmwareTypes == ModbusFirmwareTypes.Class2)
                {
                // Both addresses come from the statically imported Compiler, the same values it
                // uses to lay out the map.
                startingVPAddress = GeneralSettingsAddress;
                startOfMemory = CommandsAddress;
                }
            else
                throw new ArgumentOutOfRangeException("modbusFirmwareTypes");

            // General fields sit at offsets 0, 2, 3 and 5 from GeneralSettingsAddress. Range start
            // and end share the word at offset 5, as its high and low bytes.
            label5000.Text = "0x" + startingVPAddress.ToString("X4");
            startingVPAddress += 2;
            label5002.Text = "0x" + startingVPAddress.ToString("X4");
            startingVPAddress += 1;
            label5003.Text = "0x" + startingVPAddress.ToString("X4");
            startingVPAddress += 2;
            label5005H.Text = "0x" + startingVPAddress.ToString("X4") + "H";
            label5005L.Text = "0x" + startingVPAddress.ToString("X4") + "L";


            // Command n starts at CommandsAddress + n * WordsPerCommand. Enable and slave ID are
            // the high and low bytes of that first word, and function and length those of the next
            // word. Each label sits in the same table row as the control it describes.
            label5008H.Text = "0x" + (startOfMemory + (Convert.ToInt32(numFunctionId.Value) * WordsPerCommand)).ToString("X4") + "H";
            label5008L.Text = "0x" + (startOfMemory + (Convert.ToInt32(numFunctionId.Value) * WordsPerCommand)).ToString("X4") + "L";
            startOfMemory++;
            label5009H.Text = "0x" + (startOfMemory + (Convert.ToInt32(numFunctionId.Value) * WordsPerCommand)).ToString("X4") + "H";
            label5009L.Text = "0x" + (startOfMemory + (Convert.ToInt32(numFunctionId.Value) * WordsPerCommand)).ToString("X4") + "L";
            startOfMemory++;
            // The postfix ++ uses the current offset and then advances it. For command n with base
            // B = CommandsAddress + n * WordsPerCommand, labels 500A to 500F show B+2 through B+7,
            // one word each for timeout, sending mode, its parameter, the DGUS address, the slave
            // address and status.
            label500A.Text = "0x" + (startOfMemory++ + (Convert.ToInt32(numFunctionId.Value) * WordsPerCommand)).ToString("X4");
            label500B.Text = "0x" + (startOfMemory++ + (Convert.ToInt32(numFunctionId.Value) * WordsPerCommand)).ToString("X4");
            label500C.Text = "0x" + (startOfMemory++ + (Convert.ToInt32(numFunctionId.Value) * WordsPerCommand)).ToString("X4");
            label500D.Text = "0x" + (startOfMemory++ + (Convert.ToInt32(numFunctionId.Value) * WordsPerCommand)).ToString("X4");
            label500E.Text = "0x" + (startOfMemory++ + (Convert.ToInt32(numFunctionId.Value) * WordsPerCommand)).ToString("X4");
            label500F.Text = "0x" + (startOfMemory + (Convert.ToInt32(numFunctionId.Value) * WordsPerCommand)).ToString("X4");
            }

        private void EnableDisableControls(ModbusFirmwareTypes modbusFirmwareTypes)
            {
            // Only Class1 lets the user edit baud rate, serial mode and the DGUS range; other
            // types still show the loaded values.
            var enableControls = modbusFirmwareTypes == ModbusFirmwareTypes.Class1;
            numBaudrate.Enabled = enableControls;
            cBoxSerialMode.Enabled = enableControls;
            numDgusStart.Enabled = enableControls;
            numDgusEnd.Enabled = enableControls;
            }

        private void SetRanges(ModbusFirmwareTypes modbusFirmwareTypes)
            {
            // These are the last indices of the 1023- and 63-command lists built in the
            // constructor.
            numFunctionId.Maximum = modbusFirmwareTypes == ModbusFirmwareTypes.Class1 ? 1022 : 62;
            }

        private void UpdateUiControls(ModbusFirmwareTypes modbusFirmwareTypes)
            {
            // The labels use the current spinner value, so they are set before the range changes.
            SetAddressLabels(modbusFirmwareTypes);
            EnableDisableControls(modbusFirmwareTypes);
            SetRanges(modbusFirmwareTypes);
            }

        private void cBoxFuncEnabled_SelectedIndexChanged(object sender, EventArgs e)
            {
            // Every function edit handler follows this pattern: skip while a command is being
            // loaded, otherwise copy the control's value into _currentModbusCommand.
            if (_suppressEditHandlers)
                return;

            var enabled = Localization.GetDisplayNameInEnum(typeof(EnableStates), cBoxFuncEnabled.SelectedItem.ToString());
            _currentModbusCommand.Enabled = (EnableStates)Enum.Parse(typeof(EnableStates), enabled);
            }

        private void numSlaveID_ValueChanged(object sender, EventArgs e)
            {
            if (_suppressEditHandlers)
                return;

            _currentModbusCommand.SlaveId = Convert.ToInt32(numSlaveID.Value);
            }

        private void cBoxFunc_SelectedIndexChanged(object sender, EventArgs e)
            {
            if (_suppressEditHandlers)
                return;

            var command = Localization.GetDisplayNameInEnum(typeof(Commands), cBoxFunc.SelectedItem.ToString());
            _currentModbusCommand.Command = (Commands)Enum.Parse(typeof(Commands), command);
            }

        private void numLength_ValueChanged(object sender, EventArgs e)
            {
            if (_suppressEditHandlers)
                return;

            _currentModbusCommand.Length = Convert.ToInt32(numLength.Value);
            }

        private void numTimeout_ValueChanged(object sender, EventArgs e)
            {
            if (_suppressEditHandlers)
                return;

            _currentModbusCommand.Timeout = Convert.ToInt32(numTimeout.Value);
            }

        private void cBoxOpMode_SelectedIndexChanged(object sender, EventArgs e)
            {
            if (_suppressEditHandlers)
                return;

            var opMode = Localization.GetDisplayNameInEnum(typeof(OperationModes), cBoxOpMode.SelectedItem.ToString());
            _currentModbusCommand.OperationMode = (OperationModes)Enum.Parse(typeof(OperationModes), opMode);
            // The parameter box is enabled only when the chosen operation mode's underlying value
            // is not 0. Because this handler is skipped while a command loads, switching functions
            // leaves the box's enabled state as it was.
            numOpModeParam.Enabled = (int)_currentModbusCommand.OperationMode != 0;
            }

        private void numOpModeParam_ValueChanged(object sender, EventArgs e)
            {
            if (_suppressEditHandlers)
                return;

            _currentModbusCommand.OperationModeParameter = Convert.ToInt32(numOpModeParam.Value);
            }

        private void numDgusAddress_ValueChanged(object sender, EventArgs e)
            {
            if (_suppressEditHandlers)
                return;

            _currentModbusCommand.LcmAddress = Convert.ToInt32(numDgusAddress.Value);
            }

        private void numModbusAddress_ValueChanged(object sender, EventArgs e)
            {
            if (_suppressEditHandlers)
                return;

            _currentModbusCommand.ModbusAddress = Convert.ToInt32(numModbusAddress.Value);
            }
        #endregion Private Methods
        }
    }
