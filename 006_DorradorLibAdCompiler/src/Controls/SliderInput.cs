/*
 * Holds the settings of a slider touch control and writes them as a record. Validating setters
 * keep each value in the range of its field in the record. GetBinary appends a 16-byte block after
 * the base header: the value type and the orientation share one byte, and the two limits use
 * IncrementalInput.CheckInt16 for their range checks. Clone copies every property onto a freshly
 * constructed instance.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;

namespace Dorrador.Lib.AdCompiler.Controls
{
    /// <summary>
    /// Dragging along the area sets the variable between RangeMin and RangeMax.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(ControlPropertyNames), "Control_SliderInput")]
    [LocalizedDescription(typeof(ControlPropertyDescriptions), "Control_SliderInput")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class SliderInput : DesignerControl
    {
        /// <summary>
        /// The type fills the high nibble of the byte whose low nibble is the orientation, so the
        /// values are multiples of 0x10.
        /// </summary>
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "ValueTypes")]
        public enum ValueTypes
        {
            /// <summary>
            /// With the orientation ORed in, LowByte and Vertical give 0x21, and TwoBytes and
            /// Horizontal give 0x00.
            /// </summary>
            [LocalizedDescription(typeof(ControlPropertyNames), "TwoBytes")]
            TwoBytes = 0x00,
            [LocalizedDescription(typeof(ControlPropertyNames), "HighByte")]
            HighByte = 0x10,
            [LocalizedDescription(typeof(ControlPropertyNames), "LowByte")]
            LowByte = 0x20
        }

        /// <summary>
        /// Its values, 0 and 1, fit in the low nibble that ValueTypes leaves free.
        /// </summary>
        public enum SliderOrientations
        {
            Horizontal = 0x00,
            Vertical = 0x01
        }

        /// <summary>
        /// Backing fields for the validated properties.
        /// </summary>
        private int _valuePointer;
        private ValueTypes _valueType;
        private SliderOrientations _sliderOrientation;
        private int _rangeMin;
        private int _rangeMax;

        #region Properties
        /// <summary>
        /// Written to offsets 1 and 2 of the block, in the same byte order as the limits.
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
        /// If either check throws, the previous type is kept. The defined values reach at most
        /// 0x20, well within one byte.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "ValueType")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "ValueType")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(310)]
        public ValueTypes ValueType
        {
            get { return _valueType; }
            set
            {
                ((int)value).Check8BitRange();
                value.CheckContainedByEnum(typeof(ValueTypes));
                _valueType = value;
            }
        }

        /// <summary>
        /// Unlike ValueType, this property has only the enum membership check before the value is
        /// stored.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "SliderOrientation")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "SliderOrientation")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(320)]
        public SliderOrientations SliderOrientation
        {
            get { return _sliderOrientation; }
            set
            {
                value.CheckContainedByEnum(typeof(SliderOrientations));
                _sliderOrientation = value;
            }
        }

        /// <summary>
        /// Both limits are written as signed 16-bit words, high byte first.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "RangeMin")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "RangeMin")]
        [Range(-32768, 0x7FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(330)]
        public int RangeMin
        {
            get { return _rangeMin; }
            // Reuses IncrementalInput.CheckInt16, so a value outside -32768..32767 throws
            // ArgumentOutOfRangeException.
            set { _rangeMin = IncrementalInput.CheckInt16(value); }
        }

        [LocalizedDisplayName(typeof(ControlPropertyNames), "RangeMax")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "RangeMax")]
        [Range(-32768, 0x7FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(340)]
        public int RangeMax
        {
            // The maximum is stored under the same check as the minimum. The setters never compare
            // the two limits with each other.
            get { return _rangeMax; }
            set { _rangeMax = IncrementalInput.CheckInt16(value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The header for the series, then one 0xFE block, the same in every series: pointer, type
        /// and orientation in one byte, eight bytes the reader skips (left zero), minimum, maximum.
        /// </summary>
        public override byte[] GetBinary(string firmwareSeries = null)
        {
            // A new byte array starts out zero-filled, so offsets 4 to 11 stay 0 without any
            // assignment.
            var values = new byte[16];
            values[0] = 0xFE;
            values[1] = ValuePointer.GetByte(1);
            values[2] = ValuePointer.GetByte(0);
            // The OR merges the type's high nibble with the orientation's low nibble. For example,
            // HighByte (0x10) with Vertical (0x01) gives 0x11.
            values[3] = (byte)((int)ValueType | (int)SliderOrientation);
            // The limits occupy the last four bytes. For example, a range of 0 to 1000 ends the
            // block with 00 00 03 E8.
            values[12] = RangeMin.GetByte(1);
            values[13] = RangeMin.GetByte(0);
            values[14] = RangeMax.GetByte(1);
            values[15] = RangeMax.GetByte(0);

            // The series-specific header from the base class comes first, and this block follows
            // it unchanged.
            return new[] { base.GetBinary(firmwareSeries), values }.ConcatenateByteArrays();
        }

        /// <summary>
        /// The constructor sets the control code, and CloneProperties then copies this control's
        /// values onto the new instance.
        /// </summary>
        public override object Clone()
        {
            var clone = new SliderInput();
            this.CloneProperties(clone);
            return clone;
        }
        #endregion

        /// <summary>
        /// Clone relies on this constructor to create the instance it fills.
        /// </summary>
        public SliderInput()
        {
            ControlCode = ControlCodes.SliderInput;
            InitializeProperties(this);
        }
    }
}
