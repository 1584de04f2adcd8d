/*
 * Models a numeric input control for a designer and turns its settings into firmware bytes.
 * Property setters store each value after an 8- or 16-bit range check from the helper extensions,
 * while the attributes supply localized labels, hex display, ordering and editors. GetBinary picks
 * a builder by firmware series letter. Each builder packs the fields into five fixed-size blocks
 * and appends them after the bytes produced by the base Control. The constructor sets the control
 * code, and Clone copies properties onto a fresh instance.
 */
using System;
using System.ComponentModel;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using System.ComponentModel.DataAnnotations;
using Dorrador.Lib.AdCompiler;
using System.Drawing.Design;
using Dorrador.Lib.AdCompiler.UiTypeEditorDelegators;

namespace Dorrador.Lib.AdCompiler.Controls
{
    /// <summary>
    /// Each AdVersion entry pairs a series letter with a Modbus type and a version string. The
    /// letters "D", "V" and "J" are the same strings GetBinary switches on, and "D" is listed under
    /// all three Modbus types.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(ControlPropertyNames), "Control_NumericInput")]
    [LocalizedDescription(typeof(ControlPropertyDescriptions), "Control_NumericInput")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class NumericInput : DesignerControl
    {
        /// <summary>
        /// The builders reduce this to one byte that is 0 for Black and 1 for any other member, so
        /// White and Red produce identical output.
        /// </summary>
        public enum CursorColors
        {
            Black,
            White,
            Red
        }

        /// <summary>
        /// The explicit numbers are written directly as the value-type byte, so renumbering or
        /// reordering members changes the binary. The ValueType setter rejects values outside this
        /// set.
        /// </summary>
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "ValueTypes")]
        public enum ValueTypes
        {
            [LocalizedDescription(typeof(ControlPropertyNames), "TwoBytes")]
            TwoBytes = 0,
            [LocalizedDescription(typeof(ControlPropertyNames), "FourBytes")]
            FourBytes = 1,
            [LocalizedDescription(typeof(ControlPropertyNames), "HighByte")]
            HighByte = 2,
            [LocalizedDescription(typeof(ControlPropertyNames), "LowByte")]
            LowByte = 3,
            [LocalizedDescription(typeof(ControlPropertyNames), "EightBytes")]
            EightBytes = 4,
        }

        private int _valuePointer;
        private ValueTypes _valueType;
        /// <summary>
        /// The coordinate and area fields are created here, so the builders have values to read
        /// even if their setters are never called.
        /// </summary>
        private Coordinates _cursorTopRightPoint = new Coordinates(0, 0);
        private int _integerDigits;
        private int _decimalDigits;
        private int _fontColor;
        private int _libId;
        private int _fontHorizontalSize;
        private int _sourcePicId;
        private Area _sourceArea = new Area(0, 0, 1, 1);
        private Coordinates _targetTopLeftPoint = new Coordinates(0, 0);
        /// <summary>
        /// The range bounds cover the full int range and are written as four bytes each.
        /// </summary>
        private int _rangeMin;
        private int _rangeMax;

        #region Properties
        /// <summary>
        /// The setter calls Check16BitRange, and the narrower Range attribute is not applied by the
        /// setter itself. The value is written as GetByte(1) then GetByte(0). If GetByte(n) returns
        /// the n-th byte from the low end, 0x1234 gives 0x12 then 0x34.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "ValuePointer")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "ValuePointer")]
        [Range(0, 28671)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(300)]
        public int ValuePointer
        {
            get { return _valuePointer; }
            set
            {
                value.Check16BitRange();
                _valuePointer = value;
            }
        }

        /// <summary>
        /// Only GetByte(0) is serialized, so the one-byte slot holds whatever passes
        /// Check8BitRange, even though the attribute advertises 0 to 127.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "LibId")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "LibId")]
        [Range(0, 127)]
        [TypeConverter(typeof(FontLibrarySelector))]
        [PropertyOrder(310)]
        public int LibId
        {
            get { return _libId; }
            set
            {
                value.Check8BitRange();
                _libId = value;
            }
        }

        /// <summary>
        /// Written as one byte, right after LibId in the cursor and font block.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "FontHorizontalSize")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "FontHorizontalSize")]
        [Range(0, 255)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(320)]
        public int FontHorizontalSize
        {
            get { return _fontHorizontalSize; }
            set
            {
                value.Check8BitRange();
                _fontHorizontalSize = value;
            }
        }

        /// <summary>
        /// Written as two bytes, GetByte(1) first. The color-picker editor fills the same 16-bit
        /// integer the setter checks.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "FontColor")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "FontColor")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(ColorPickUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(330)]
        public int FontColor
        {
            get { return _fontColor; }
            set
            {
                value.Check16BitRange();
                _fontColor = value;
            }
        }

        /// <summary>
        /// No setter check, so an undefined cast value is stored. The builders then turn any
        /// nonzero value into 1.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "CursorColor")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "CursorColor")]
        [PropertyOrder(340)]
        public CursorColors CursorColor { get; set; }

        [LocalizedDisplayName(typeof(ControlPropertyNames), "SourceOnOtherPicId")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "SourceOnOtherPicId")]
        [PropertyOrder(350)]
        [Browsable(false)]
        public bool SourceOnOtherPicId { get; set; }

        /// <summary>
        /// Written as two bytes right after the 0xFE, 0x01 pair that opens the source block. The
        /// setter checks only 16 bits, not the attribute's 32767 limit.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "SourcePicId")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "SourcePicId")]
        [Range(0, 32767)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(PicIdUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(360)]
        public int SourcePicId
        {
            get { return _sourcePicId; }
            set
            {
                value.Check16BitRange();
                _sourcePicId = value;
            }
        }

        /// <summary>
        /// Check16BitRange is called on the whole Area. The builders write start X, start Y, end X
        /// and end Y, each as two bytes: eight bytes in all.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "SourceArea")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "SourceArea")]
        [TypeConverter(typeof(AreaConverter))]
        [Editor(typeof(AreaUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(370)]
        public Area SourceArea
        {
            get { return _sourceArea; }
            set
            {
                value.Check16BitRange();
                _sourceArea = value;
            }
        }

        /// <summary>
        /// Fills the last four bytes of the source block, X then Y, each high index first.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "TargetTopLeftPoint")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "TargetTopLeftPoint")]
        [TypeConverter(typeof(CoordinateConverter))]
        [Editor(typeof(CoordinatesUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(380)]
        public Coordinates TargetTopLeftPoint
        {
            get { return _targetTopLeftPoint; }
            set
            {
                value.Check16BitRange();
                _targetTopLeftPoint = value;
            }
        }

        /// <summary>
        /// Forms the first four bytes of the cursor and font block. The display key differs from
        /// the property name, so renaming either one does not affect the other.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "CursorTopLeftPoint")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "CursorTopLeftPoint")]
        [TypeConverter(typeof(CoordinateConverter))]
        [Editor(typeof(CoordinatesUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(390)]
        public Coordinates CursorTopRightPoint
        {
            get { return _cursorTopRightPoint; }
            set
            {
                value.Check16BitRange();
                _cursorTopRightPoint = value;
            }
        }

        /// <summary>
        /// IntegerDigits and DecimalDigits each take one byte, directly after the value-type byte.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "IntegerDigits")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "IntegerDigits")]
        [Range(0, 255)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(400)]
        public int IntegerDigits
        {
            get { return _integerDigits; }
            set
            {
                value.Check8BitRange();
                _integerDigits = value;
            }
        }

        [LocalizedDisplayName(typeof(ControlPropertyNames), "DecimalDigits")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "DecimalDigits")]
        [Range(0, 255)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(410)]
        public int DecimalDigits
        {
            get { return _decimalDigits; }
            set
            {
                value.Check8BitRange();
                _decimalDigits = value;
            }
        }

        /// <summary>
        /// Written as 1 or 0 in the last byte of the cursor and font block.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "ShowCharacters")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "ShowCharacters")]
        [PropertyOrder(420)]
        public bool ShowCharacters { get; set; }

        /// <summary>
        /// Written as 0xFF when true and 0x00 when false, in the byte after the 0xFE that opens the
        /// range-min block.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "LimitRange")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "LimitRange")]
        [PropertyOrder(430)]
        public bool LimitRange { get; set; }

        /// <summary>
        /// The setter accepts any int and never compares it to RangeMin, so RangeMin &gt; RangeMax
        /// is stored as is. HexDigits(4) only affects display, while four bytes are serialized.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "RangeMax")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "RangeMax")]
        [Range(int.MinValue, int.MaxValue)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(440)]
        public int RangeMax
        {
            get { return _rangeMax; }
            set
            {
                _rangeMax = value;
            }
        }

        /// <summary>
        /// Serialized from GetByte(3) down to GetByte(0), right after the LimitRange byte.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "RangeMin")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "RangeMin")]
        [Range(int.MinValue, int.MaxValue)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(450)]
        public int RangeMin
        {
            get { return _rangeMin; }
            set
            {
                _rangeMin = value;
            }
        }

        /// <summary>
        /// Two checks run in order. A cast such as (ValueTypes)7 passes the 8-bit check and is left
        /// to CheckContainedByEnum.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "ValueType")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "ValueType")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(460)]
        public ValueTypes ValueType
        {
            get { return _valueType; }
            set
            {
                ((int)(value)).Check8BitRange();
                value.CheckContainedByEnum(typeof(ValueTypes));
                _valueType = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only "V" reaches the V-series builder. "D", "J", any other string and null all go to the
        /// D-series builder, because a null string in a switch falls to default.
        /// </summary>
        public override byte[] GetBinary(string firmwareSeries = null)
        {
            byte[] result;

            switch (firmwareSeries)
            {
                case "V":
                    result = GetBinaryVSeries(firmwareSeries);
                    break;
                case "D":
                    result = GetBinaryDSeries(firmwareSeries);
                    break;
                case "J":
                    result = GetBinaryDSeries(firmwareSeries);
                    break;
                default:
                    result = GetBinaryDSeries(firmwareSeries);
                    break;
            }
            return result;
        }

        public override byte[] GetBinaryDSeries(string firmwareSeries = null)
        {
            // Six bytes: 0xFE, the pointer as two bytes, then the value type, integer digits and
            // decimal digits as one byte each.
            byte[] ptrValueTypeDigits =
                    { 0xFE, ValuePointer.GetByte(1), ValuePointer.GetByte(0),
                      (byte)ValueType, IntegerDigits.GetByte(0), DecimalDigits.GetByte(0) };

            // Ten bytes: cursor X and Y (two each), font color (two), library id, horizontal size,
            // the cursor color flag and the show-characters flag.
            byte[] cursorAndFont =
                    { CursorTopRightPoint.X.GetByte(1), CursorTopRightPoint.X.GetByte(0),
                            CursorTopRightPoint.Y.GetByte(1), CursorTopRightPoint.Y.GetByte(0),
                            FontColor.GetByte(1), FontColor.GetByte(0), LibId.GetByte(0),
                            FontHorizontalSize.GetByte(0), (byte)((int)CursorColor > 0 ? 1 : 0),
                            (byte) (ShowCharacters ? 1 : 0) };
            // Sixteen bytes: 0xFE, 0x01, picture id (2), source area (8) and target point (4).
            byte[] sourceAreaAndTargetCoordinates =
                    { 0xFE, 01, SourcePicId.GetByte(1), SourcePicId.GetByte(0), SourceArea.StartCoordinates.X.GetByte(1),
                                SourceArea.StartCoordinates.X.GetByte(0), SourceArea.StartCoordinates.Y.GetByte(1),
                                SourceArea.StartCoordinates.Y.GetByte(0), SourceArea.EndCoordinates.X.GetByte(1),
                                SourceArea.EndCoordinates.X.GetByte(0), SourceArea.EndCoordinates.Y.GetByte(1),
                                SourceArea.EndCoordinates.Y.GetByte(0), TargetTopLeftPoint.X.GetByte(1), TargetTopLeftPoint.X.GetByte(0),
                                TargetTopLeftPoint.Y.GetByte(1), TargetTopLeftPoint.Y.GetByte(0) };
            // Six bytes: 0xFE, the limit flag and the four-byte minimum.
            byte[] rangeMin = { 0xFE, (byte)(LimitRange ? 0xFF : 0x00), RangeMin.GetByte(3),
                                RangeMin.GetByte(2), RangeMin.GetByte(1), RangeMin.GetByte(0)};
            // Ten bytes: the four-byte maximum followed by six zero bytes. The five blocks
            // together always add 6 + 10 + 16 + 6 + 10 = 48 bytes after the base bytes.
            byte[] rangeMax = { RangeMax.GetByte(3), RangeMax.GetByte(2), RangeMax.GetByte(1), RangeMax.GetByte(0),
                                0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            // A base call is not virtual, so this runs Control's GetBinary and does not loop back
            // into this class's series switch.
            byte[] result = base.GetBinary(firmwareSeries);

            // The order of this array is the byte layout: base bytes first, then the blocks in the
            // sequence read by the firmware series. Swapping entries changes the output.
            result = new byte[][] { result, ptrValueTypeDigits, cursorAndFont, sourceAreaAndTargetCoordinates, rangeMin, rangeMax }.ConcatenateByteArrays();

            return result;
        }

        /// <summary>
        /// Builds the same five blocks, with the same sizes and order, as the D-series builder. A
        /// V-specific layout change must be made here, because GetBinary sends "V" nowhere else.
        /// </summary>
        public override byte[] GetBinaryVSeries(string firmwareSeries = null)
        {
            byte[] ptrValueTypeDigits =
                    { 0xFE, ValuePointer.GetByte(1), ValuePointer.GetByte(0),
                      (byte)ValueType, IntegerDigits.GetByte(0), DecimalDigits.GetByte(0) };

            byte[] cursorAndFont =
                    { CursorTopRightPoint.X.GetByte(1), CursorTopRightPoint.X.GetByte(0),
                            CursorTopRightPoint.Y.GetByte(1), CursorTopRightPoint.Y.GetByte(0),
                            FontColor.GetByte(1), FontColor.GetByte(0), LibId.GetByte(0),
                            FontHorizontalSize.GetByte(0), (byte)((int)CursorColor > 0 ? 1 : 0),
                            (byte) (ShowCharacters ? 1 : 0) };

            byte[] sourceAreaAndTargetCoordinates =
                    { 0xFE, 01, SourcePicId.GetByte(1), SourcePicId.GetByte(0), SourceArea.StartCoordinates.X.GetByte(1),
                                SourceArea.StartCoordinates.X.GetByte(0), SourceArea.StartCoordinates.Y.GetByte(1),
                                SourceArea.StartCoordinates.Y.GetByte(0), SourceArea.EndCoordinates.X.GetByte(1),
                                SourceArea.EndCoordinates.X.GetByte(0), SourceArea.EndCoordinates.Y.GetByte(1),
                                SourceArea.EndCoordinates.Y.GetByte(0), TargetTopLeftPoint.X.GetByte(1), TargetTopLeftPoint.X.GetByte(0),
                                TargetTopLeftPoint.Y.GetByte(1), TargetTopLeftPoint.Y.GetByte(0) };
            byte[] rangeMin = { 0xFE, (byte)(LimitRange ? 0xFF : 0x00), RangeMin.GetByte(3),
                                RangeMin.GetByte(2), RangeMin.GetByte(1), RangeMin.GetByte(0)};
            byte[] rangeMax = { RangeMax.GetByte(3), RangeMax.GetByte(2), RangeMax.GetByte(1), RangeMax.GetByte(0),
                                0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            // This is also Control's own GetBinary, not this class's override.
            byte[] result = base.GetBinary(firmwareSeries);

            result = new byte[][] { result, ptrValueTypeDigits, cursorAndFont, sourceAreaAndTargetCoordinates, rangeMin, rangeMax }.ConcatenateByteArrays();

            return result;
        }

        /// <summary>
        /// CloneProperties is called with the new instance as its argument to fill it from this
        /// control. The clone is typed NumericInput, so the series-specific builders stay available
        /// on it.
        /// </summary>
        public override object Clone()
        {
            var result = new NumericInput();
            this.CloneProperties(result);
            return result;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// ControlCode is assigned before InitializeProperties runs, so that call sees the
        /// NumericInput code already set.
        /// </summary>
        public NumericInput()
        {
            ControlCode = ControlCodes.NumericInput;
            InitializeProperties(this);
        }
        #endregion
    }
}
