/*
 * Defines a designer control whose properties are edited in a property grid and checked when
 * assigned, then packed by GetBinary into the base control bytes followed by three 16-byte blocks.
 * Every numeric setter runs Check8BitRange or Check16BitRange on the value before storing it. The
 * area and point setters run Check16BitRange on the whole value. GetBinary does no range checks of
 * its own; it cuts each field into one or two bytes. The constructor sets ControlCode before
 * InitializeProperties runs, and Clone fills a fresh instance through CloneProperties.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Design;
using Dorrador.Lib.AdCompiler.UiTypeEditorDelegators;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;

namespace Dorrador.Lib.AdCompiler.Controls
{
    /// <summary>
    /// Opens a keyboard (SourceArea of SourcePicId, shown at TargetTopLeftPoint) and writes the
    /// typed text, up to TextLength bytes, into the variable; the text is drawn in TextArea.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(ControlPropertyNames), "Control_TextInput")]
    [LocalizedDescription(typeof(ControlPropertyDescriptions), "Control_TextInput")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class TextInput : DesignerControl
    {
        /// <summary>
        /// The record holds 0x00 for Red and 0x01 for Black.
        /// </summary>
        public enum CursorColors
        {
            Red,
            Black
        }

        private int _valuePointer;
        private int _textLength;
        private int _libId;
        private int _fontHorizontalSize;
        private int _fontVerticalSize;
        private int _fontColor;
        /// <summary>
        /// Both areas and the target point start as concrete values, so GetBinary can read their
        /// coordinates on a control whose properties were never set.
        /// </summary>
        private Area _textArea = new Area(0, 0, 1, 1);
        private int _sourcePicId;
        private Area _sourceArea = new Area(0, 0, 1, 1);
        private Coordinates _targetTopLeftPoint = new Coordinates(0, 0);

        #region Properties
        /// <summary>
        /// Two bytes in the record, high byte first, right after the first block's 0xFE marker; the
        /// grid shows it as four hex digits.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "ValuePointer")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "ValuePointer")]
        [Range(0, 0x6FFF)]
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
        /// One byte, written at byte 3 of the first block, so the setter's 8-bit check caps it at
        /// 0xFF.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "TextLength")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "TextLength")]
        [Range(0, 0xFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(310)]
        public int TextLength
        {
            get { return _textLength; }
            set
            {
                value.Check8BitRange();
                _textLength = value;
            }
        }

        [LocalizedDisplayName(typeof(ControlPropertyNames), "ReEditInput")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "ReEditInput")]
        [PropertyOrder(320)]
        public bool ReEditInput { get; set; }

        /// <summary>
        /// Picked in the grid through FontLibrarySelector; only its low byte is written, at byte 5
        /// of the first block.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "LibId")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "LibId")]
        [Range(0, 0x7F)]
        [TypeConverter(typeof(FontLibrarySelector))]
        [PropertyOrder(330)]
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
        /// Bytes 6 and 7 of the first block hold the horizontal and then the vertical size, one
        /// byte each.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "FontHorizontalSize")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "FontHorizontalSize")]
        [Range(0, 0xFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(340)]
        public int FontHorizontalSize
        {
            get { return _fontHorizontalSize; }
            set
            {
                value.Check8BitRange();
                _fontHorizontalSize = value;
            }
        }

        [LocalizedDisplayName(typeof(ControlPropertyNames), "FontVerticalSize")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "FontVerticalSize")]
        [Range(0, 0xFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(350)]
        public int FontVerticalSize
        {
            get { return _fontVerticalSize; }
            set
            {
                value.Check8BitRange();
                _fontVerticalSize = value;
            }
        }

        /// <summary>
        /// A 16-bit colour chosen with ColorPickUiEditor and written at bytes 9-10 of the first
        /// block, high byte first.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "FontColor")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "FontColor")]
        [Range(0, 0xFFFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(ColorPickUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(360)]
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
        /// An auto-property with no check. GetBinary writes 0 for Red and 1 for any other value, so
        /// an out-of-range value cast to this enum also writes 1.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "CursorColor")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "CursorColor")]
        [PropertyOrder(370)]
        public CursorColors CursorColor { get; set; }

        /// <summary>
        /// The whole area passes one Check16BitRange call. For example, a start of (0x0140, 0x00F0)
        /// becomes 01 40 00 F0 at bytes 11-14 of the first block.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "TextArea")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "TextArea")]
        [TypeConverter(typeof(AreaConverter))]
        [Editor(typeof(AreaQuickUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(380)]
        public Area TextArea
        {
            get { return _textArea; }
            set
            {
                value.Check16BitRange();
                _textArea = value;
            }
        }

        [LocalizedDisplayName(typeof(ControlPropertyNames), "UpdateInputStatus")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "UpdateInputStatus")]
        [PropertyOrder(390)]
        public bool UpdateInputStatus { get; set; }

        [LocalizedDisplayName(typeof(ControlPropertyNames), "HideCharacters")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "HideCharacters")]
        [PropertyOrder(400)]
        public bool HideCharacters { get; set; }

        /// <summary>
        /// Written as 1 or 0 at byte 5 of the second block. SourcePicId is written right after it
        /// whatever this flag holds.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "SourceOnOtherPicId")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "SourceOnOtherPicId")]
        [PropertyOrder(410)]
        public bool SourceOnOtherPicId { get; set; }

        [LocalizedDisplayName(typeof(ControlPropertyNames), "SourcePicId")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "SourcePicId")]
        [Range(0, 0x7FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(PicIdUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(420)]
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
        /// Its four coordinates fill bytes 8-15 of the second block: start before end, X before Y,
        /// high byte first.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "SourceArea")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "SourceArea")]
        [TypeConverter(typeof(AreaConverter))]
        [Editor(typeof(AreaUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(430)]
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
        /// Only bytes 1-4 of the third block carry this point, X then Y, each high byte first.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "TargetTopLeftPoint")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "TargetTopLeftPoint")]
        [TypeConverter(typeof(CoordinateConverter))]
        [Editor(typeof(CoordinatesUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(440)]
        public Coordinates TargetTopLeftPoint
        {
            get { return _targetTopLeftPoint; }
            set
            {
                value.Check16BitRange();
                _targetTopLeftPoint = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The header for the series, then three 0xFE blocks, the same in every series. The text
        /// area's start ends the first block and its end opens the second, after the 0x55 (update
        /// input status) flag; the second holds the keyboard source, the third the target point and
        /// the hide flag. ReEditInput is written as 0x00 and its absence as 0x01.
        /// </summary>
        public override byte[] GetBinary(string firmwareSeries = null)
        {
            // Sixteen bytes in fixed order: marker, pointer, text length, re-edit flag, font id
            // and sizes, cursor colour, font colour, text-area start, then the update flag as the
            // last byte.
            byte[] textAndFont =
            {
                0xFE, ValuePointer.GetByte(1), ValuePointer.GetByte(0), TextLength.GetByte(0),
                (byte)(ReEditInput ? 0 : 1), LibId.GetByte(0), FontHorizontalSize.GetByte(0), FontVerticalSize.GetByte(0),
                (byte)(CursorColor == CursorColors.Red ? 0 : 1), FontColor.GetByte(1), FontColor.GetByte(0),
                TextArea.StartCoordinates.X.GetByte(1), TextArea.StartCoordinates.X.GetByte(0),
                TextArea.StartCoordinates.Y.GetByte(1), TextArea.StartCoordinates.Y.GetByte(0),
                (byte)(UpdateInputStatus ? 0x55 : 0x00)
            };
            // Also sixteen bytes: marker, text-area end, the other-page flag, the source PicId and
            // the four source-area coordinates.
            byte[] source =
            {
                0xFE, TextArea.EndCoordinates.X.GetByte(1), TextArea.EndCoordinates.X.GetByte(0),
                TextArea.EndCoordinates.Y.GetByte(1), TextArea.EndCoordinates.Y.GetByte(0),
                (byte)(SourceOnOtherPicId ? 1 : 0), SourcePicId.GetByte(1), SourcePicId.GetByte(0),
                SourceArea.StartCoordinates.X.GetByte(1), SourceArea.StartCoordinates.X.GetByte(0),
                SourceArea.StartCoordinates.Y.GetByte(1), SourceArea.StartCoordinates.Y.GetByte(0),
                SourceArea.EndCoordinates.X.GetByte(1), SourceArea.EndCoordinates.X.GetByte(0),
                SourceArea.EndCoordinates.Y.GetByte(1), SourceArea.EndCoordinates.Y.GetByte(0)
            };
            // A new 16-byte array is zero-filled, so bytes 6-15 of the third block are always 0.
            var target = new byte[16];
            target[0] = 0xFE;
            target[1] = TargetTopLeftPoint.X.GetByte(1);
            target[2] = TargetTopLeftPoint.X.GetByte(0);
            target[3] = TargetTopLeftPoint.Y.GetByte(1);
            target[4] = TargetTopLeftPoint.Y.GetByte(0);
            target[5] = (byte)(HideCharacters ? 1 : 0);

            // firmwareSeries reaches only base.GetBinary; the three blocks do not vary with it.
            // The result is the base bytes followed by the 48 block bytes, in this order.
            return new[] { base.GetBinary(firmwareSeries), textAndFont, source, target }.ConcatenateByteArrays();
        }

        /// <summary>
        /// Builds a new control through the constructor, so its ControlCode is set, and then copies
        /// property values onto it with CloneProperties.
        /// </summary>
        public override object Clone()
        {
            var clone = new TextInput();
            this.CloneProperties(clone);
            return clone;
        }
        #endregion

        public TextInput()
        {
            // The control code is assigned before InitializeProperties runs, so it is already in
            // place during that call.
            ControlCode = ControlCodes.TextInput;
            InitializeProperties(this);
        }
    }
}
