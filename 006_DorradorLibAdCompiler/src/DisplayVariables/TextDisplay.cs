/*
 * Models a text display object for a designer property grid. Each setting is a property whose
 * attributes give its localized label, grid order, allowed range and hex or editor presentation,
 * and most setters pass the value through a range check before storing it in a private field.
 * GetBinary packs these settings, the inherited pointers and the area into a fixed 32-byte record.
 * GetInitialValue builds the matching text payload, sized by TextLength. The constructor fixes
 * ValueType and DisplayVariableCode before InitializeProperties runs, and Clone builds a fresh
 * instance and copies properties onto it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Design;
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;

namespace Dorrador.Lib.AdCompiler.DisplayVariables
{
    /// <summary>
    /// Displays a text object.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.DisplayVariable_TextDisplay))]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(DisplayVariablePropertyNames.DisplayVariable_TextDisplay))]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")] 
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None,"7.1")]
    public class TextDisplay : DesignerDisplayVariable
    {
        /// <summary>
        /// Backing fields start at zero. _letterSpacing backs CharacterSpacing despite its name,
        /// and _fontEncoding starts as _8Bit because that member is 0.
        /// </summary>
        private int _letterSpacing;
        private int _lineSpacing;
        private int _fontColor;
        private int _textLength;
        private int _fontHorizontalSize;
        private int _fontVerticalSize;
        private int _libId;
        private Encodings _fontEncoding;

        /// <summary>
        /// Chooses a font library through FontLibrarySelector. LibId is written into GetBinary as
        /// two bytes, both taken from GetByte(0).
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.LibId))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(DisplayVariablePropertyDescriptions.LibId))]
        [System.ComponentModel.DataAnnotations.Range(-1, 127)]
        [System.ComponentModel.TypeConverter(typeof(FontLibrarySelector))]
        [PropertyOrder(200)]
        public int LibId
        {
            get => _libId;
            set
            {
                // Admits 0 through 127 plus the single outside value -1, which matches Range(-1,
                // 127). For example, 128 or -2 reaches the throw before assignment, so the field
                // keeps its old value.
                if (value is < 0 or > 127)
                {
                    if (value != -1)
                        throw new ArgumentException();
                }
                _libId = value;
            }
        }

        /// <summary>
        /// The Range attribute and two hex digits describe a 0–255 value. Only GetByte(0) of it
        /// goes into the binary record, and the setter defers validation to Check8BitRange.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.FontHorizontalSize))]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.FontHorizontalSize))]
        [System.ComponentModel.DataAnnotations.Range(0, 255)]
        [System.ComponentModel.TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(210)]
        public int FontHorizontalSize
        {
            get => _fontHorizontalSize;
            set
            {
                ExtensionMethods.Check8BitRange(value);
                _fontHorizontalSize = value;
            }
        }

        /// <summary>
        /// Same rules as FontHorizontalSize. Its byte follows the horizontal size in the binary
        /// record.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.FontVerticalSize))]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.FontVerticalSize))]
        [System.ComponentModel.DataAnnotations.Range(0, 255)]
        [System.ComponentModel.TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(220)]
        public int FontVerticalSize
        {
            get => _fontVerticalSize;
            set
            {
                ExtensionMethods.Check8BitRange(value);
                _fontVerticalSize = value;
            }
        }


        /// <summary>
        /// The values 0 through 5 are added directly to the flag byte in GetBinary, so they must
        /// stay below 0x80, which FixedSpacing uses.
        /// </summary>
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "Encodings")]
        public enum Encodings
        {
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.Encoding_8Bit))]
            _8Bit=0,
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.Encoding_GB2312))]
            GB2312=1,
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.Encoding_GBK))]
            GBK=2,
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.Encoding_BIG5))]
            BIG5=3,
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.Encoding_SJIS))]
            SJIS=4,
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.Encoding_UNICODE))]
            UNICODE=5
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.FontEncoding))]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.FontEncoding))]
        [System.ComponentModel.TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(230)]
        public Encodings FontEncoding
        {
            get => _fontEncoding;
            set
            {
                // Two checks run before storing. The cast value goes through the 8-bit helper,
                // then its membership in Encodings is checked. The second check covers cases that
                // 8 bits alone would not: (Encodings)9 fits a byte but is not a member.
                ExtensionMethods.Check8BitRange((int)value);
                ExtensionMethods.CheckContainedByEnum(value, typeof (Encodings));
                _fontEncoding = value;
            }
            
        }
        
        /// <summary>
        /// A 16-bit value shown as four hex digits and picked with ColorPickUiEditor. GetBinary
        /// writes it as GetByte(1) then GetByte(0), right after the first copy of the start
        /// coordinates.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.FontColor))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(DisplayVariablePropertyDescriptions.FontColor))]
        [System.ComponentModel.DataAnnotations.Range(0, 65535)]
        [System.ComponentModel.TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [System.ComponentModel.Editor(typeof(ColorPickUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(240)]
        public int FontColor
        {
            get => _fontColor;
            set
            {
                ExtensionMethods.Check16BitRange(value);
                _fontColor = value;
            }
        }

        /// <summary>
        /// TextLength feeds both the binary record and GetInitialValue, where it is the payload
        /// length and the padding target. Its 0–65535 range matches the StringLength limit on
        /// InitialValue.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.TextLength))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(DisplayVariablePropertyDescriptions.TextLength))]
        [System.ComponentModel.DataAnnotations.Range(0, 65535)]
        [System.ComponentModel.TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(250)]
        public int TextLength
        {
            get => _textLength;
            set
            {
                ExtensionMethods.Check16BitRange(value);
                _textLength = value;
            }
        }


        /// <summary>
        /// A plain auto-property with no check. When true it adds 0x80 to the flag byte in
        /// GetBinary.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.FixedSpacing))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(DisplayVariablePropertyDescriptions.FixedSpacing))]
        [PropertyOrder(260)]
        public bool FixedSpacing
        {
            get;
            set;
        }

        /// <summary>
        /// Written as one byte after the flag byte in GetBinary, and checked by the 8-bit helper
        /// like the font sizes.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.CharacterSpacing))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(DisplayVariablePropertyDescriptions.CharacterSpacing))]
        [System.ComponentModel.DataAnnotations.Range(0, 255)]
        [System.ComponentModel.TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(270)]
        public int CharacterSpacing
        {
            get => _letterSpacing;

            set
            {
                ExtensionMethods.Check8BitRange(value);
                _letterSpacing = value;
            }
        }

        /// <summary>
        /// Occupies the last byte before the trailing 0x00 in the binary record.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.LineSpacing))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(DisplayVariablePropertyDescriptions.LineSpacing))]
        [System.ComponentModel.DataAnnotations.Range(0, 255)]
        [System.ComponentModel.TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(280)]
        public int LineSpacing
        {
            get => _lineSpacing;
            set
            {
                ExtensionMethods.Check8BitRange(value);
                _lineSpacing = value;
            }
        }

        /// <summary>
        /// Neither GetBinary nor GetInitialValue reads this property. The payload type comes from
        /// InitialValueParameters' own enum instead.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.ValueType))]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.ValueType))]
        [System.ComponentModel.TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(290)]
        public ValueTypes ValueType
        {
            get;
            set;
        }

        /// <summary>
        /// String = 0x05 is the only member, so 0, the default of any enum field, is not a defined
        /// value here. This is why the constructor assigns String explicitly.
        /// </summary>
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "ValueTypes")]
        public enum ValueTypes
        {
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.String))]
            String=0x05
        }
        

        /// <summary>
        /// Text edited through TextQuickUiEditor and capped at 65535 characters. GetInitialValue
        /// may overwrite a null value here with an empty string.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(DisplayVariablePropertyNames.InitialValue))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(DisplayVariablePropertyDescriptions.InitialValue))]
        [InvalidatingValue("-$")]
        [System.ComponentModel.Editor(typeof(TextQuickUiEditor), typeof(UITypeEditor))]
        [System.ComponentModel.DataAnnotations.StringLength(65535)]
        [PropertyOrder(300)]
        public string InitialValue
        {
            get; set;
        }

        /// <summary>
        /// Returns the binary information for this object.
        /// </summary>
        /// <returns>Byte array for the display variable.</returns>
        public override byte[] GetBinary()
        {
            // Each 16-bit value is emitted as GetByte(1) followed by GetByte(0), while LibId, the
            // font sizes and the spacings contribute only GetByte(0). The record is 6 header bytes
            // plus 26 data bytes, and 0x0D matches those 26 bytes read as 13 two-byte words. For
            // the flag byte, FixedSpacing true with GBK (2) gives 0x80 + 2 = 0x82, while
            // FixedSpacing false with UNICODE gives 0x05.
            return new byte[]
            {
                0x5A,
                0x11, 

                ParameterPointer.GetByte(1), 
                ParameterPointer.GetByte(0), 
                0x00, 
                0x0D, // 13 bytes in this package
                
                ValuePointer.GetByte(1), 
                ValuePointer.GetByte(0), 

                Area.StartCoordinates.X.GetByte(1),
                Area.StartCoordinates.X.GetByte(0),
                Area.StartCoordinates.Y.GetByte(1),
                Area.StartCoordinates.Y.GetByte(0),

                FontColor.GetByte(1),
                FontColor.GetByte(0),

                Area.StartCoordinates.X.GetByte(1),
                Area.StartCoordinates.X.GetByte(0),

                Area.StartCoordinates.Y.GetByte(1),
                Area.StartCoordinates.Y.GetByte(0),
                Area.EndCoordinates.X.GetByte(1),
                Area.EndCoordinates.X.GetByte(0),
                Area.EndCoordinates.Y.GetByte(1),
                Area.EndCoordinates.Y.GetByte(0),

                TextLength.GetByte(1),
                TextLength.GetByte(0),
                LibId.GetByte(0),
                LibId.GetByte(0),
                FontHorizontalSize.ToInt32().GetByte(0),
                FontVerticalSize.ToInt32().GetByte(0),

                ((FixedSpacing ? 0x80 : 0x00) + FontEncoding.ToInt32()).GetByte(0),
                CharacterSpacing.GetByte(0),
                LineSpacing.GetByte(0),
                0x00
            };
        }



        /// <summary>
        /// Builds the payload that pairs with GetBinary: the same ValuePointer, a length of
        /// TextLength and the text as a string. Calling it can change InitialValue itself.
        /// </summary>
        public InitialValueParameters GetInitialValue()
        {
            var initialValue = new InitialValueParameters()
            {
                ValuePointer = ValuePointer
            };

            // A null InitialValue is replaced in the property itself, not only in the result.
            // After this call the object holds an empty string.
            if (InitialValue == null)
                InitialValue = string.Empty;


            // The display (and the import) reads TextLength bytes at the value pointer, up to the
            // first 0x00 or 0xFF, so the text is written cut or zero-padded to TextLength
            // characters, one byte each whichever FontEncoding is selected.
            initialValue.Length = TextLength;

            // PadRight only lengthens the string. For example, "AB" with TextLength 5 becomes "AB"
            // plus three '\0', while a string already at least TextLength characters long comes
            // back unchanged.
            initialValue.Value = InitialValue.PadRight(TextLength, '\0');

            // Always String, whatever the ValueType property holds.
            initialValue.ValueType = InitialValueParameters.ValueTypes.String;

            return initialValue;
        }
        
        
        /// <summary>
        /// The new instance first runs the constructor, so its ValueType, DisplayVariableCode and
        /// InitializeProperties defaults are in place before CloneProperties is called with it.
        /// </summary>
        public override object Clone()
        {
            var t = new TextDisplay();
            this.CloneProperties(t);
            return t;
        }

        /// <summary>
        /// Class constructor, sets the default display code for a text object.
        /// </summary>
        public TextDisplay()
        {
            // Without this assignment the field would hold 0, which is not a member of ValueTypes.
            ValueType = ValueTypes.String;

            DisplayVariableCode = DisplayVariableCodes.TextDisplay;
            
            // Runs last, after both fixed values above have been assigned.
            InitializeProperties(this);
        }
    }
}
