/*
 * Models a display variable that shows BytesToShow bytes from ValuePointer as hexadecimal text in
 * a chosen font library, size and color, with separator characters taken from SeparatorFormat. The
 * setters keep each value to the width of its record field, one byte or one 16-bit word. The
 * constructor seeds every Range-attributed property with its minimum through InitializeProperties.
 * GetBinary then lays these values out in the 32-byte record, with the separator text filling its
 * tail.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Design;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;

namespace Dorrador.Lib.AdCompiler.DisplayVariables
{
    /// <summary>
    /// Shows BytesToShow bytes from the value pointer as hexadecimal text, each byte followed by
    /// its character of SeparatorFormat. Written by GetBinary as a 32-byte record of type 0x13.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_HexDisplay")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_HexDisplay")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class HexDisplay : DesignerDisplayVariable
    {
        private int _libId;

        private int _fontHorizontalSize;

        private int _fontColor;

        private int _bytesToShow;

        public HexDisplay()
        {
            DisplayVariableCode = DisplayVariableCodes.HexDisplay;
            // LibId starts at -1, and FontHorizontalSize, FontColor and BytesToShow start at 0,
            // from their Range minimums. SeparatorFormat has no Range and stays null, which
            // GetBinary treats as empty.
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
            set
            {
                // Same rule as DynamicIcon.LibId: 0 to 127 or -1, else ArgumentException. -1 is
                // written as 0xFF in byte 15.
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
            set
            {
                // Written as the single byte 16, so the value goes through Check8BitRange rather
                // than the 16-bit check FontColor uses.
                value.Check8BitRange();
                _fontHorizontalSize = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "FontColor")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "FontColor")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(ColorPickUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(220)]
        public int FontColor
        {
            get => _fontColor;
            set
            {
                // Written as the word in bytes 12-13, high byte first.
                value.Check16BitRange();
                _fontColor = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "BytesToShow")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "BytesToShow")]
        [Range(0, 255)]
        [PropertyOrder(230)]
        public int BytesToShow
        {
            get => _bytesToShow;
            set
            {
                // Held in the single byte 14, so at most 255 bytes can be asked for; 0 is
                // accepted.
                value.Check8BitRange();
                _bytesToShow = value;
            }
        }

        /// <summary>
        /// StringLength(15) matches the 15 record bytes, 17 to 31, that GetBinary has for
        /// separators.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "SeparatorFormat")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "SeparatorFormat")]
        [Editor(typeof(TextQuickUiEditor), typeof(UITypeEditor))]
        [StringLength(15)]
        [PropertyOrder(240)]
        public string SeparatorFormat { get; set; }

        /// <summary>
        /// As for RtcDisplay's DateFormat, the separators fill bytes 17 to 31, one byte a
        /// character, and the bytes after the text stay zero.
        /// </summary>
        public override byte[] GetBinary()
        {
            var x = new byte[32];
            x[0] = 0x5A;
            x[1] = (byte)DisplayVariableCodes.HexDisplay;
            x[2] = ParameterPointer.GetByte(1);
            x[3] = ParameterPointer.GetByte(0);
            // The count is 13 words, bytes 6 to 31, because the separator text can reach the last
            // byte of the record.
            x[5] = 0x0D;
            x[6] = ValuePointer.GetByte(1);
            x[7] = ValuePointer.GetByte(0);
            x[8] = Area.StartCoordinates.X.GetByte(1);
            x[9] = Area.StartCoordinates.X.GetByte(0);
            x[10] = Area.StartCoordinates.Y.GetByte(1);
            x[11] = Area.StartCoordinates.Y.GetByte(0);
            x[12] = FontColor.GetByte(1);
            x[13] = FontColor.GetByte(0);
            x[14] = BytesToShow.GetByte(0);
            x[15] = LibId.GetByte(0);
            x[16] = FontHorizontalSize.GetByte(0);
            // Null means no separators. The loop stops at 15 characters so index 17 + i never
            // passes 31, and each character gives only the low byte of its ToInt32 value. For "-:"
            // bytes 17 and 18 are filled and bytes 19 to 31 stay zero.
            var separators = SeparatorFormat ?? "";
            for (var i = 0; i < separators.Length && i < 15; i++) x[17 + i] = separators[i].ToInt32().GetByte(0);
            return x;
        }

        public override object Clone()
        {
            var clone = new HexDisplay();
            // As in DynamicIcon.Clone, the constructor's code and minimums are set on the clone
            // before CloneProperties runs.
            this.CloneProperties(clone);
            return clone;
        }
    }
}
