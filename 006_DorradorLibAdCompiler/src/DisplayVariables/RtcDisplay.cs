using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;

namespace Dorrador.Lib.AdCompiler.DisplayVariables
{
    /// <summary>
    /// RTC Display
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_RtcDisplay")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_RtcDisplay")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class RtcDisplay : DesignerDisplayVariable
    {
        private int _fontColor;
        private int _fontHorizontalSize;

        private int _libId;

        /// <summary>
        /// Value pointer (white link)
        /// This property cannot be utilized by RtcDisplay.
        /// </summary>
        [Browsable(false)]
        public override int ValuePointer
        {
            get => base.ValuePointer;
            set => base.ValuePointer = value;
        }

        /// <summary>
        /// The library ID to use for the RTC display.
        /// A value of '-1' means that no library should be used, this frees up some precious space in the display.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "LibId")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "LibId")]
        [Range(-1, 127)]
        [PropertyOrder(200)]
        [TypeConverter(typeof(FontLibrarySelector))]
        public int LibId
        {
            get => _libId;
            set
            {
                // Valid values are 0 to 127, plus -1 meaning no library. Any other value throws
                // before the field changes.
                if (value < 0 || value > 127)
                {
                    if (value != -1)
                    {
                        throw new ArgumentException();
                    }
                }

                _libId = value;
            }
        }

        /// <summary>
        /// Horizontal size of the font. Only x1,x2,x3 and x4 are allowed. This available fonts are dependend on the selected library id.
        /// If the font size does not match available sizes, it will be scaled by the HMI.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">value;HorizontalFontSize can only be values between 0 and 255.</exception>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "FontHorizontalSize")]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), "FontHorizontalSize")]
        [Range(0, 255)]
        [PropertyOrder(210)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        public int FontHorizontalSize
        {
            get => _fontHorizontalSize;
            set
            {
                value.Check8BitRange();
                _fontHorizontalSize = value;
            }
        }

        /// <summary>
        /// Font color
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "FontColor")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "FontColor")]
        [Range(0, 65535)]
        [PropertyOrder(220)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(ColorPickUiEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public int FontColor
        {
            get => _fontColor;
            set
            {
                value.Check16BitRange();
                _fontColor = value;
            }
        }

        /// <summary>
        /// Sets the RTC format, use 'YYYYMMDD HH:mm:ss.ms' for a real example 
        /// Format can contain the following values to insert RTC-Data:
        /// YYYY = year
        /// MM = month
        /// DD = Day
        /// HH = hour
        /// mm = minute
        /// ss = seconds
        /// SSS = ms
        /// WW = weekday (Monday, Tue)
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DateFormat")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DateFormat")]
        [Editor(typeof(TextQuickUiEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [StringLength(16)]
        [PropertyOrder(230)]
        public string DateFormat { get; set; }

        /// <summary>
        /// The value type. A RtcDisplay can only utilize String.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "ValueType")]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), "ValueType")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(240)]
        public ValueTypes ValueType { get; set; }

        /// <summary>
        /// Binary assembly of this display
        /// </summary>
        public override byte[] GetBinary()
        {
            // The panel reads a fixed-length record of 32 bytes. A new array is zero-filled, so
            // any byte not written below, including unused DateFormat slots, goes out as 0x00.
            byte[] result = new byte[32];

            result[0] = 0x5A;
            result[1] = 0x12;
            // Multi-byte fields are written high byte first: GetByte(1) before GetByte(0). The
            // same order is used for the coordinates and FontColor below.
            result[2] = ParameterPointer.GetByte(1);
            result[3] = ParameterPointer.GetByte(0);

            // Bytes 4 to 7 are fixed values for every RTC record, whatever the settings.
            result[4] = 0x00;
            result[5] = 0x0D;
            result[6] = 0x00;
            result[7] = 0x00;

            // Only the start point of Area is stored. The end coordinates are not part of this
            // record.
            result[8] = Area.StartCoordinates.X.GetByte(1);
            result[9] = Area.StartCoordinates.X.GetByte(0);

            result[10] = Area.StartCoordinates.Y.GetByte(1);
            result[11] = Area.StartCoordinates.Y.GetByte(0);

            result[12] = FontColor.GetByte(1);
            result[13] = FontColor.GetByte(0);

            // Only the low byte of LibId is written. The LibId setter allows only -1 to 127, so
            // the value needs a single byte.
            result[14] = LibId.GetByte(0);

            // The setter limits FontHorizontalSize to 8 bits, so the low byte holds the whole
            // value.
            result[15] = FontHorizontalSize.ToInt32().GetByte(0);

            // A null format is stored back as an empty string. Calling GetBinary therefore changes
            // the property, and the record then carries no format text.
            if (DateFormat == null)
            {
                DateFormat = "";
            }
            byte length = DateFormat.Length.GetByte(0);
            // The format text occupies bytes 16 to 31, so at most 16 characters are copied. This
            // matches the StringLength(16) on DateFormat.
            if (length > 16)
            {
                length = 16;
            }

            for (int i = 0; i < length; i++)
            {
                // Each character is reduced to the low byte of its code. A character above 0xFF
                // does not survive in the record.
                result[16 + i] = DateFormat[i].ToInt32().GetByte(0);
            }


            return result;
        }

        /// <summary>
        /// Clone this Display
        /// </summary>
        /// <returns>A clone.</returns>
        public override object Clone()
        {
            // Clone builds a fresh instance through the constructor, so its defaults are set
            // first. CloneProperties then copies this instance's property values over them.
            RtcDisplay result = new RtcDisplay();
            this.CloneProperties(result);
            return result;
        }

        /// <summary>
        /// ValueType for binding an RTC Display.
        /// </summary>
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "ValueTypes")]
        public enum ValueTypes
        {
            /// <summary>
            /// Only string is allowed
            /// </summary>
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "String")]
            String = 5
        }

        /// <inheritdoc />
        public RtcDisplay()
        {
            // ValueTypes has only one member, String, so this value is the only valid one.
            ValueType = ValueTypes.String;
            DisplayVariableCode = DisplayVariableCodes.RtcDisplay;
            // InitializeProperties runs after ValueType and DisplayVariableCode are assigned, so
            // it sees those values rather than type defaults.
            InitializeProperties(this);
        }
    }
}
