/*
 * Holds the settings of a display module project and turns them into a text file of hex register
 * lines, with the outcome returned as a compilation report. SystemConfiguration carries the
 * settings, with defaults picked from the display family, and round-trips each public property by
 * name through ISerializable. Its Compile passes the object to SystemConfigurationCompiler. The
 * compiler converts baud rate, divider, frame header, backlight, rotation and flag bits into hex
 * strings and writes them to the project's output folder. It adds an error if the write fails and
 * a warning if the stored baud error percentage exceeds 2%, then calls GetResult last so Result
 * reflects both lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Dorrador.Lib.AdCompiler.Compiler;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses
{
    /// <summary>
    /// Base for errors raised while writing the configuration file; each subclass sets ErrorCode
    /// from ErrorCodes and a fixed Message.
    /// </summary>
    public class CompilationErrorSystemConfiguration : CompilationError
    {
        /// <summary>
        /// The error codes for errors that may occur in the process of writing the System Configuration file
        /// </summary>
        public enum ErrorCodes
        {
            /// <summary>
            /// The error code for a System Configuration file that could not be written to disk
            /// </summary>
            FileNotWritten = 10101
        }
    }

    public class CompilationReportSystemConfiguration : CompilationReport
    {
        /// <summary>
        /// The list of errors in the compilation process
        /// </summary>
        public List<CompilationErrorSystemConfiguration> Errors { get; set; }

        /// <summary>
        /// The list of warnings in the compilation process
        /// </summary>
        public List<CompilationWarningSystemConfiguration> Warnings { get; set; }

        /// <summary>
        /// Determines whether the compilation succeeded, was successful but generated warnings, or failed
        /// </summary>
        public void GetResult()
        {
            // Errors outrank warnings: one error with three warnings still gives Error, and
            // Success needs both lists empty. Adding to the lists does not update Result, so this
            // must run after all Add calls.
            Result = Errors.Count > 0 ? CompilationResult.Error : Warnings.Count > 0 ? CompilationResult.Warning : CompilationResult.Success;
        }

        /// <summary>
        /// Both lists start empty, so Compile can Add to them and GetResult can read Count without
        /// a null check.
        /// </summary>
        public CompilationReportSystemConfiguration()
        {
            Warnings = new List<CompilationWarningSystemConfiguration>();
            Errors = new List<CompilationErrorSystemConfiguration>();
        }
    }

    public class CompilationWarningSystemConfiguration : CompilationWarning
    {
        /// <summary>
        /// The warning codes for warnings that may occur in the process of generating a project 
        /// </summary>
        public enum WarningCodes
        {
            /// <summary>
            /// The warning code for out of range custom baudrate error percentage
            /// </summary>
            BaudrateErrorPercentageTooHigh = 10001,

        }
    }

    /// <summary>
    /// Added by Compile when WriteFile returns false; it carries code 10101 and a fixed message.
    /// </summary>
    public class CompilatioErrorSystemConfigurationFileNotWritten : CompilationErrorSystemConfiguration
    {
        public CompilatioErrorSystemConfigurationFileNotWritten()
        {
            ErrorCode = (int)ErrorCodes.FileNotWritten;
            Message = "System Configuration file not written";
        }
    }


    public class CompilationWarningSystemConfigurationBaudrateErrorPercentage : CompilationWarningSystemConfiguration
    {
        public CompilationWarningSystemConfigurationBaudrateErrorPercentage(double errorPercentage)
        {
            WarningCode = (int)WarningCodes.BaudrateErrorPercentageTooHigh;
            // P2 with the invariant culture prints the fraction as a percentage with two decimals,
            // so 0.025 reads as 2.50 percent; the 2% threshold itself is tested in Compile, not
            // here.
            Message = "Custom Baudrate error percentage (" + errorPercentage.ToString("P2", CultureInfo.InvariantCulture) + ") is above 2.0%. Serial communication may not work properly";
        }
    }

    /// <summary>
    /// Pairs a display family and class with a screen size and builds the label strings shown for
    /// it; a new SystemConfiguration copies the family into FirmwareSeries and the class into
    /// FirmwareClass.
    /// </summary>
    public class DisplayInformation
    {
        public DisplayInformation(string displayFamily, string displayClass, Size screenResolution)
        {
            DisplayFamily = displayFamily;
            DisplayClass = displayClass;
            ScreenResolution = screenResolution;
        }

        public string DisplayFamily { get; }
        public string DisplayClass { get; }
        public Size ScreenResolution { get; private set; }

        public string ComboBoxDescriptionFamilyAndClass
        {
            get { return "Family: " + DisplayFamily + ", Class: " + DisplayClass; }
        }

        public string ComboBoxDescriptionFamilyClassAndScreen
        {
            get
            {
                // Example: family V, class C and an 800 by 480 size give "Family: V, Class: C,
                // Screen: 800x480px".
                return $"Family: {DisplayFamily}, Class: {DisplayClass}, Screen: {ScreenResolution.Width}x{ScreenResolution.Height}px";
            }
        }
    }

    /// <summary>
    /// Project settings for the display module; Compile turns them into the register file, and
    /// serialization stores them as name/value pairs, one per public property.
    /// </summary>
    [Serializable]
    public class SystemConfiguration : ISerializable
    {

        /// <summary>
        /// Divided by the baud rate in SystemConfigurationCompiler.Compile to give the custom
        /// divider: 6250000 / 115200 = 54 after integer division.
        /// </summary>
        public const int CoreClock = 6250000;
        public const int MinBacklightBrightness = 0;
        /// <summary>
        /// Bounds for backlight brightness; the constructor uses them as the ON and OFF defaults,
        /// which Compile writes as "3F" and "00". Values set later are not clamped here.
        /// </summary>
        public const int MaxBacklightBrightness = 63;

        /// <summary>
        /// The initializer runs in both constructors, so a stream without this name still leaves
        /// 24; for family J, class L, Compile writes this value plus 24.
        /// </summary>
        public int IdLengthUsedByCustomIconAndFontLibraries { get; set; } = 24;
        public string FirmwareSeries { get; set; }
        public string FirmwareClass { get; set; }
        public string FrameHeader { get; set; }
        public bool UseCustomBaudrate { get; set; }
        public int PresetBaudrate { get; set; }
        public int DesiredBaudrate { get; set; }
        /// <summary>
        /// Feeds the divider in every Compile and the R1 comment in custom mode; Compile treats 0
        /// as 1 so the division cannot throw.
        /// </summary>
        public int ActualBaudrate { get; set; }
        public bool CrcEnabled { get; set; }
        public bool ControlAutoSendGlobalEnable { get; set; }
        public Rotations Rotation { get; set; }
        public bool BacklightAutomaticControlEnabled { get; set; }
        public int BacklightOnBrightness { get; set; }
        public int BacklightOffBrightness { get; set; }
        public int BacklightSleepTime { get; set; }
        public OperationCyclePeriods OperationCyclePeriod { get; set; }
        public bool BuzzerEnabled { get; set; }
        public bool CalibrationEnabled { get; set; }
        public bool CalibrationFivePoints { get; set; }
        public bool RamInitializationEnabled { get; set; }
        public bool GestureRecognitionEnabled { get; set; }
        public bool OsEnabled { get; set; }
        /// <summary>
        /// A fraction, not a percent: Compile warns when it exceeds 0.02. Nothing in this file
        /// computes it.
        /// </summary>
        public double ErrorPercentage { get; set; }
        /// <summary>
        /// Written by Compile as four hex digits split across RD and RE, for family V only; 300
        /// gives "01" and "2C".
        /// </summary>
        public int InitialScreen { get; set; }
        public FileGenerator.PageDescriptors PageDescriptor { get; set; }

        public enum Rotations
        {
            /// <summary>
            /// The value of Rotation that corresponds to screen orientation Clockwise 0
            /// </summary>
            Clockwise0 = 0,

            /// <summary>
            /// The value of Rotation that corresponds to screen orientation Clockwise 90
            /// </summary>
            Clockwise90 = 1,

            /// <summary>
            /// The value of Rotation that corresponds to screen orientation Clockwise 180
            /// </summary>
            Clockwise180 = 2,

            /// <summary>
            /// The value of Rotation that corresponds to screen orientation Clockwise 270
            /// </summary>
            Clockwise270 = 3
        }

        /// <summary>
        /// Values equal the rate in bits per second; the register code comes from GetBaudrateIndex,
        /// whose order differs from this one (115200 maps to 7, 28800 to 8).
        /// </summary>
        public enum StandardBaudrates
        {
            /// <summary>
            /// 1200 bits per second
            /// </summary>
            BitsPerSecond1200 = 1200,

            /// <summary>
            /// 2400 bits per second
            /// </summary>
            BitsPerSecond2400 = 2400,

            /// <summary>
            /// 4800 bits per second
            /// </summary>
            BitsPerSecond4800 = 4800,

            /// <summary>
            /// 9600 bits per second
            /// </summary>
            BitsPerSecond9600 = 9600,

            /// <summary>
            /// 19200 bits per second
            /// </summary>
            BitsPerSecond19200 = 19200,

            /// <summary>
            /// 28800 bits per second
            /// </summary>
            BitsPerSecond28800 = 28800,

            /// <summary>
            /// 38400 bits per second
            /// </summary>
            BitsPerSecond38400 = 38400,

            /// <summary>
            /// 57600 bits per second
            /// </summary>
            BitsPerSecond57600 = 57600,

            /// <summary>
            /// 62500 bits per second
            /// </summary>
            BitsPerSecond62500 = 62500,

            /// <summary>
            /// 76800 bits per second
            /// </summary>
            BitsPerSecond76800 = 76800,

            /// <summary>
            /// 115200 bits per second
            /// </summary>
            BitsPerSecond115200 = 115200,

            /// <summary>
            /// 125000 bits per second
            /// </summary>
            BitsPerSecond125000 = 125000,

            /// <summary>
            /// 230400 bits per second
            /// </summary>
            BitsPerSecond230400 = 230400,

            /// <summary>
            /// 250000 bits per second
            /// </summary>
            BitsPerSecond250000 = 250000,

            /// <summary>
            /// 345600 bits per second
            /// </summary>
            BitsPerSecond345600 = 345600,

            /// <summary>
            /// 691200 bits per second
            /// </summary>
            BitsPerSecond691200 = 691200,

            /// <summary>
            /// 892900 bits per second
            /// </summary>
            BitsPerSecond892900 = 892900
        }

        /// <summary>
        /// Compile maps the four Ad values to two flag bits; MiniAd100 and MiniAd200 match no case
        /// there and leave both bits clear, the same bits as Ad200.
        /// </summary>
        public enum OperationCyclePeriods
        {
            /// <summary>
            /// The value of Operation Cycle Period that corresponds to the setting "80&#xB5;s"
            /// </summary>
            Ad80 = 0,

            /// <summary>
            /// The value of Operation Cycle Period that corresponds to the setting "120&#xB5;s"
            /// </summary>
            Ad120 = 1,

            /// <summary>
            /// The value of Operation Cycle Period that corresponds to the setting "160&#xB5;s"
            /// </summary>
            Ad160 = 2,

            /// <summary>
            /// The value of Operation Cycle Period that corresponds to the setting "200&#xB5;s"
            /// </summary>
            Ad200 = 3,

            /// <summary>
            /// The value of Operation Cycle Period that corresponds to the setting "100&#xB5;s"
            /// </summary>
            MiniAd100 = 4,

            /// <summary>
            /// The value of Operation Cycle Period that corresponds to the setting "200&#xB5;s"
            /// </summary>
            MiniAd200 = 5
        }

        public static int[] GetBaudrates()
        {
            return (typeof(StandardBaudrates)).GetIntValues();
        }

        /// <summary>
        /// Delegates to SystemConfigurationCompiler.Compile, which may also reset an empty
        /// FrameHeader on this object.
        /// </summary>
        public CompilationReportSystemConfiguration Compile(string folderProjectRoot)
        {
            return SystemConfigurationCompiler.Compile(this, folderProjectRoot);
        }

        /// <summary>
        /// Sets every default. When no display is given it takes the first entry of
        /// Program.DisplayInformationList, and it falls back to family V, class C when that list is
        /// null or empty.
        /// </summary>
        public SystemConfiguration(DisplayInformation displayInformation)
        {
            if (displayInformation == null && Program.DisplayInformationList != null)
            {
                displayInformation = Program.DisplayInformationList.FirstOrDefault();
            }

            if (displayInformation != null)
            {
                FirmwareSeries = displayInformation.DisplayFamily;
                FirmwareClass = displayInformation.DisplayClass;
            }
            else
            {
                FirmwareSeries = "V";
                FirmwareClass = "C";
            }

            FrameHeader = "5AA5";

            UseCustomBaudrate = false;
            // 115200 has index 7 in GetBaudrateIndex, so a new configuration writes R1 as 07.
            PresetBaudrate = 115200;
            DesiredBaudrate = 115200;

            CrcEnabled = false;

            ControlAutoSendGlobalEnable = true;
            Rotation = Rotations.Clockwise0;

            BacklightAutomaticControlEnabled = false;
            BacklightOnBrightness = MaxBacklightBrightness;
            BacklightOffBrightness = MinBacklightBrightness;
            BacklightSleepTime = 5;

            OperationCyclePeriod = OperationCyclePeriods.Ad80;
            BuzzerEnabled = true;

            InitialScreen = 0;

            CalibrationEnabled = false;
            CalibrationFivePoints = false;
            RamInitializationEnabled = true;

            GestureRecognitionEnabled = false;

            OsEnabled = false;

            // Only family D turns page descriptors off; V and every other family keep the value
            // set first.
            PageDescriptor = FileGenerator.PageDescriptors.WithPageDescriptors;

            if (FirmwareSeries == "V")
            {
                PageDescriptor = FileGenerator.PageDescriptors.WithPageDescriptors;
            }

            if (FirmwareSeries == "D")
            {
                PageDescriptor = FileGenerator.PageDescriptors.WithoutPageDescriptors;
            }
        }

        /// <summary>
        /// Deserialising constructor: restores each public property by its name and does not run
        /// the defaults of the other constructor.
        /// </summary>
        public SystemConfiguration(SerializationInfo info, StreamingContext ctxt)
        {
            foreach (var prop in GetType().GetProperties())
            {
                try
                {
                    // A name missing from the stream or a value of another type throws, and the
                    // empty catch skips that property, leaving the CLR default, or 24 for
                    // IdLengthUsedByCustomIconAndFontLibraries from its initializer.
                    prop.SetValue(this, info.GetValue(prop.Name, prop.PropertyType), null);
                }
                catch { }
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            foreach (var prop in GetType().GetProperties())
            {
                try
                {
                    // Each public property is stored under its own name, matching the lookup in
                    // the deserialising constructor; a getter that throws just leaves that name
                    // out.
                    info.AddValue(prop.Name, prop.GetValue(this, null));
                }
                catch { }
            }
        }
    }


    /// <summary>
    /// Builds the register values from a SystemConfiguration and writes them to a text file; most
    /// values are two-digit hex strings, some followed by a tab and a comment.
    /// </summary>
    public class SystemConfigurationCompiler
    {
        public static CompilationReportSystemConfiguration Compile(SystemConfiguration systemConfiguration, string folderProjectRoot)
        {
            var compilationReport = new CompilationReportSystemConfiguration() { StartTime = DateTime.Now };

            var presetBaudrate = systemConfiguration.PresetBaudrate;
            var errorPercentage = systemConfiguration.ErrorPercentage;

            // 0 becomes 1 so the division below cannot throw DivideByZeroException; 6250000 / 1
            // then gives 0x5F5E10, of which only the low 16 bits are written.
            var actualBaudrate = systemConfiguration.ActualBaudrate == 0 ? 1 : systemConfiguration.ActualBaudrate;

            // Named after register slots, but WriteFile receives them in a different order, so a
            // local's name does not always match the key it is written under; see the WriteFile
            // call.
            string r1, r2, r3, r4, r5, r6, r7, r8, r9, rA, rC, rD, rE, rF;


            if (!systemConfiguration.UseCustomBaudrate)
            {
                // Preset mode: 115200 maps to index 7, giving "07" followed by the comment
                // "Baudrate: 115200 bps".
                r1 = GetBaudrateIndex(presetBaudrate).ToString("X2") + "\t\t; Baudrate: " + presetBaudrate + " bps";
            }
            else
            {
                // Custom mode passes 0, which hits the default branch, so the code is 17 ("11");
                // the actual rate appears only in the comment.
                r1 = GetBaudrateIndex(0).ToString("X2") + "\t\t; Baudrate: " + actualBaudrate + " bps";
            }

            // Computed in both modes. Example: 6250000 / 115200 = 54 = 0x0036, so the high byte is
            // "00" and the low byte "36".
            var customDivider = SystemConfiguration.CoreClock / actualBaudrate;
            r2 = ((customDivider & 0xFF00) >> 8).ToString("X2") + "\t\t; Custom baudrate divider, high byte";
            r3 = (customDivider & 0x00FF).ToString("X2") + "\t\t; Custom baudrate divider, low byte";

            if (string.IsNullOrEmpty(systemConfiguration.FrameHeader))
            {
                // The default is written back into the configuration object itself, not only into
                // the output.
                systemConfiguration.FrameHeader = "5AA5";
            }
            // The header must hold at least four characters, or Substring throws
            // ArgumentOutOfRangeException before anything is written.
            r4 = systemConfiguration.FrameHeader.Substring(0, 2) + "\t\t; Frame header, high byte";
            r5 = systemConfiguration.FrameHeader.Substring(2, 2) + "\t\t; Frame header, low byte";

            // X2 gives two hex digits for 0 to 255: 63 becomes "3F", and a sleep time of 5 becomes
            // "05".
            r6 = systemConfiguration.BacklightOnBrightness.ToString("X2") + "\t\t; ON Brightness";
            r7 = systemConfiguration.BacklightOffBrightness.ToString("X2") + "\t\t; OFF Brightness";
            r8 = systemConfiguration.BacklightSleepTime.ToString("X2") + "\t\t; SLEEP Time, in seconds";

            bool rotationA, rotationB;
            // Two rotation bits: 90 sets A, 180 sets B, 270 sets both, and 0 or any other value
            // sets neither.
            switch (systemConfiguration.Rotation)
            {
                case SystemConfiguration.Rotations.Clockwise90:
                    rotationA = true;
                    rotationB = false;
                    break;
                case SystemConfiguration.Rotations.Clockwise180:
                    rotationA = false;
                    rotationB = true;
                    break;
                case SystemConfiguration.Rotations.Clockwise270:
                    rotationA = true;
                    rotationB = true;
                    break;
                default:
                    rotationA = false;
                    rotationB = false;
                    break;
            }

            var bac = systemConfiguration.BacklightAutomaticControlEnabled;
            var cre = systemConfiguration.CrcEnabled;
            var cae = systemConfiguration.ControlAutoSendGlobalEnable;
            var rie = systemConfiguration.RamInitializationEnabled;

            // Both start false, so a period that no case below matches ends with both bits clear.
            var osp80 = false;
            var osp160 = false;

            // Ad80 sets both bits, Ad120 only osp80, Ad160 only osp160, and Ad200 neither.
            switch (systemConfiguration.OperationCyclePeriod)
            {
                case SystemConfiguration.OperationCyclePeriods.Ad80:
                    osp80 = true;
                    osp160 = true;
                    break;
                case SystemConfiguration.OperationCyclePeriods.Ad120:
                    osp80 = true;
                    osp160 = false;
                    break;
                case SystemConfiguration.OperationCyclePeriods.Ad160:
                    osp80 = false;
                    osp160 = true;
                    break;
                case SystemConfiguration.OperationCyclePeriods.Ad200:
                    osp80 = false;
                    osp160 = false;
                    break;
            }

            // A counts 1 and B counts 2, so Clockwise270 gives "03", followed by the enum name as
            // the comment.
            r9 = ((rotationA ? 1 : 0) | (rotationB ? 2 : 0)).ToString("X2") + "\t\t; Rotation: " + systemConfiguration.Rotation;

            if (systemConfiguration.FirmwareSeries != "V")
            {
                // Other families write a bare "00" with no comment and keep rotation in the flag
                // byte below instead.
                r9 = 0.ToString("X2");
            }

            if (systemConfiguration.FirmwareSeries == "V")
            {
                // Family V carries rotation in r9 only, so the bits are cleared here before the
                // flag byte is packed; other families keep them.
                rotationB = false;
                rotationA = false;
            }

            var r9NumArray = new int[1];
            // After CopyTo, BitArray index 0 is the least significant bit, so osp160 is bit 0 and
            // rotationA is bit 7. V defaults (Ad80, RAM init, auto-send) set bits 0 to 3, giving
            // "0F".
            var r9BitArray = new BitArray(new[] { osp160, osp80, rie, cae, cre, bac, rotationB, rotationA });
            r9BitArray.CopyTo(r9NumArray, 0);
            rA = r9NumArray[0].ToString("X2");

            var os = systemConfiguration.OsEnabled;
            // Inverted: the bit is set when the buzzer is off.
            var bu = !systemConfiguration.BuzzerEnabled;

            var pages = systemConfiguration.PageDescriptor == FileGenerator.PageDescriptors.WithPageDescriptors;

            var gs = false;
            var scr = systemConfiguration.InitialScreen;
            var xy = systemConfiguration.CalibrationFivePoints;

            var rCNumArray = new int[1];
            // Bit 0 stays clear and bit 1 set; then come five-point calibration (bit 2), gesture
            // (3), page descriptors (4), buzzer off (5) and OS (6), with bit 7 clear. V defaults
            // set bits 1 and 4, giving "12".
            var rCBitArray = new BitArray(new[] { false, true, xy, gs, pages, bu, os, false });
            rCBitArray.CopyTo(rCNumArray, 0);
            rC = rCNumArray[0].ToString("X2");

            // InitialScreen 300 becomes "012C", so rD is "01" and rE is "2C".
            rD = scr.ToString("X4").Substring(0, 2);
            rE = scr.ToString("X4").Substring(2, 2);
            rF = null;

            // A null value makes WriteFile skip the line, so RD is written for V only, and RE for
            // V and, through the next block, J.
            if (systemConfiguration.FirmwareSeries != "V")
            {
                rD = null;
                rE = null;
            }

            if (systemConfiguration.FirmwareSeries == "J")
            {
                rE = "FF";
                if (systemConfiguration.FirmwareClass == "L")
                {
                    // The default id length 24 gives 24 + 24 = 48, written as "30".
                    rF = (systemConfiguration.IdLengthUsedByCustomIconAndFontLibraries + 24).ToString("X2");
                }
            }

            // When calibration is off, the empty string still reaches WriteFile, which writes it
            // as a blank last line.
            var calibration = systemConfiguration.CalibrationEnabled ? "TP_CORRECT\t\t; Calibrate on first power-up" : "";

            var destinationFolder = Path.Combine(folderProjectRoot, GlobalApplicationVariables.FolderOutput);
            var destinationFileName = GlobalApplicationVariables.FileConfigTxt + GlobalApplicationVariables.ExtensionConfigTxt;
            // Stamped before the file is written, so the reported span excludes the disk write.
            compilationReport.EndTime = DateTime.Now;

            // Arguments bind by position, not name: rA is written as R2, r4 as R3, r9 as R4, r2 as
            // R5, r3 as R9 and r5 as RA, while r1 and r6 to r8 keep their keys.
            if (!WriteFile(destinationFolder, destinationFileName, r1, rA, r4, r9, r2, r6, r7, r8, r3, r5, rC, rD, rE, rF, calibration))
            {
                compilationReport.Errors.Add(new CompilatioErrorSystemConfigurationFileNotWritten());
            }

            // The test is strictly greater, so exactly 0.02 gives no warning; it is made whether
            // or not UseCustomBaudrate is set.
            if (errorPercentage > 0.02)
            {
                compilationReport.Warnings.Add(new CompilationWarningSystemConfigurationBaudrateErrorPercentage(errorPercentage));
            }

            compilationReport.GetResult();

            return compilationReport;
        }

        /// <summary>
        /// Maps a rate to the device baud code: codes 0 to 7 run from 1200 to 115200 in rising
        /// order, later rates take 8 to 16, and any unlisted rate, including the 0 used for custom
        /// mode, gives 17.
        /// </summary>
        private static int GetBaudrateIndex(int baudrate)
        {
            switch (baudrate)
            {
                case 1200:
                    return 0;
                case 2400:
                    return 1;
                case 4800:
                    return 2;
                case 9600:
                    return 3;
                case 19200:
                    return 4;
                case 38400:
                    return 5;
                case 57600:
                    return 6;
                case 115200:
                    return 7;
                case 28800:
                    return 8;
                case 76800:
                    return 9;
                case 62500:
                    return 10;
                case 125000:
                    return 11;
                case 250000:
                    return 12;
                case 230400:
                    return 13;
                case 345600:
                    return 14;
                case 691200:
                    return 15;
                case 892900:
                    return 16;
                default:
                    return 17;
            }
        }

        /// <summary>
        /// Returns true once the whole file is written and closed, and false on any exception; a
        /// file created before a failure midway stays on disk.
        /// </summary>
        private static bool WriteFile(string destinationFolderPath, string destinationFileName, string r1, string r2, string r3, string r4, string r5, string r6, string r7, string r8, string r9, string rA, string rC, string rD, string rE, string rF, string calibration)
        {
            var destinationFilePath = Path.Combine(destinationFolderPath, destinationFileName);
            try
            {
                // File.Create makes or truncates the file; a missing output folder or a locked
                // file throws, which the catch turns into false and Compile turns into a
                // FileNotWritten error.
                using (var outf = new StreamWriter(File.Create(destinationFilePath)))
                {
                    outf.WriteLine("; # UnicView AD System Configuration File");
                    outf.WriteLine("; # WARNING : Do not modify this file manually! This may render the LCM unusable.");
                    // Keys go out in this fixed order: R1, R5, R9, R3, RA, R6, R7, R8, R2, R4,
                    // then the optional RC to RF.
                    outf.WriteLine("R1=" + r1);
                    outf.WriteLine("R5=" + r5);
                    outf.WriteLine("R9=" + r9);
                    outf.WriteLine("R3=" + r3);
                    outf.WriteLine("RA=" + rA);
                    outf.WriteLine("R6=" + r6);
                    outf.WriteLine("R7=" + r7);
                    outf.WriteLine("R8=" + r8);
                    outf.WriteLine("R2=" + r2);
                    outf.WriteLine("R4=" + r4);

                    // For the optional registers, a null, empty or whitespace value writes no
                    // line.
                    if (!string.IsNullOrWhiteSpace(rC))
                    {
                        outf.WriteLine("RC=" + rC);
                    }

                    if (!string.IsNullOrWhiteSpace(rD))
                    {
                        outf.WriteLine("RD=" + rD);
                    }

                    if (!string.IsNullOrWhiteSpace(rE))
                    {
                        outf.WriteLine("RE=" + rE);
                    }

                    if (!string.IsNullOrWhiteSpace(rF))
                    {
                        outf.WriteLine("RF=" + rF);
                    }

                    outf.WriteLine(calibration);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
