/*
 * Models a numeric display variable and turns it into a fixed 32-byte record. Property setters
 * check the values entered in the designer. GetBinary packs the pointers, start position, font
 * settings, digit counts, value type and up to 11 unit characters into that record.
 * GetInitialValue separately reports how many bytes the starting value takes at ValuePointer.
 * ValueType drives both methods: the same seven cases pick the type code in record byte 19 and the
 * initial value's length in bytes.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Design;
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;

namespace Dorrador.Lib.AdCompiler.DisplayVariables
{
    /// <summary>
    /// The attributes give the localized name and description of the variable and a list of
    /// AdVersion entries; GetBinary, GetInitialValue and Clone are the behaviour the class adds.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_NumericDisplay")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_NumericDisplay")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class NumericDisplay : DesignerDisplayVariable
    {
        /// <summary>
        /// Backing fields for the properties whose setters check ranges; the other properties are
        /// auto-implemented and have no checks.
        /// </summary>
        private int _integerDigits;

        private int _decimalDigits;

        private int _fontColor;

        private int _fontHorizontalSize;

        private int _libId;

        private ValueTypes _valueType;

        /// <summary>
        /// The display variable code is assigned before InitializeProperties runs on the new
        /// instance.
        /// </summary>
        public NumericDisplay()
        {
            DisplayVariableCode = DisplayVariableCodes.NumericDisplay;
            InitializeProperties(this);
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "LibId")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "LibId")]
        [Range(-1, 127)]
        [TypeConverter(typeof(FontLibrarySelector))]
        [PropertyOrder(200)]
        public int LibId
        {
            get => _libId;
            // Accepts 0 to 127 or exactly -1, so 128 or -2 throws ArgumentException and the old
            // value stays; GetBinary writes only GetByte(0) of it to byte 14.
            set
            {
                if ((value >= 0 && value <= 127) || value == -1) _libId = value;
                else throw new ArgumentException();
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "FontHorizontalSize")]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), "FontHorizontalSize")]
        [Range(0, 255)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(210)]
        public int FontHorizontalSize
        {
            get => _fontHorizontalSize;
            // The value goes through Check8BitRange, in line with the Range(0, 255) attribute, and
            // ends up in byte 15 of the record.
            set
            {
                value.Check8BitRange();
                _fontHorizontalSize = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "FontColor")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "FontColor")]
        [Range(0, 65535)]
        [PropertyOrder(220)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(ControlLibrary1.UiTypeEditors.ColorPickUiEditor), typeof(UITypeEditor))]
        public int FontColor
        {
            get => _fontColor;
            // The value goes through Check16BitRange, in line with the Range(0, 65535) attribute,
            // because the colour fills the two bytes 12 and 13.
            set
            {
                value.Check16BitRange();
                _fontColor = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "TextAlignment")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "TextAlignment")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(230)]
        public TextAlignments TextAlignment { get; set; }

        /// <summary>
        /// The unit text has no setter check; StringLength(11) matches the 11-character limit that
        /// GetBinary enforces when it copies the text.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "Unity")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "Unity")]
        [LocalizedCategory(typeof(DisplayVariablePropertyCategories), "Unity")]
        [Editor(typeof(ControlLibrary1.UiTypeEditors.TextQuickUiEditor), typeof(UITypeEditor))]
        [Editor(typeof(ControlLibrary1.UiTypeEditors.TextQuickUiEditor), typeof(UITypeEditor))]
        [StringLength(11)]
        [PropertyOrder(240)]
        public string Unity { get; set; }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "IntegerDigits")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "IntegerDigits")]
        [Range(0, 255)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(260)]
        public int IntegerDigits
        {
            get => _integerDigits;
            // Stored in byte 17 of the record; Check8BitRange keeps it inside one byte.
            set
            {
                value.Check8BitRange();
                _integerDigits = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DecimalDigits")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DecimalDigits")]
        [Range(0, 255)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(270)]
        public int DecimalDigits
        {
            get => _decimalDigits;
            // Stored in byte 18 of the record, checked the same way as IntegerDigits.
            set
            {
                value.Check8BitRange();
                _decimalDigits = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "ValueType")]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), "ValueType")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(250)]
        public ValueTypes ValueType
        {
            get => _valueType;
            // Two checks run before storing: the number must fit in 8 bits and it must be a
            // defined ValueTypes member, so a cast such as (ValueTypes)5 is refused here rather
            // than reaching the default branch of GetBinary.
            set
            {
                ((int)value).Check8BitRange();
                ((Enum)value).CheckContainedByEnum(typeof(ValueTypes));
                _valueType = value;
            }
        }

        /// <summary>
        /// The setter has no range check, so values outside the Range attribute are kept as
        /// entered; GetInitialValue passes the number through unchanged.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "InitialValue")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "InitialValue")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [InvalidatingValue(-1)]
        [PropertyOrder(280)]
        public int InitialValue { get; set; }

        public override byte[] GetBinary()
        {
            // The record is always 32 bytes long; slots not written below, such as unused unit
            // characters, stay zero.
            var x = new byte[32];

            // Bytes 0, 1, 4 and 5 are fixed constants. Each two-byte field (pointers, coordinates,
            // colour) is written as GetByte(1) followed by GetByte(0).
            x[0] = 0x5A;
            x[1] = 0x10;
            x[2] = ParameterPointer.GetByte(1);
            x[3] = ParameterPointer.GetByte(0);
            x[4] = 0;
            x[5] = 0xD;
            x[6] = ValuePointer.GetByte(1);
            x[7] = ValuePointer.GetByte(0);
            x[8] = Area.StartCoordinates.X.GetByte(1);
            x[9] = Area.StartCoordinates.X.GetByte(0);
            x[10] = Area.StartCoordinates.Y.GetByte(1);
            x[11] = Area.StartCoordinates.Y.GetByte(0);
            x[12] = FontColor.GetByte(1);
            x[13] = FontColor.GetByte(0);
            x[14] = LibId.GetByte(0);
            x[15] = FontHorizontalSize.ToInt32().GetByte(0);
            x[16] = TextAlignment.ToInt32().GetByte(0);
            x[17] = IntegerDigits.GetByte(0);
            x[18] = DecimalDigits.GetByte(0);
            byte unitLength;
            // The type code comes from this switch, not from the enum's own number. For example
            // EightBytes, numbered 2, is written as 4, and TwoBytesUnsigned, numbered 3, is
            // written as 5. Renumbering the enum therefore does not change the record, but a new
            // member needs a case here.
            switch (ValueType)
            {
                case ValueTypes.TwoBytes:
                    x[19] = 0;
                    break;

                case ValueTypes.FourBytes:
                    x[19] = 1;
                    break;

                case ValueTypes.TwoBytesUnsigned:
                    x[19] = 5;
                    break;

                case ValueTypes.FourBytesUnsigned:
                    x[19] = 6;
                    break;

                case ValueTypes.EightBytes:
                    x[19] = 4;
                    break;

                case ValueTypes.HighByte:
                    x[19] = 2;
                    break;

                case ValueTypes.LowByte:
                    x[19] = 3;
                    break;

                // An undefined ValueType value throws here, before any unit text is written.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // A null unit is replaced on the object itself, so calling GetBinary also changes the
            // Unity property to an empty string.
            if (Unity == null) Unity = "";
            unitLength = Unity.Length.GetByte(0);
            // Limiting the length to 11 keeps 21 + i inside the 32-byte array, since the last
            // index used is 31. For "km/h", byte 20 is 4, bytes 21 to 24 hold the characters, and
            // bytes 25 to 31 stay 0.
            if (unitLength > 11) unitLength = 11;
            x[20] = unitLength;
            // Only GetByte(0) of each character code is kept, so every character takes exactly one
            // byte.
            for (var i = 0; i < unitLength; i++) x[21 + i] = Unity[i].ToInt32().GetByte(0);

            return x;
        }

        /// <summary>
        /// Builds the description of the starting value stored at ValuePointer. Length is the byte
        /// count for the selected type: 1, 2, 4 or 8.
        /// </summary>
        public InitialValueParameters GetInitialValue()
        {
            var x = new InitialValueParameters { ValuePointer = ValuePointer };
            // Every case passes InitialValue through unchanged and copies the matching member of
            // InitialValueParameters.ValueTypes. Only Length differs: HighByte and LowByte take 1
            // byte, EightBytes takes 8.
            switch (ValueType)
            {
                case ValueTypes.TwoBytes:
                    x.Length = 2;
                    x.Value = InitialValue;
                    x.ValueType = InitialValueParameters.ValueTypes.TwoBytes;
                    break;

                case ValueTypes.FourBytes:
                    x.Length = 4;
                    x.Value = InitialValue;
                    x.ValueType = InitialValueParameters.ValueTypes.FourBytes;
                    break;

                case ValueTypes.TwoBytesUnsigned:
                    x.Length = 2;
                    x.Value = InitialValue;
                    x.ValueType = InitialValueParameters.ValueTypes.TwoBytesUnsigned;
                    break;

                case ValueTypes.FourBytesUnsigned:
                    x.Length = 4;
                    x.Value = InitialValue;
                    x.ValueType = InitialValueParameters.ValueTypes.FourBytesUnsigned;
                    break;

                case ValueTypes.EightBytes:
                    x.Length = 8;
                    x.Value = InitialValue;
                    x.ValueType = InitialValueParameters.ValueTypes.EightBytes;
                    break;

                case ValueTypes.HighByte:
                    x.Length = 1;
                    x.Value = InitialValue;
                    x.ValueType = InitialValueParameters.ValueTypes.HighByte;
                    break;

                case ValueTypes.LowByte:
                    x.Length = 1;
                    x.Value = InitialValue;
                    x.ValueType = InitialValueParameters.ValueTypes.LowByte;
                    break;

                // An undefined value throws, just as in GetBinary.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return x;
        }

        /// <summary>
        /// A new instance is created first, so its constructor sets the display variable code.
        /// CloneProperties then fills in the properties from this instance.
        /// </summary>
        public override object Clone()
        {
            var y = new NumericDisplay();
            this.CloneProperties(y);
            return y;
        }

        #region "Enums"

        /// <summary>
        ///     The position of the text in the field
        /// </summary>
        public enum TextAlignments
        {
            Left = 0,

            Right = 1,

            Center = 2
        }

        /// <summary>
        ///     The data type
        /// </summary>
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "ValueTypes")]
        public enum ValueTypes
        {
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "TwoBytes")]
            TwoBytes = 0,

            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "FourBytes")]
            FourBytes = 1,

            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "TwoBytesUnsigned")]
            TwoBytesUnsigned = 3,

            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "FourBytesUnsigned")]
            FourBytesUnsigned = 4,

            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "EightBytes")]
            EightBytes = 2,

            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "HighByte")]
            HighByte = 6,

            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "LowByte")]
            LowByte = 7
        }

        #endregion
    }
}
