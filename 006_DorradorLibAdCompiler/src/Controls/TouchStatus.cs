/*
 * Holds the settings of a touch-status control and turns them into a binary record for the target
 * firmware. The settings come in three parallel groups, for press, hold and release, and each
 * group has a mode, a source VP address, a target VP address and a length. Every setter
 * range-checks its value before storing it, so the byte casts in the binary builders receive
 * values that have passed those checks. GetBinary picks a layout by firmware series letter. Both
 * layouts emit the base control's bytes followed by two 16-byte blocks. Clone builds a fresh
 * instance through the constructor and then copies this instance's properties onto it.
 */
#region

using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;

#endregion

namespace Dorrador.Lib.AdCompiler.Controls
{
    /// <summary>
    /// Each AdVersion attribute pairs a firmware series letter and a Modbus type with a version
    /// string. Series D is listed for all three Modbus types, while V, J and X are listed only with
    /// None. X has no case of its own in GetBinary and falls through to the D layout.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof (ControlPropertyNames), "Control_TouchStatus")]
    [LocalizedDescription(typeof (ControlPropertyDescriptions), "Control_TouchStatus")]
    [AdVersion("D", Constants.ModbusTypes.None, "6.7")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.7")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.7")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class TouchStatus : DesignerControl
    {
        #region OpModes enum

        /// <summary>
        /// Members take the values 0 to 3 in declaration order. Each mode property is written as a
        /// single byte: press mode at byte 1 and hold mode at byte 9 of the first block, release
        /// mode at byte 1 of the second.
        /// </summary>
        [LocalizedDescription(typeof (ControlPropertyDescriptions), "OpModes")]
        public enum OpModes
        {
            /// <summary>
            /// Disabled is value 0, which is what the three mode fields hold before anything
            /// assigns them.
            /// </summary>
            [LocalizedDescription(typeof (ControlPropertyNames), "OpModes_Disabled")]
            Disabled,

            [LocalizedDescription(typeof (ControlPropertyNames), "OpModes_VpSourceToVpTarget")]
            VpSourceToVpTarget,

            [LocalizedDescription(typeof (ControlPropertyNames), "OpModes_VpSourceToSerial")]
            VpSourceToSerial,

            [LocalizedDescription(typeof (ControlPropertyNames), "OpModes_VpSourceToRegister")]
            VpSourceToRegister
        }

        #endregion

        #region System properties

        /// <summary>
        /// Browsable(false) hides this property from the property grid, and the binary builders in
        /// this class never read it.
        /// </summary>
        [LocalizedDisplayName(typeof (ControlPropertyNames), "AutoSendData")]
        [LocalizedDescription(typeof (ControlPropertyDescriptions), "AutoSendData")]
        [LocalizedCategory(typeof (ControlPropertyCategories), "AutoSendData")]
        [PropertyOrder(180)]
        [Browsable(false)]
        public virtual bool AutoSendData { get; set; }

        #endregion

        #region Enumeration properties

        /// <summary>
        /// Backing field for the press mode, cast to a byte at offset 1 of the first block.
        /// </summary>
        private OpModes _opModePress;

        [LocalizedDisplayName(typeof (ControlPropertyNames), "OpModePress")]
        [LocalizedDescription(typeof (ControlPropertyDescriptions), "OpModePress")]
        [TypeConverter(typeof (EnumerationConverter))]
        [PropertyOrder(300)]
        public OpModes OpModePress
        {
            get
            {
                return (_opModePress);
            }
            set
            {
                ((int)value).Check8BitRange();
                // The 8-bit check alone would let through a value such as (OpModes)4, which fits
                // in a byte but is not a declared member. This second check tests for membership
                // in OpModes.
                value.CheckContainedByEnum(typeof (OpModes));
                _opModePress = value;
            }
        }

        private OpModes _opModeHold;

        [LocalizedDisplayName(typeof (ControlPropertyNames), "OpModeHold")]
        [LocalizedDescription(typeof (ControlPropertyDescriptions), "OpModeHold")]
        [TypeConverter(typeof (EnumerationConverter))]
        [PropertyOrder(340)]
        public OpModes OpModeHold
        {
            get
            {
                return (_opModeHold);
            }
            set
            {
                ((int)value).Check8BitRange();
                value.CheckContainedByEnum(typeof (OpModes));
                _opModeHold = value;
            }
        }

        private OpModes _opModeRelease;

        [LocalizedDisplayName(typeof (ControlPropertyNames), "OpModeRelease")]
        [LocalizedDescription(typeof (ControlPropertyDescriptions), "OpModeRelease")]
        [TypeConverter(typeof (EnumerationConverter))]
        [PropertyOrder(380)]
        public OpModes OpModeRelease
        {
            get
            {
                return (_opModeRelease);
            }
            set
            {
                ((int)value).Check8BitRange();
                value.CheckContainedByEnum(typeof (OpModes));
                _opModeRelease = value;
            }
        }

        #endregion

        #region VP Source

        private int _vpSourcePress;

        /// <summary>
        /// The Range attribute declares 0 to 0x6FFF for this address, while the setter applies the
        /// 16-bit check. HexDigits(4) together with the hex converter shows the value as four hex
        /// digits.
        /// </summary>
        [LocalizedDisplayName(typeof (ControlPropertyNames), "VpSourcePress")]
        [LocalizedDescription(typeof (ControlPropertyDescriptions), "VpSourcePress")]
        [Range(0, 0x6FFF)]
        [TypeConverter(typeof (IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(310)]
        public int VpSourcePress
        {
            get
            {
                return (_vpSourcePress);
            }
            set
            {
                // The 16-bit check matches the two bytes this value occupies in the binary, at
                // offsets 2 and 3 of the first block.
                value.Check16BitRange();
                _vpSourcePress = value;
            }
        }

        /// <summary>
        /// The hold source address is written at bytes 10 and 11 of the first block.
        /// </summary>
        private int _vpSourceHold;

        [LocalizedDisplayName(typeof (ControlPropertyNames), "VpSourceHold")]
        [LocalizedDescription(typeof (ControlPropertyDescriptions), "VpSourceHold")]
        [Range(0, 0x6FFF)]
        [TypeConverter(typeof (IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(350)]
        public int VpSourceHold
        {
            get
            {
                return (_vpSourceHold);
            }
            set
            {
                value.Check16BitRange();
                _vpSourceHold = value;
            }
        }

        /// <summary>
        /// The release source address is written at bytes 2 and 3 of the second block.
        /// </summary>
        private int _vpSourceRelease;

        [LocalizedDisplayName(typeof (ControlPropertyNames), "VpSourceRelease")]
        [LocalizedDescription(typeof (ControlPropertyDescriptions), "VpSourceRelease")]
        [Range(0, 0x6FFF)]
        [TypeConverter(typeof (IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(390)]
        public int VpSourceRelease
        {
            get
            {
                return (_vpSourceRelease);
            }
            set
            {
                value.Check16BitRange();
                _vpSourceRelease = value;
            }
        }

        #endregion

        #region VP Target

        /// <summary>
        /// The press target address is written at bytes 4 and 5 of the first block, right after the
        /// press source.
        /// </summary>
        private int _vpTargetPress;

        [LocalizedDisplayName(typeof (ControlPropertyNames), "VpTargetPress")]
        [LocalizedDescription(typeof (ControlPropertyDescriptions), "VpTargetPress")]
        [Range(0, 0x6FFF)]
        [TypeConverter(typeof (IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(320)]
        public int VpTargetPress
        {
            get
            {
                return (_vpTargetPress);
            }
            set
            {
                value.Check16BitRange();
                _vpTargetPress = value;
            }
        }

        /// <summary>
        /// The hold target address is written at bytes 12 and 13 of the first block.
        /// </summary>
        private int _vpTargetHold;

        [LocalizedDisplayName(typeof (ControlPropertyNames), "VpTargetHold")]
        [LocalizedDescription(typeof (ControlPropertyDescriptions), "VpTargetHold")]
        [Range(0, 0x6FFF)]
        [TypeConverter(typeof (IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(360)]
        public int VpTargetHold
        {
            get
            {
                return (_vpTargetHold);
            }
            set
            {
                value.Check16BitRange();
                _vpTargetHold = value;
            }
        }

        /// <summary>
        /// The release target address is written at bytes 4 and 5 of the second block.
        /// </summary>
        private int _vpTargetRelease;

        [LocalizedDisplayName(typeof (ControlPropertyNames), "VpTargetRelease")]
        [LocalizedDescription(typeof (ControlPropertyDescriptions), "VpTargetRelease")]
        [Range(0, 0x6FFF)]
        [TypeConverter(typeof (IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(400)]
        public int VpTargetRelease
        {
            get
            {
                return (_vpTargetRelease);
            }
            set
            {
                value.Check16BitRange();
                _vpTargetRelease = value;
            }
        }

        #endregion

        #region Length

        /// <summary>
        /// The length is a single byte at offset 7 of its record, so both the Range attribute and
        /// the setter limit it to 0 through 0xFF, shown as two hex digits.
        /// </summary>
        private int _lengthPress;

        [LocalizedDisplayName(typeof (ControlPropertyNames), "LengthPress")]
        [LocalizedDescription(typeof (ControlPropertyDescriptions), "LengthPress")]
        [Range(0x0, 0xFF)]
        [TypeConverter(typeof (IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(330)]
        public int LengthPress
        {
            get
            {
                return (_lengthPress);
            }
            set
            {
                value.Check8BitRange();
                _lengthPress = value;
            }
        }

        /// <summary>
        /// The hold length is written at byte 15 of the first block, the last byte of the hold
        /// record.
        /// </summary>
        private int _lengthHold;

        [LocalizedDisplayName(typeof (ControlPropertyNames), "LengthHold")]
        [LocalizedDescription(typeof (ControlPropertyDescriptions), "LengthHold")]
        [Range(0x0, 0xFF)]
        [TypeConverter(typeof (IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(370)]
        public int LengthHold
        {
            get
            {
                return (_lengthHold);
            }
            set
            {
                value.Check8BitRange();
                _lengthHold = value;
            }
        }

        /// <summary>
        /// The release length is written at byte 7 of the second block.
        /// </summary>
        private int _lengthRelease;

        [LocalizedDisplayName(typeof (ControlPropertyNames), "LengthRelease")]
        [LocalizedDescription(typeof (ControlPropertyDescriptions), "LengthRelease")]
        [Range(0x0, 0xFF)]
        [TypeConverter(typeof (IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(410)]
        public int LengthRelease
        {
            get
            {
                return (_lengthRelease);
            }
            set
            {
                value.Check8BitRange();
                _lengthRelease = value;
            }
        }

        #endregion

        /// <summary>
        /// Only "V" selects the V layout. "D", "J", any other letter such as "X", and null all
        /// reach GetBinaryDSeries; null goes to default because no case matches it. The series
        /// string is passed on unchanged so that the base bytes are built for the same series.
        /// </summary>
        public override byte[] GetBinary(string firmwareSeries = null)
        {
            byte[] binary;
            switch (firmwareSeries)
            {
                case "V":
                    binary = GetBinaryVSeries(firmwareSeries);
                    break;
                case "D":
                    binary = GetBinaryDSeries(firmwareSeries);
                    break;
                case "J":
                    binary = GetBinaryDSeries(firmwareSeries);
                    break;
                default:
                    binary = GetBinaryDSeries(firmwareSeries);
                    break;
            }
            return (binary);
        }

        /// <summary>
        /// Builds three 8-byte records shaped as: 254, mode, source address (two bytes), target
        /// address (two bytes), 0, length. Press fills bytes 0–7 and hold fills bytes 8–15 of the
        /// first block. Release fills bytes 0–7 of the second block, and its bytes 8–15 stay zero
        /// from the array allocation. For example, press mode VpSourceToSerial with LengthPress
        /// 0x10 gives first-block bytes 0, 1, 6 and 7 of 254, 2, 0 and 0x10. The result is always
        /// 32 bytes longer than the base binary.
        /// </summary>
        public override byte[] GetBinaryDSeries(string firmwareSeries = null)
        {
            var p1Binary = new byte[16];
            p1Binary[0] = 254;
            p1Binary[1] = (byte)OpModePress;
            // Each address is written with GetByte(1) before GetByte(0), and every record uses
            // this same byte order.
            p1Binary[2] = VpSourcePress.GetByte(1);
            p1Binary[3] = VpSourcePress.GetByte(0);
            p1Binary[4] = VpTargetPress.GetByte(1);
            p1Binary[5] = VpTargetPress.GetByte(0);
            // Byte 6 of every record is written as zero, between the target address and the
            // length.
            p1Binary[6] = 0;
            p1Binary[7] = (byte)LengthPress;
            p1Binary[8] = 254;
            p1Binary[9] = (byte)OpModeHold;
            p1Binary[10] = VpSourceHold.GetByte(1);
            p1Binary[11] = VpSourceHold.GetByte(0);
            p1Binary[12] = VpTargetHold.GetByte(1);
            p1Binary[13] = VpTargetHold.GetByte(0);
            p1Binary[14] = 0;
            p1Binary[15] = (byte)LengthHold;
            var p2Binary = new byte[16];
            p2Binary[0] = 254;
            p2Binary[1] = (byte)OpModeRelease;
            p2Binary[2] = VpSourceRelease.GetByte(1);
            p2Binary[3] = VpSourceRelease.GetByte(0);
            p2Binary[4] = VpTargetRelease.GetByte(1);
            p2Binary[5] = VpTargetRelease.GetByte(0);
            p2Binary[6] = 0;
            p2Binary[7] = (byte)LengthRelease;
            // The base control's bytes, built for the same series, come first in the result, ahead
            // of the two blocks.
            var baseBinary = base.GetBinary(firmwareSeries);
            return ExtensionMethods.ConcatenateByteArrays(baseBinary, p1Binary, p2Binary);
        }

        /// <summary>
        /// For the same property values this produces exactly the same bytes as GetBinaryDSeries:
        /// the same records, offsets, zero padding and base prefix.
        /// </summary>
        public override byte[] GetBinaryVSeries(string firmwareSeries = null)
        {
            var p1Binary = new byte[16];
            p1Binary[0] = 254;
            p1Binary[1] = (byte)OpModePress;
            p1Binary[2] = VpSourcePress.GetByte(1);
            p1Binary[3] = VpSourcePress.GetByte(0);
            p1Binary[4] = VpTargetPress.GetByte(1);
            p1Binary[5] = VpTargetPress.GetByte(0);
            p1Binary[6] = 0;
            p1Binary[7] = (byte)LengthPress;
            p1Binary[8] = 254;
            p1Binary[9] = (byte)OpModeHold;
            p1Binary[10] = VpSourceHold.GetByte(1);
            p1Binary[11] = VpSourceHold.GetByte(0);
            p1Binary[12] = VpTargetHold.GetByte(1);
            p1Binary[13] = VpTargetHold.GetByte(0);
            p1Binary[14] = 0;
            p1Binary[15] = (byte)LengthHold;
            // As in the D layout, only bytes 0–7 of this block are assigned, so the release record
            // is followed by eight zero bytes.
            var p2Binary = new byte[16];
            p2Binary[0] = 254;
            p2Binary[1] = (byte)OpModeRelease;
            p2Binary[2] = VpSourceRelease.GetByte(1);
            p2Binary[3] = VpSourceRelease.GetByte(0);
            p2Binary[4] = VpTargetRelease.GetByte(1);
            p2Binary[5] = VpTargetRelease.GetByte(0);
            p2Binary[6] = 0;
            p2Binary[7] = (byte)LengthRelease;
            var baseBinary = base.GetBinary(firmwareSeries);
            return ExtensionMethods.ConcatenateByteArrays(baseBinary, p1Binary, p2Binary);
        }

        /// <summary>
        /// The new instance goes through the constructor, so it gets the TouchStatus control code
        /// and InitializeProperties before CloneProperties copies this instance's values over it.
        /// </summary>
        public override object Clone()
        {
            var clonedControl = new TouchStatus();
            this.CloneProperties(clonedControl);
            return (clonedControl);
        }

        /// <summary>
        /// Clone depends on this constructor, so every copy receives the same control code before
        /// its properties are overwritten.
        /// </summary>
        public TouchStatus()
        {
            ControlCode = ControlCodes.TouchStatus;
            InitializeProperties(this);
        }
    }
}
