/*
 * Models an icon display variable that picks one icon of a library by where the value at
 * ValuePointer falls between RangeMin and RangeMax. Its AdVersion attributes list the firmware
 * series, Modbus types and minimum versions that accept it. The constructor sets the record code,
 * then seeds every Range-attributed property through InitializeProperties. The checked properties
 * feed GetBinary, which packs them into the fixed 32-byte record, and GetInitialValue, which pairs
 * ValuePointer with InitialValue as one two-byte start value.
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
    /// Shows one icon of a library chosen by the value: RangeMin shows IconMin, RangeMax shows
    /// IconMax, and the values between pick the icons between. Written by GetBinary as a 32-byte
    /// record of type 0x00.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_DynamicIcon")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_DynamicIcon")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class DynamicIcon : DesignerDisplayVariable
    {
        /// <summary>
        /// Backing fields for the properties whose setters check the value before storing it;
        /// GetBinary reads them through those properties.
        /// </summary>
        private int _libId;

        private int _iconMin;

        private int _iconMax;

        public DynamicIcon()
        {
            DisplayVariableCode = DisplayVariableCodes.DynamicIcon;
            // Each Range-attributed property gets its minimum before the Initializer runs: LibId
            // -1, IconMin and IconMax 0, and RangeMin, RangeMax and InitialValue -32768.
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
                // Only 0 to 127 or -1 is stored; anything else, such as 128 or -2, throws
                // ArgumentException and keeps the old value. GetBinary writes the low byte only,
                // so -1 goes out as 0xFF in byte 20.
                if ((value >= 0 && value <= 127) || value == -1) _libId = value;
                else throw new ArgumentException();
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "IconMin")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "IconMin")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(IconIdUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(210)]
        [DefaultPreviewProperty]
        public int IconMin
        {
            get => _iconMin;
            set
            {
                // Icon ids are 16-bit words in the record (bytes 16-17 for IconMin, 18-19 for
                // IconMax), so the value goes through Check16BitRange before it replaces the old
                // one.
                value.Check16BitRange();
                _iconMin = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "IconMax")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "IconMax")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(IconIdUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(220)]
        public int IconMax
        {
            get => _iconMax;
            set
            {
                value.Check16BitRange();
                _iconMax = value;
            }
        }

        /// <summary>
        /// RangeMin and RangeMax have no checking setter, only the Range attribute. GetBinary
        /// writes their low 16 bits high byte first, so -1 becomes 0xFF 0xFF in bytes 12-13 or
        /// 14-15.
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

        /// <summary>
        /// Only NonTransparent, which is also Opaque, becomes 0 in byte 21; Transparent and
        /// ByTransparentColor both become 1.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "Transparency")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "Transparency")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(250)]
        public TransparencyModes Transparency { get; set; } = TransparencyModes.Opaque;

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "InitialValue")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "InitialValue")]
        [Range(-32768, 32767)]
        [InvalidatingValue(-1)]
        [PropertyOrder(280)]
        public int InitialValue { get; set; }

        /// <summary>
        /// Bytes 8-11 hold the top-left corner only; 16-bit values are written high byte first.
        /// Byte 5 counts the words from byte 6 to the last one used.
        /// </summary>
        public override byte[] GetBinary()
        {
            var x = new byte[32];
            x[0] = 0x5A;
            x[1] = (byte)DisplayVariableCodes.DynamicIcon;
            x[2] = ParameterPointer.GetByte(1);
            x[3] = ParameterPointer.GetByte(0);
            // The count is 8 words, bytes 6 to 21: the value pointer, the corner, the range and
            // the icon ids, then the library byte and the transparency byte in the last word.
            x[5] = 0x08;
            x[6] = ValuePointer.GetByte(1);
            x[7] = ValuePointer.GetByte(0);
            x[8] = Area.StartCoordinates.X.GetByte(1);
            x[9] = Area.StartCoordinates.X.GetByte(0);
            x[10] = Area.StartCoordinates.Y.GetByte(1);
            x[11] = Area.StartCoordinates.Y.GetByte(0);
            x[12] = RangeMin.GetByte(1);
            x[13] = RangeMin.GetByte(0);
            x[14] = RangeMax.GetByte(1);
            x[15] = RangeMax.GetByte(0);
            x[16] = IconMin.GetByte(1);
            x[17] = IconMin.GetByte(0);
            x[18] = IconMax.GetByte(1);
            x[19] = IconMax.GetByte(0);
            x[20] = LibId.GetByte(0);
            x[21] = Transparency == TransparencyModes.NonTransparent ? (byte)0 : (byte)1;
            return x;
        }

        /// <summary>
        /// Value is the whole int InitialValue, marked as a two-byte value of Length 2 at
        /// ValuePointer; nothing here narrows it.
        /// </summary>
        public InitialValueParameters GetInitialValue()
        {
            return new InitialValueParameters { ValuePointer = ValuePointer, Length = 2, Value = InitialValue, ValueType = InitialValueParameters.ValueTypes.TwoBytes };
        }

        public override object Clone()
        {
            // Building through the constructor sets DisplayVariableCode and the Range minimums on
            // the clone first; CloneProperties is then called from this instance onto it.
            var clone = new DynamicIcon();
            this.CloneProperties(clone);
            return clone;
        }
    }
}
