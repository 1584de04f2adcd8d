/*
 * Holds the settings of a table display variable, which a property-grid designer edits and
 * GetBinary packs into a fixed 32-byte record. Most numeric setters pass the value through a
 * range-check extension before storing it; LibId does its own check and throws ArgumentException.
 * GetBinary reads the stored values together with the inherited ParameterPointer, ValuePointer and
 * Area. GetInitialValue hands the string InitialValue on with the same ValuePointer, and Clone and
 * the constructor build new instances through inherited property helpers.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Design;

using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;

using static Dorrador.Lib.AdCompiler.DisplayVariables.DisplayVariable;
using static Dorrador.Lib.HelperClasses.ExtensionMethods;

namespace Dorrador.Lib.AdCompiler.DisplayVariables {

    /// <summary>
    /// Designer variable for a grid of text or number cells. Its encoded output joins cell layout,
    /// font, colour and header flags in one record.
    /// </summary>
    [Serializable()]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_TableDisplay")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_TableDisplay")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class TableDisplay : DesignerDisplayVariable {

        /// <summary>
        /// In the flags byte of GetBinary only Text (0) leaves bit 0x40 clear, so UserDefined and
        /// Number encode the same way there.
        /// </summary>
        public enum ContentTypes {
            Text,
            UserDefined,
            Number,
        }

        /// <summary>
        /// GetBinary adds these numeric values directly into the low bits of the flags byte, so
        /// they must stay below 0x20 to avoid mixing with the ShowBorder, ContentType and
        /// FixedSpacing bits.
        /// </summary>
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(Encodings))]
        public enum Encodings {
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "Encoding_8Bit")]
            _8Bit = 0,
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "Encoding_GB2312")]
            GB2312 = 1,
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "Encoding_GBK")]
            GBK = 2,
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "Encoding_BIG5")]
            BIG5 = 3,
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "Encoding_SJIS")]
            SJIS = 4,
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "Encoding_UNICODE")]
            UNICODE = 5,
        }

        /// <summary>
        /// String is the only member, and the constructor assigns it. Its value 5 is part of the
        /// declaration.
        /// </summary>
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(ValueTypes))]
        public enum ValueTypes {
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), nameof(ValueTypes.String))]
            String = 5
        }

        /// <summary>
        /// Backing fields for the validated properties below. Until something assigns them they
        /// hold the language defaults: 0, Encodings._8Bit and ContentTypes.Text.
        /// </summary>
        int _fontColor;
        int _fontHorizontalSize;
        int _fontVerticalSize;
        int _libId;
        Encodings _fontEncoding;
        int _borderColor;
        int _columnCount;
        int _rowCount;
        int _cellLength;
        ContentTypes _contentType;
        int _firstColumn;
        int _firstRow;

        /// <summary>
        /// Accepts 0 through 127 or the value -1, the same span the Range attribute shows. Anything
        /// else throws before the field changes.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(LibId))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(LibId))]
        [Range(-1, 127)]
        [TypeConverter(typeof(FontLibrarySelector))]
        [PropertyOrder(200)]
        public int LibId {
            get => _libId;
            set {
                if ((value >= 0 && value <= 127) || value == -1) {
                    _libId = value;
                }
                else {
                    throw new ArgumentException();
                }
            }
        }

        /// <summary>
        /// Stored as a plain int but written to the record as one byte, which is why the setter
        /// limits it to an 8-bit range.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(FontHorizontalSize))]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), nameof(FontHorizontalSize))]
        [Range(0, 0xFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(210)]
        public int FontHorizontalSize {
            get => _fontHorizontalSize;
            set {
                value.Check8BitRange();
                _fontHorizontalSize = value;
            }
        }


        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(FontVerticalSize))]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), nameof(FontVerticalSize))]
        [Range(0, 0xFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(220)]
        public int FontVerticalSize {
            get => _fontVerticalSize;
            set {
                value.Check8BitRange();
                _fontVerticalSize = value;
            }
        }

        /// <summary>
        /// The cast to int runs first so the enum is range-checked as a number, and the second
        /// check tests it against the declared Encodings members.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(FontEncoding))]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), nameof(FontEncoding))]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(230)]
        public Encodings FontEncoding {
            get => _fontEncoding;
            set {
                ((int)value).Check8BitRange();
                value.CheckContainedByEnum(typeof(Encodings));
                _fontEncoding = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(FixedSpacing))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(FixedSpacing))]
        [PropertyOrder(240)]
        public bool FixedSpacing { get; set; }

        /// <summary>
        /// A 16-bit colour value. GetBinary writes it as two bytes, byte 1 first and then byte 0.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(FontColor))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(FontColor))]
        [Range(0, 0xFFFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(ColorPickUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(250)]
        public int FontColor {
            get => _fontColor;
            set {
                value.Check16BitRange();
                _fontColor = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(BorderColor))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(BorderColor))]
        [Range(0, 0xFFFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(ColorPickUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(260)]
        public int BorderColor {
            get => _borderColor;
            set {
                value.Check16BitRange();
                _borderColor = value;
            }
        }

        /// <summary>
        /// Written as a single byte. The Range attribute says 1 to 0xFF, but the setter only calls
        /// the 8-bit check.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(ColumnCount))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(ColumnCount))]
        [Range(1, 0xFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(270)]
        public int ColumnCount {
            get => _columnCount;
            set {
                value.Check8BitRange();
                _columnCount = value;
            }
        }

        /// <summary>
        /// Same handling as ColumnCount: the value is stored after the 8-bit check and written as
        /// one byte in the record.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(RowCount))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(RowCount))]
        [Range(1, 0xFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(280)]
        public int RowCount {
            get => _rowCount;
            set {
                value.Check8BitRange();
                _rowCount = value;
            }
        }

        /// <summary>
        /// Written as one byte after ColumnCount and RowCount in the record.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(FirstColumn))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(FirstColumn))]
        [Range(0, 255)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(290)]
        public int FirstColumn {
            get => _firstColumn;
            set {
                value.Check8BitRange();
                _firstColumn = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(FirstRow))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(FirstRow))]
        [Range(0, 255)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(300)]
        public int FirstRow {
            get => _firstRow;
            set {
                value.Check8BitRange();
                _firstRow = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(ShowColumnHeader))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(ShowColumnHeader))]
        [PropertyOrder(310)]
        public bool ShowColumnHeader { get; set; }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(ShowRowHeader))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(ShowRowHeader))]
        [PropertyOrder(320)]
        public bool ShowRowHeader { get; set; }

        /// <summary>
        /// The Range attribute stops at 0x7F, but the setter calls the general 8-bit check. The
        /// value takes one byte just before the flags byte.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(CellLength))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(CellLength))]
        [Range(0, 0x7F)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(330)]
        public int CellLength {
            get => _cellLength;
            set {
                value.Check8BitRange();
                _cellLength = value;
            }
        }

        /// <summary>
        /// Checked the same way as FontEncoding. In GetBinary only whether it is zero matters.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(ContentType))]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), nameof(ContentType))]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(340)]
        public ContentTypes ContentType {
            get => _contentType;
            set {
                ((int)value).Check8BitRange();
                value.CheckContainedByEnum(typeof(ContentTypes));
                _contentType = value;
            }
        }

        /// <summary>
        /// GetBinary stores the inverse: bit 0x20 is set when this is false.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(ShowBorder))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(ShowBorder))]
        [PropertyOrder(350)]
        public bool ShowBorder { get; set; }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(ValueType))]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), nameof(ValueType))]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(360)]
        public ValueTypes ValueType { get; set; }

        /// <summary>
        /// Sent out unchanged by GetInitialValue. A null here becomes an empty string the first
        /// time GetInitialValue runs.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), nameof(InitialValue))]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), nameof(InitialValue))]
        [InvalidatingValue("-$")]
        [Editor(typeof(TextQuickUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(370)]
        public string InitialValue { get; set; }

        /// <summary>
        /// Builds the record in a fixed order: two constant bytes, ParameterPointer, two more
        /// constants, ValuePointer, five single-byte layout values, one flags byte, the four area
        /// coordinates, BorderColor, FontColor, LibId twice, both font sizes and both header flags,
        /// for 32 bytes in all. Every 16-bit value is written byte 1 then byte 0. As a flags
        /// example, FixedSpacing true, ContentType Number, ShowBorder true and FontEncoding GBK
        /// give 0x80 + 0x40 + 0x00 + 2 = 0xC2. With FixedSpacing false, ContentType Text,
        /// ShowBorder false and _8Bit the result is 0x20.
        /// </summary>
        public override byte[] GetBinary()
        {
            return new[] {
            (byte)0x5A,
            (byte)0x22,
            ParameterPointer.GetByte(1),
            ParameterPointer.GetByte(0),
            (byte)0x00,
            (byte)0x0C,
            ValuePointer.GetByte(1),
            ValuePointer.GetByte(0),
            ColumnCount.GetByte(0),
            RowCount.GetByte(0),
            FirstColumn.GetByte(0),
            FirstRow.GetByte(0),
            CellLength.GetByte(0),
            (byte)(
                (FixedSpacing ? 0x80 : 0x00) +
                (((int)ContentType == 0 ? 0x00 : 0x40) +
                (ShowBorder ? 0x00 : 0x20) + // - Inverse of ShowBorder
                FontEncoding.ToInt32()) // FontEncoding is int32
                ).GetByte(0),
            Area.StartCoordinates.X.GetByte(1),
            Area.StartCoordinates.X.GetByte(0),
            Area.StartCoordinates.Y.GetByte(1),
            Area.StartCoordinates.Y.GetByte(0),
            Area.EndCoordinates.X.GetByte(1),
            Area.EndCoordinates.X.GetByte(0),
            Area.EndCoordinates.Y.GetByte(1),
            Area.EndCoordinates.Y.GetByte(0),
            BorderColor.GetByte(1),
            BorderColor.GetByte(0),
            FontColor.GetByte(1),
            FontColor.GetByte(0),
            LibId.GetByte(0), // Font library (0-127)
            LibId.GetByte(0), // The same value again
            FontHorizontalSize.ToInt32().GetByte(0),
            FontVerticalSize.ToInt32().GetByte(0),
            ShowColumnHeader.ToInt32().GetByte(0),
            ShowRowHeader.ToInt32().GetByte(0)
            };
        }

        /// <summary>
        /// Pairs InitialValue with ValuePointer so the caller knows where the string goes. Length
        /// is the character count, so "AB" yields 2. The value type is always String.
        /// </summary>
        public InitialValueParameters GetInitialValue()
        {
            var returnValue = new InitialValueParameters() {
                ValuePointer = ValuePointer,
            };
            // Replacing null also writes back to the property. Later calls and GetBinary callers
            // will then see an empty string instead of null.
            if (InitialValue == null)
            {
                InitialValue = "";
            }
            returnValue.Length = InitialValue.Length;
            returnValue.Value = InitialValue;
            returnValue.ValueType = InitialValueParameters.ValueTypes.String;
            return returnValue;
        }

        /// <summary>
        /// A new instance first gets the constructor defaults, and CloneProperties then writes this
        /// instance's property values over them.
        /// </summary>
        public override object Clone()
        {
            var returnValue = new TableDisplay();
            this.CloneProperties(returnValue);
            return returnValue;
        }

        /// <summary>
        /// ValueType and DisplayVariableCode are set before InitializeProperties is called, so that
        /// helper already sees both assigned.
        /// </summary>
        public TableDisplay()
        {
            ValueType = ValueTypes.String;
            DisplayVariableCode = DisplayVariableCodes.TableDisplay;
            InitializeProperties(this);
        }
    }
}
