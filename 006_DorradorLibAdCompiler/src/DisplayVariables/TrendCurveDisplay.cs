/*
 * Describes a trend curve as a designer object. Its setters check the colour, channel and step
 * against their field widths, and GetBinary writes the whole drawing area and the scale settings
 * into a 32-byte record. ValuePointer still lives on the base class but is hidden from the
 * property grid, and GetBinary never writes it. Unlike NumericArt and RotatingIcon, this class
 * defines no GetInitialValue.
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
    /// Draws the samples of a curve channel across its area: VerticalOriginValue sits at the line
    /// VerticalOrigin, the samples are scaled by VerticalZoom and stepped by HorizontalIncrement
    /// pixels. It reads no value pointer. Written by GetBinary as a 32-byte record of type 0x20.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_TrendCurveDisplay")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_TrendCurveDisplay")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class TrendCurveDisplay : DesignerDisplayVariable
    {
        /// <summary>
        /// Colour, written over bytes 20-21, so the setter keeps it to 16 bits.
        /// </summary>
        private int _curveColor;

        /// <summary>
        /// Channel number, written as the single byte 24.
        /// </summary>
        private int _channel;

        /// <summary>
        /// Step in pixels between samples, written as the single byte 25.
        /// </summary>
        private int _horizontalIncrement;

        public TrendCurveDisplay()
        {
            // GetBinary writes the DisplayVariableCodes constant itself into byte 1 and does not
            // read this property.
            DisplayVariableCode = DisplayVariableCodes.TrendCurveDisplay;
            InitializeProperties(this);
        }

        /// <summary>
        /// Not in the record: hidden, as for AnalogClock.
        /// </summary>
        [Browsable(false)]
        public override int ValuePointer
        {
            // Reads and writes the base value unchanged; only the Browsable attribute differs from
            // the base member.
            get => base.ValuePointer;
            set => base.ValuePointer = value;
        }

        /// <summary>
        /// Only the Range attribute keeps it to 0-32767, because there is no checking setter; it is
        /// written at bytes 16-17.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "VerticalOrigin")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "VerticalOrigin")]
        [Range(0, 32767)]
        [PropertyOrder(200)]
        public int VerticalOrigin { get; set; }

        /// <summary>
        /// The only scale setting that may be negative; it is written at bytes 18-19, after
        /// VerticalOrigin.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "VerticalOriginValue")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "VerticalOriginValue")]
        [Range(-32768, 32767)]
        [PropertyOrder(210)]
        public int VerticalOriginValue { get; set; }

        /// <summary>
        /// Only the Range attribute bounds it; it is written at bytes 22-23, after CurveColor, even
        /// though its property order comes first.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "VerticalZoom")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "VerticalZoom")]
        [Range(0, 32767)]
        [PropertyOrder(220)]
        public int VerticalZoom { get; set; }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "CurveColor")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "CurveColor")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(ColorPickUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(230)]
        public int CurveColor
        {
            get => _curveColor;
            set
            {
                value.Check16BitRange();
                _curveColor = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "Channel")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "Channel")]
        [Range(0, 255)]
        [PropertyOrder(240)]
        public int Channel
        {
            get => _channel;
            set
            {
                value.Check8BitRange();
                _channel = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "HorizontalIncrement")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "HorizontalIncrement")]
        [Range(0, 255)]
        [PropertyOrder(250)]
        public int HorizontalIncrement
        {
            get => _horizontalIncrement;
            set
            {
                value.Check8BitRange();
                _horizontalIncrement = value;
            }
        }

        /// <summary>
        /// The whole area is written (bytes 8-15); bytes 6-7 stay zero.
        /// </summary>
        public override byte[] GetBinary()
        {
            // Bytes 4, 6-7 and 26 to 31 are never set, so they stay zero.
            var x = new byte[32];
            x[0] = 0x5A;
            x[1] = (byte)DisplayVariableCodes.TrendCurveDisplay;
            x[2] = ParameterPointer.GetByte(1);
            x[3] = ParameterPointer.GetByte(0);
            x[5] = 0x0A;
            x[8] = Area.StartCoordinates.X.GetByte(1);
            x[9] = Area.StartCoordinates.X.GetByte(0);
            x[10] = Area.StartCoordinates.Y.GetByte(1);
            x[11] = Area.StartCoordinates.Y.GetByte(0);
            // The end corner at bytes 12-15 is written only by this record type among the classes
            // here; the others write only the start corner.
            x[12] = Area.EndCoordinates.X.GetByte(1);
            x[13] = Area.EndCoordinates.X.GetByte(0);
            x[14] = Area.EndCoordinates.Y.GetByte(1);
            x[15] = Area.EndCoordinates.Y.GetByte(0);
            x[16] = VerticalOrigin.GetByte(1);
            x[17] = VerticalOrigin.GetByte(0);
            x[18] = VerticalOriginValue.GetByte(1);
            x[19] = VerticalOriginValue.GetByte(0);
            x[20] = CurveColor.GetByte(1);
            x[21] = CurveColor.GetByte(0);
            x[22] = VerticalZoom.GetByte(1);
            x[23] = VerticalZoom.GetByte(0);
            // Channel and HorizontalIncrement take one byte each; their 8-bit checks make
            // GetByte(0) the whole value.
            x[24] = Channel.GetByte(0);
            x[25] = HorizontalIncrement.GetByte(0);
            return x;
        }

        public override object Clone()
        {
            // A new instance runs the constructor, so the clone's DisplayVariableCode is set
            // before CloneProperties is applied.
            var clone = new TrendCurveDisplay();
            this.CloneProperties(clone);
            return clone;
        }
    }
}
