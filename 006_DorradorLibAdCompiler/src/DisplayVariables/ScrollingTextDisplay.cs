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
    /// Scrolling text display. This display scrolls text in one direction. like in an LED display.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_ScrollingTextDisplay")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_ScrollingTextDisplay")]
    [AdVersion("D", Constants.ModbusTypes.None, "6.5")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.5")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.5")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    public class ScrollingTextDisplay : DesignerDisplayVariable
    {
        private int _characterSpacing;
        private int _lineSpacing;
        private int _fontColor;
        private int _textLength;
        private int _fontHorizontalSize;
        private int _fontVerticalSize;
        private int _libId;
        private Encodings _fontEncoding;

        /// <summary>
        /// Text alignment
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "TextAlignment")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "TextAlignment")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(200)]
        public TextAlignments TextAlignment { get; set; }

        /// <summary>
        /// The direction of the scrolling.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "ScrollingMode")]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), "ScrollingMode")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(210)]
        public ScrollingModes ScrollingMode { get; set; }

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
                // FontColor is written into two record bytes, so it must fit in 16 bits.
                value.Check16BitRange();
                _fontColor = value;
            }
        }

        /// <summary>
        /// The library ID to use for the string displayed.
        /// A value of '-1' means that no library should be used, this frees up some precious space in the display.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "LibId")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "LibId")]
        [Range(-1, 127)]
        [PropertyOrder(230)]
        [TypeConverter(typeof(FontLibrarySelector))]
        public int LibId
        {
            get => _libId;
            set
            {
                // Valid values are 0 to 127, plus -1 meaning no library. Any other value throws,
                // and the stored value stays unchanged.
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
        [PropertyOrder(240)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        public int FontHorizontalSize
        {
            get => _fontHorizontalSize;
            set
            {
                // FontHorizontalSize fills one record byte, so it is limited to 8 bits.
                value.Check8BitRange();
                _fontHorizontalSize = value;
            }
        }

        /// <summary>
        /// Vertical size of the font. Only x1,x2,x3 and x4 are allowed. This available fonts are dependend on the selected library id.
        /// Example: If font vertical size is set to '0' (1x) the font will probably look like in the editor, only bigger.
        /// If the font size does not match available sizes, it will be scaled by the HMI.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">value;VerticalFontSize can only be values between 0 and 255.</exception>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "FontVerticalSize")]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), "FontVerticalSize")]
        [Range(0, 255)]
        [PropertyOrder(250)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        public int FontVerticalSize
        {
            get => _fontVerticalSize;
            set
            {
                // FontVerticalSize fills one record byte, so it is limited to 8 bits.
                value.Check8BitRange();
                _fontVerticalSize = value;
            }
        }

        /// <summary>
        /// Font encoding:
        /// 8-bit (ASCII), GB2312, GBK, BIG5, SJIS or UNICODE.
        /// This option should always be `8bit`, unless for fonts, you are certain of what you are doing.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "FontEncoding")]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), "FontEncoding")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(260)]
        public Encodings FontEncoding
        {
            get => _fontEncoding;
            set
            {
                ((int) value).Check8BitRange();
                // Both checks must pass before the value is stored. The 8-bit check keeps the
                // value within one record byte. The enum check rejects integers cast to Encodings
                // that match no defined member.
                value.CheckContainedByEnum(typeof(Encodings));
                _fontEncoding = value;
            }
        }

        /// <summary>
        /// Sets if the spacing is determined by the font's space width or is fixed.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "FixedSpacing")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "FixedSpacing")]
        [PropertyOrder(270)]
        public bool FixedSpacing { get; set; }


        /// <summary>
        /// Character spacing for pixels for cp1251 this property is disabled
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "CharacterSpacing")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "CharacterSpacing")]
        [Range(0, 255)]
        [PropertyOrder(280)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        public int CharacterSpacing
        {
            get => _characterSpacing;
            set
            {
                // CharacterSpacing is written as a single byte in the record, so values above 255
                // are rejected here.
                value.Check8BitRange();
                _characterSpacing = value;
            }
        }

        /// <summary>
        /// The value type. Only string is a valid type for this display.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "ValueType")]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), "ValueType")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(290)]
        public ValueTypes ValueType { get; set; }

        /// <summary>
        /// Inital value.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "InitialValue")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "InitialValue")]
        [InvalidatingValue("-$")]
        [Editor(typeof(TextQuickUiEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(300)]
        public string InitialValue { get; set; }

        /// <summary>
        /// Binary assembly of this display
        /// </summary>
        public override byte[] GetBinary()
        {
            // This record is 32 bytes. Multi-byte values are written high byte first. Both the
            // start and end corners of Area are included, unlike in the RTC record.
            return new byte[]
            {
                0x5A, 0x14, ParameterPointer.GetByte(1), ParameterPointer.GetByte(0), 0x00, 0x0B,
                ValuePointer.GetByte(1), ValuePointer.GetByte(0), ScrollingMode.ToInt32().GetByte(0), 0x00,
                TextAlignment.ToInt32().GetByte(0), 0x00, FontColor.GetByte(1),
                FontColor.GetByte(0), Area.StartCoordinates.X.GetByte(1), Area.StartCoordinates.X.GetByte(0),
                Area.StartCoordinates.Y.GetByte(1), Area.StartCoordinates.Y.GetByte(0), Area.EndCoordinates.X.GetByte(1),
                Area.EndCoordinates.X.GetByte(0), Area.EndCoordinates.Y.GetByte(1), Area.EndCoordinates.Y.GetByte(0),
                LibId.GetByte(0), LibId.GetByte(0), FontHorizontalSize.ToInt32().GetByte(0),
                FontVerticalSize.ToInt32().GetByte(0), ((FixedSpacing ? 1 << 7 : 0) + FontEncoding.ToInt32()).GetByte(0), CharacterSpacing.GetByte(0), 0x00,
                0x00, 0x00, 0x00
            };
        }
        /// <summary>
        /// Get the initial value of this string.
        /// </summary>
        /// <returns></returns>
        public InitialValueParameters GetInitialValue()
        {
            // ValuePointer is copied so that the initial text is tied to the same address the
            // record points at.
            InitialValueParameters result = new InitialValueParameters
            {
                ValuePointer = ValuePointer
            };
            // A null InitialValue is stored back as an empty string. A display with no text then
            // yields Length 0 instead of failing.
            if (InitialValue == null)
            {
                InitialValue = "";
            }

            // Length is the number of .NET characters in InitialValue, not a byte count in
            // FontEncoding.
            result.Length = InitialValue.Length;
            result.Value = InitialValue;
            result.ValueType = InitialValueParameters.ValueTypes.String;
            return result;
        }

        /// <summary>
        /// Clone this Display
        /// </summary>
        /// <returns>A clone.</returns>
        public override object Clone()
        {
            // The clone starts from constructor defaults. CloneProperties then overwrites them
            // with this instance's values.
            ScrollingTextDisplay result = new ScrollingTextDisplay();
            this.CloneProperties(result);
            return result;
        }

        /// <summary>
        /// Scrolling Modes
        /// </summary>
        public enum ScrollingModes
        {
            /// <summary>
            /// Right to left Scroll
            /// </summary>
            RightToLeft = 0x00,

            /// <summary>
            /// Left to right Scroll
            /// </summary>
            LeftToRight = 0x01,

            /// <summary>
            /// Top to bottom Scroll
            /// </summary>
            TopToBottom = 0x02,

            /// <summary>
            /// Bottom to top scroll
            /// </summary>
            BottomToTop = 0x03
        }

        /// <summary>
        /// Align the text in a different way
        /// </summary>
        public enum TextAlignments
        {
            /// <summary>
            /// Left Alignment
            /// Default Alignment
            /// </summary>
            Left = 0x00,

            /// <summary>
            /// Right Alignment
            /// </summary>
            Right = 0x01,

            /// <summary>
            /// Center Alignment
            /// </summary>
            Center = 0x02
        }

        /// <summary>
        /// PossibleTextencodings
        /// </summary>
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "Encodings")]
        public enum Encodings
        {
            /// <summary>
            /// 8Bit encoding. Should be the standard encoding.
            /// </summary>
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "Encoding_8Bit")]
            _8Bit = 0x00,

            /// <summary>
            /// GB2312 encoding, to use chinese symbols.
            /// </summary>
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "Encoding_GB2312")]
            GB2312 = 0x01,

            /// <summary>
            /// GBK encoding, to use chinese symbols.
            /// </summary>
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "Encoding_GBK")]
            GBK = 0x02,

            /// <summary>
            /// BIG5 encoding, to use chinese symbols.
            /// </summary>
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "Encoding_BIG5")]
            BIG5 = 0x03,

            /// <summary>
            /// SJIS encoding, to use japanese symbols.
            /// </summary>
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "Encoding_SJIS")]
            SJIS = 0x04,

            /// <summary>
            /// Unicode (2byte) encoding, to use asian symbols.
            /// </summary>
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "Encoding_UNICODE")]
            UNICODE = 0x05
        }

        /// <summary>
        /// ValueType for binding an ascii string display. This display does not foresee anything different from V-memory strings.
        /// </summary>
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "ValueTypes")]
        public enum ValueTypes
        {
            /// <summary>
            /// Only string is allowed
            /// </summary>
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "String")]
            String = 0x05
        }

        /// <inheritdoc />
        public ScrollingTextDisplay()
        {
            // Set before InitializeProperties so the only ValueTypes member is in place when that
            // call runs.
            ValueType = ValueTypes.String;
            DisplayVariableCode = DisplayVariableCodes.ScrollingTextDisplay;
            InitializeProperties(this);
        }
    }
}
