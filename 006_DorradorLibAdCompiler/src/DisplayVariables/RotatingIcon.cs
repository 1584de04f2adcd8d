/*
 * Describes an icon whose rotation angle follows a value, with setters that keep each value within
 * the width of its record field. GetBinary lays out the 32-byte record in this order: the rotation
 * centre, the top-left corner, the value range, the angle range, the value type, the library and
 * transparency. GetInitialValue reads the same ValuePointer and ValueType and gives either a
 * two-byte start-up entry or a one-byte entry for one half. This value type enum has only three
 * members, numbered differently from NumericArt's, so byte 26 has to be read against this enum
 * alone.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Design;
using Dorrador.Lib.AdCompiler.UiTypeEditorDelegators;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;

namespace Dorrador.Lib.AdCompiler.DisplayVariables
{
    /// <summary>
    /// An icon turned about IconCenter by an angle that follows the value: RangeMin gives AngleMin
    /// and RangeMax gives AngleMax. Written by GetBinary as a 32-byte record of type 0x05.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_RotatingIcon")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_RotatingIcon")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class RotatingIcon : DesignerDisplayVariable
    {
        /// <summary>
        /// Library number, written as the single byte 27; the setter accepts only 0-127 or -1.
        /// </summary>
        private int _libId;

        /// <summary>
        /// Icon id, kept to 8 bits because the record stores it in byte 8 alone while byte 9 stays
        /// zero.
        /// </summary>
        private int _rotatinIconIcon;

        /// <summary>
        /// Starts at (0, 0), so IconCenter and GetBinary have a value to read before the first set.
        /// </summary>
        private Coordinates _iconCenter = new Coordinates(0, 0);

        /// <summary>
        /// Backing field for ValueType; GetBinary writes its number at byte 26.
        /// </summary>
        private ValueTypes _valueType;

        public RotatingIcon()
        {
            DisplayVariableCode = DisplayVariableCodes.RotatingIcon;
            InitializeProperties(this);
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "LibId")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "LibId")]
        [Range(-1, 127)]
        [TypeConverter(typeof(IconLibrarySelector))]
        [PropertyOrder(200)]
        public int LibId
        {
            get => _libId;
            set
            {
                // Any other input, such as 200, raises ArgumentException and leaves the field
                // unchanged.
                if ((value >= 0 && value <= 127) || value == -1) _libId = value;
                else throw new ArgumentException();
            }
        }

        /// <summary>
        /// The record keeps one byte (byte 8) for the icon.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "RotatingIconIcon")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "RotatingIconIcon")]
        [Range(0, 255)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [Editor(typeof(IconIdUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(210)]
        [DefaultPreviewProperty]
        public int RotatinIconIcon
        {
            get => _rotatinIconIcon;
            set
            {
                value.Check8BitRange();
                _rotatinIconIcon = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "IconCenter")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "IconCenter")]
        [TypeConverter(typeof(CoordinateConverter))]
        [Editor(typeof(IconCoordinatesUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(220)]
        public Coordinates IconCenter
        {
            get => _iconCenter;
            set
            {
                // X and Y take two bytes each in bytes 10-13, so the centre is checked against the
                // 16-bit range before it is stored.
                value.Check16BitRange();
                _iconCenter = value;
            }
        }

        /// <summary>
        /// RangeMin, RangeMax, AngleMin and AngleMax are written as two bytes each, in that order,
        /// at bytes 18-25. Only the Range attribute bounds them, because none has a checking
        /// setter.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "RangeMin")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "RangeMin")]
        [Range(-32768, 32767)]
        [PropertyOrder(230)]
        public int RangeMin { get; set; }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "RangeMax")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "RangeMax")]
        [Range(-32768, 32767)]
        [PropertyOrder(240)]
        public int RangeMax { get; set; }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "AngleMin")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "AngleMin")]
        [Range(-32768, 32767)]
        [PropertyOrder(250)]
        public int AngleMin { get; set; }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "AngleMax")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "AngleMax")]
        [Range(-32768, 32767)]
        [PropertyOrder(260)]
        public int AngleMax { get; set; }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "ValueType")]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), "ValueType")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(270)]
        public ValueTypes ValueType
        {
            // The cast to int lets the 8-bit check run on the enum's number before the value is
            // checked against the three declared members.
            get => _valueType;
            set
            {
                ((int)value).Check8BitRange();
                value.CheckContainedByEnum(typeof(ValueTypes));
                _valueType = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "Transparency")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "Transparency")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(275)]
        public TransparencyModes Transparency { get; set; } = TransparencyModes.Opaque;

        /// <summary>
        /// Only the Range attribute bounds this value. For HighByte or LowByte, GetInitialValue
        /// still passes the whole int, with Length 1.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "InitialValue")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "InitialValue")]
        [Range(-32768, 32767)]
        [InvalidatingValue(-1)]
        [PropertyOrder(280)]
        public int InitialValue { get; set; }

        /// <summary>
        /// The icon center (bytes 10-13) comes before the top-left corner (bytes 14-17); 16-bit
        /// values are written high byte first.
        /// </summary>
        public override byte[] GetBinary()
        {
            // Bytes 4, 9 and 29 to 31 are never set, so they stay zero.
            var x = new byte[32];
            x[0] = 0x5A;
            x[1] = (byte)DisplayVariableCodes.RotatingIcon;
            x[2] = ParameterPointer.GetByte(1);
            x[3] = ParameterPointer.GetByte(0);
            x[5] = 0x0C;
            x[6] = ValuePointer.GetByte(1);
            x[7] = ValuePointer.GetByte(0);
            // Only GetByte(0) is written; after the 8-bit check in the setter, that byte holds the
            // whole id.
            x[8] = RotatinIconIcon.GetByte(0);
            // The centre is written first and the area's start corner follows at 14-17, the
            // reverse of NumericArt, where the corner comes right after ValuePointer.
            x[10] = IconCenter.X.GetByte(1);
            x[11] = IconCenter.X.GetByte(0);
            x[12] = IconCenter.Y.GetByte(1);
            x[13] = IconCenter.Y.GetByte(0);
            x[14] = Area.StartCoordinates.X.GetByte(1);
            x[15] = Area.StartCoordinates.X.GetByte(0);
            x[16] = Area.StartCoordinates.Y.GetByte(1);
            x[17] = Area.StartCoordinates.Y.GetByte(0);
            x[18] = RangeMin.GetByte(1);
            x[19] = RangeMin.GetByte(0);
            x[20] = RangeMax.GetByte(1);
            x[21] = RangeMax.GetByte(0);
            x[22] = AngleMin.GetByte(1);
            x[23] = AngleMin.GetByte(0);
            x[24] = AngleMax.GetByte(1);
            x[25] = AngleMax.GetByte(0);
            x[26] = ValueType.ToInt32().GetByte(0);
            x[27] = LibId.GetByte(0);
            // Only NonTransparent writes 0; every other mode, including the Opaque default, writes
            // 1.
            x[28] = Transparency == TransparencyModes.NonTransparent ? (byte)0 : (byte)1;
            return x;
        }

        public InitialValueParameters GetInitialValue()
        {
            // The entry starts as two bytes, so TwoBytes needs no further change.
            var x = new InitialValueParameters { ValuePointer = ValuePointer, Value = InitialValue, Length = 2, ValueType = InitialValueParameters.ValueTypes.TwoBytes };
            if (ValueType != ValueTypes.TwoBytes)
            {
                x.Length = 1;
                // Any type other than TwoBytes and HighByte falls to LowByte, so LowByte (2) gives
                // a 1-byte LowByte entry.
                x.ValueType = ValueType == ValueTypes.HighByte ? InitialValueParameters.ValueTypes.HighByte : InitialValueParameters.ValueTypes.LowByte;
            }

            return x;
        }

        public override object Clone()
        {
            // A new instance runs the constructor, so the clone's DisplayVariableCode is set
            // before CloneProperties is applied.
            var clone = new RotatingIcon();
            this.CloneProperties(clone);
            return clone;
        }

        /// <summary>
        /// The numbers are the codes of byte 26 of the record, the same codes SliderDisplay writes.
        /// </summary>
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "ValueTypes")]
        public enum ValueTypes
        {
            /// <summary>
            /// HighByte is 1 here but 2 in NumericArt.ValueTypes, so the codes of the two enums
            /// cannot be swapped for one another.
            /// </summary>
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "TwoBytes")]
            TwoBytes = 0,

            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "HighByte")]
            HighByte = 1,

            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "LowByte")]
            LowByte = 2
        }
    }
}
