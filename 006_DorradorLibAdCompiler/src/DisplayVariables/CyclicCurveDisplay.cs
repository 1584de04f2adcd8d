/*
 * Defines a curve display variable whose properties are edited in the designer and packed by
 * GetBinary into a 32-byte record. CurveColor is checked on assignment with Check16BitRange and
 * HorizontalIncrement with Check8BitRange. RangeMin and RangeMax carry only Range attributes.
 * Unlike AnimatedIcon's record, this one stores the area's end corner as well as its start.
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
    /// Plots the value at the value pointer as a curve across its area, RangeMin at the bottom and
    /// RangeMax at the top, moving HorizontalIncrement pixels a sample and starting again at the
    /// left edge when it reaches the right one. No reader gives its record: GetBinary writes the
    /// common header with type 0x23, the whole area, then its own fields; DisplayVariableFactory
    /// has no case for it.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_CyclicCurveDisplay")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_CyclicCurveDisplay")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class CyclicCurveDisplay : DesignerDisplayVariable
    {
        private int _curveColor;

        private int _horizontalIncrement;

        /// <summary>
        /// The type code is assigned before InitializeProperties runs, so it is already set during
        /// that call.
        /// </summary>
        public CyclicCurveDisplay()
        {
            DisplayVariableCode = DisplayVariableCodes.CyclicCurveDisplay;
            InitializeProperties(this);
        }

        /// <summary>
        /// A 16-bit colour chosen with ColorPickUiEditor and written at bytes 16-17, high byte
        /// first.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "CurveColor")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "CurveColor")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(ColorPickUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(200)]
        public int CurveColor
        {
            get => _curveColor;
            set
            {
                value.Check16BitRange();
                _curveColor = value;
            }
        }

        /// <summary>
        /// No setter check, and nothing requires RangeMin to be below RangeMax. Both are written as
        /// given: RangeMin at bytes 18-19 and RangeMax at bytes 20-21.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "RangeMin")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "RangeMin")]
        [Range(-32768, 32767)]
        [PropertyOrder(210)]
        public int RangeMin { get; set; }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "RangeMax")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "RangeMax")]
        [Range(-32768, 32767)]
        [PropertyOrder(220)]
        public int RangeMax { get; set; }

        /// <summary>
        /// Its 0-255 range fits the single byte, byte 22, that GetBinary writes it to.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "HorizontalIncrement")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "HorizontalIncrement")]
        [Range(0, 255)]
        [PropertyOrder(230)]
        public int HorizontalIncrement
        {
            get => _horizontalIncrement;
            set
            {
                value.Check8BitRange();
                _horizontalIncrement = value;
            }
        }

        public override byte[] GetBinary()
        {
            // Zero-filled on creation, so bytes 4 and 23-31, which are never assigned, stay 0.
            var x = new byte[32];
            x[0] = 0x5A;
            x[1] = (byte)DisplayVariableCodes.CyclicCurveDisplay;
            x[2] = ParameterPointer.GetByte(1);
            x[3] = ParameterPointer.GetByte(0);
            x[5] = 0x09;
            x[6] = ValuePointer.GetByte(1);
            x[7] = ValuePointer.GetByte(0);
            // The area's start and end fill bytes 8-15, X before Y, high byte first. For example,
            // an area from (0, 0x20) to (0x013F, 0xEF) gives 00 00 00 20 01 3F 00 EF.
            x[8] = Area.StartCoordinates.X.GetByte(1);
            x[9] = Area.StartCoordinates.X.GetByte(0);
            x[10] = Area.StartCoordinates.Y.GetByte(1);
            x[11] = Area.StartCoordinates.Y.GetByte(0);
            x[12] = Area.EndCoordinates.X.GetByte(1);
            x[13] = Area.EndCoordinates.X.GetByte(0);
            x[14] = Area.EndCoordinates.Y.GetByte(1);
            x[15] = Area.EndCoordinates.Y.GetByte(0);
            x[16] = CurveColor.GetByte(1);
            x[17] = CurveColor.GetByte(0);
            x[18] = RangeMin.GetByte(1);
            x[19] = RangeMin.GetByte(0);
            x[20] = RangeMax.GetByte(1);
            x[21] = RangeMax.GetByte(0);
            // Only the low byte is written, which the setter's 8-bit check makes the whole value.
            x[22] = HorizontalIncrement.GetByte(0);
            return x;
        }

        /// <summary>
        /// Builds the new instance through the constructor, so its type code is set, and then
        /// copies the property values with CloneProperties.
        /// </summary>
        public override object Clone()
        {
            var clone = new CyclicCurveDisplay();
            this.CloneProperties(clone);
            return clone;
        }
    }
}
