/*
 * Describes a number drawn from digit icons as a designer object whose property setters check each
 * value against the width of the record field that holds it. GetBinary packs the settings into a
 * fixed 32-byte array, and GetInitialValue turns InitialValue and ValueType into an
 * InitialValueParameters entry for the start-up data. Both read the same ValuePointer, so the word
 * the record points at is the word the start-up value fills. ValueType uses this class's own enum
 * for the record codes, and GetInitialValue maps it by name onto the other enum.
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
    /// Shows the value as a number drawn with icons: NumericArtIcon0 is the icon of the digit 0,
    /// the icons of the digits 1 to 9 follow it in the library. Written by GetBinary as a 32-byte
    /// record of type 0x03.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_NumericArt")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_NumericArt")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class NumericArt : DesignerDisplayVariable
    {
        /// <summary>
        /// Library number, written as the single byte 14; the setter keeps it in 0 to 127 or at -1,
        /// the only negative value allowed.
        /// </summary>
        private int _libId;

        /// <summary>
        /// Icon id of the digit 0, written over bytes 12-13, so it has to fit in 16 bits.
        /// </summary>
        private int _numericArtIcon0;

        /// <summary>
        /// Written as the single byte 16, so the setter keeps it to 0-255.
        /// </summary>
        private int _integerDigits;

        /// <summary>
        /// Written as the single byte 17, so the setter keeps it to 0-255.
        /// </summary>
        private int _decimalDigits;

        /// <summary>
        /// Backing field for ValueType; GetBinary writes its number, not its name, at byte 18.
        /// </summary>
        private ValueTypes _valueType;

        public NumericArt()
        {
            // GetBinary writes the DisplayVariableCodes constant itself into byte 1 and does not
            // read this property, so the two must name the same code.
            DisplayVariableCode = DisplayVariableCodes.NumericArt;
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
                // Any other value, such as 128 or -2, raises ArgumentException and leaves the old
                // id in place.
                if ((value >= 0 && value <= 127) || value == -1) _libId = value;
                else throw new ArgumentException();
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "NumericArtIcon0")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "NumericArtIcon0")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(IconIdUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(210)]
        [DefaultPreviewProperty]
        public int NumericArtIcon0
        {
            get => _numericArtIcon0;
            set
            {
                // Only 0-65535 fits the two bytes GetBinary writes, and the check runs before the
                // field changes.
                value.Check16BitRange();
                _numericArtIcon0 = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "Transparency")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "Transparency")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(220)]
        public TransparencyModes Transparency { get; set; } = TransparencyModes.Opaque;

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "TextAlignment")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "TextAlignment")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(230)]
        public TextAlignments TextAlignment { get; set; }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "ValueType")]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), "ValueType")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(250)]
        public ValueTypes ValueType
        {
            get => _valueType;
            set
            {
                ((int)value).Check8BitRange();
                // The cast to int lets the same 8-bit check used for the digit counts run on the
                // enum's number, and the value is then checked against the declared members.
                value.CheckContainedByEnum(typeof(ValueTypes));
                _valueType = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "IntegerDigits")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "IntegerDigits")]
        [Range(0, 255)]
        [PropertyOrder(260)]
        public int IntegerDigits
        {
            get => _integerDigits;
            set
            {
                value.Check8BitRange();
                _integerDigits = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DecimalDigits")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DecimalDigits")]
        [Range(0, 255)]
        [PropertyOrder(270)]
        public int DecimalDigits
        {
            get => _decimalDigits;
            set
            {
                value.Check8BitRange();
                _decimalDigits = value;
            }
        }

        /// <summary>
        /// Only the Range attribute bounds this value, because there is no checking setter.
        /// GetInitialValue passes it as a boxed int whatever ValueType says, so an EightBytes entry
        /// still carries a value from this 16-bit range.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "InitialValue")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "InitialValue")]
        [Range(-32768, 32767)]
        [InvalidatingValue(-1)]
        [PropertyOrder(280)]
        public int InitialValue { get; set; }

        /// <summary>
        /// Bytes 8-11 hold the top-left corner only; bytes 14-19 are single bytes. ValueType and
        /// TextAlignment are written as their enum numbers, which are the device codes.
        /// </summary>
        public override byte[] GetBinary()
        {
            // Bytes that are not set below, 4 and 20 to 31, stay zero from the array's creation.
            var x = new byte[32];
            x[0] = 0x5A;
            x[1] = (byte)DisplayVariableCodes.NumericArt;
            // Each 16-bit value goes in as GetByte(1) and then GetByte(0), the same order for
            // every two-byte field in the record.
            x[2] = ParameterPointer.GetByte(1);
            x[3] = ParameterPointer.GetByte(0);
            x[5] = 0x07;
            x[6] = ValuePointer.GetByte(1);
            x[7] = ValuePointer.GetByte(0);
            x[8] = Area.StartCoordinates.X.GetByte(1);
            x[9] = Area.StartCoordinates.X.GetByte(0);
            x[10] = Area.StartCoordinates.Y.GetByte(1);
            x[11] = Area.StartCoordinates.Y.GetByte(0);
            x[12] = NumericArtIcon0.GetByte(1);
            x[13] = NumericArtIcon0.GetByte(0);
            x[14] = LibId.GetByte(0);
            // Only NonTransparent writes 0; every other mode, including the Opaque default, writes
            // 1.
            x[15] = Transparency == TransparencyModes.NonTransparent ? (byte)0 : (byte)1;
            x[16] = IntegerDigits.GetByte(0);
            x[17] = DecimalDigits.GetByte(0);
            // ToInt32 gives the enum number, so FourBytes is written as 1 and LowByte as 3.
            x[18] = ValueType.ToInt32().GetByte(0);
            x[19] = TextAlignment.ToInt32().GetByte(0);
            return x;
        }

        /// <summary>
        /// Length follows ValueType, as for NumericDisplay: 1, 2, 4 or 8 bytes.
        /// </summary>
        public InitialValueParameters GetInitialValue()
        {
            // Value is always the boxed InitialValue; only Length and ValueType depend on the
            // switch below.
            var x = new InitialValueParameters { ValuePointer = ValuePointer, Value = InitialValue };
            // The mapping goes by name because the two enums number their members differently:
            // FourBytes is 1 here, and a plain cast of 1 to InitialValueParameters.ValueTypes
            // would give LowByte.
            switch (ValueType)
            {
                case ValueTypes.HighByte:
                    x.Length = 1;
                    x.ValueType = InitialValueParameters.ValueTypes.HighByte;
                    break;
                case ValueTypes.LowByte:
                    x.Length = 1;
                    x.ValueType = InitialValueParameters.ValueTypes.LowByte;
                    break;
                case ValueTypes.FourBytes:
                    x.Length = 4;
                    x.ValueType = InitialValueParameters.ValueTypes.FourBytes;
                    break;
                case ValueTypes.FourBytesUnsigned:
                    x.Length = 4;
                    x.ValueType = InitialValueParameters.ValueTypes.FourBytesUnsigned;
                    break;
                case ValueTypes.EightBytes:
                    x.Length = 8;
                    x.ValueType = InitialValueParameters.ValueTypes.EightBytes;
                    break;
                case ValueTypes.TwoBytesUnsigned:
                    x.Length = 2;
                    x.ValueType = InitialValueParameters.ValueTypes.TwoBytesUnsigned;
                    break;
                // TwoBytes (0) ends here, as does any number the cases above do not name; both
                // give a 2-byte TwoBytes entry.
                default:
                    x.Length = 2;
                    x.ValueType = InitialValueParameters.ValueTypes.TwoBytes;
                    break;
            }

            return x;
        }

        public override object Clone()
        {
            // A new instance runs the constructor, so the clone's DisplayVariableCode is set
            // before CloneProperties is applied.
            var clone = new NumericArt();
            this.CloneProperties(clone);
            return clone;
        }

        /// <summary>
        /// These numbers are written at byte 19; Center is 2 and comes after Right.
        /// </summary>
        public enum TextAlignments
        {
            Left = 0,

            Right = 1,

            Center = 2
        }

        /// <summary>
        /// The numbers are the codes of byte 18 of the record, the same codes NumericDisplay
        /// writes.
        /// </summary>
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "ValueTypes")]
        public enum ValueTypes
        {
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "TwoBytes")]
            TwoBytes = 0,

            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "FourBytes")]
            FourBytes = 1,

            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "HighByte")]
            HighByte = 2,

            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "LowByte")]
            LowByte = 3,

            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "EightBytes")]
            EightBytes = 4,

            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "TwoBytesUnsigned")]
            TwoBytesUnsigned = 5,

            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "FourBytesUnsigned")]
            FourBytesUnsigned = 6
        }
    }
}
