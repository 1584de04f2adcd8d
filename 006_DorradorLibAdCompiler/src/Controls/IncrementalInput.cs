/*
 * Holds the settings of an increment/decrement touch control and writes them as a record.
 * Validating setters keep each value in the range its field in the record can hold. GetBinary
 * appends a fixed 16-byte block to the header the base class writes for the chosen series. Clone
 * builds a fresh instance through the constructor, then copies every property over with
 * CloneProperties.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;

namespace Dorrador.Lib.AdCompiler.Controls
{
    /// <summary>
    /// Each touch adds IncrementValue to (or subtracts it from) the variable, within RangeMin and
    /// RangeMax, wrapping round when Loop is set and repeating while held when ContinuousIncrement
    /// is set.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(ControlPropertyNames), "Control_IncrementalInput")]
    [LocalizedDescription(typeof(ControlPropertyDescriptions), "Control_IncrementalInput")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class IncrementalInput : DesignerControl
    {
        /// <summary>
        /// Written as one byte: the whole word or one of its bytes, coded as in Popup.
        /// </summary>
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "ValueTypes")]
        public enum ValueTypes
        {
            /// <summary>
            /// The value is cast to a byte and written at offset 3 of the block.
            /// </summary>
            [LocalizedDescription(typeof(ControlPropertyNames), "TwoBytes")]
            TwoBytes = 0x00,
            [LocalizedDescription(typeof(ControlPropertyNames), "HighByte")]
            HighByte = 0x01,
            [LocalizedDescription(typeof(ControlPropertyNames), "LowByte")]
            LowByte = 0x02
        }

        /// <summary>
        /// Backing fields for the properties whose setters validate before storing.
        /// </summary>
        private int _valuePointer;
        private ValueTypes _valueType;
        private int _incrementValue;
        private int _rangeMin;
        private int _rangeMax;

        #region Properties
        /// <summary>
        /// Written at offsets 1 and 2 of the block, in the same high-then-low byte order as the
        /// step.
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
        /// Both checks run before the field is assigned, so if either one throws, the stored type
        /// stays as it was.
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
        /// Written at offset 4: 1 when set, 0 when clear.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "IncrementSign")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "IncrementSign")]
        [PropertyOrder(320)]
        public bool IncrementSign { get; set; }

        /// <summary>
        /// The step, and both limits below, are written as signed 16-bit words, high byte first.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "IncrementValue")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "IncrementValue")]
        [Range(-32768, 0x7FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(330)]
        public int IncrementValue
        {
            get { return _incrementValue; }
            // CheckInt16 rejects anything outside -32768..32767, so 40000 throws while -5 is
            // stored as given. The value goes to offsets 6 and 7.
            set { _incrementValue = CheckInt16(value); }
        }

        /// <summary>
        /// Written at offset 5 as 1 or 0.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "Loop")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "Loop")]
        [PropertyOrder(340)]
        public bool Loop { get; set; }

        /// <summary>
        /// Written inverted at offset 12: true gives 0x00 and false gives 0x01.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "ContinuousIncrement")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "ContinuousIncrement")]
        [PropertyOrder(350)]
        public bool ContinuousIncrement { get; set; }

        /// <summary>
        /// Written to offsets 8 and 9 of the block.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "RangeMin")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "RangeMin")]
        [Range(-32768, 0x7FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(360)]
        public int RangeMin
        {
            get { return _rangeMin; }
            set { _rangeMin = CheckInt16(value); }
        }

        /// <summary>
        /// Written to offsets 10 and 11. Each limit is checked against the 16-bit range on its own.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "RangeMax")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "RangeMax")]
        [Range(-32768, 0x7FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(370)]
        public int RangeMax
        {
            get { return _rangeMax; }
            set { _rangeMax = CheckInt16(value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Internal and static so that SliderInput's limit setters can share it. It returns the
        /// value so that a setter can check and assign in one expression.
        /// </summary>
        internal static int CheckInt16(int value)
        {
            if (value < short.MinValue || value > short.MaxValue)
                throw new ArgumentOutOfRangeException(nameof(value), value, "-32768 to 32767");
            return value;
        }

        /// <summary>
        /// The header for the series, then one 0xFE block, the same in every series: pointer, type,
        /// sign, loop, step, minimum, maximum, and 0x00 for a continuous increment (0x01 if not).
        /// </summary>
        public override byte[] GetBinary(string firmwareSeries = null)
        {
            // The offsets are: 0 holds 0xFE, 1-2 the pointer, 3 the type, 4 the sign, 5 loop, 6-7
            // the step, 8-9 the minimum, 10-11 the maximum, 12 continuous, and 13-15 zero. For
            // example, pointer 0x1234, LowByte, sign set, no loop, step 1, range 0..100 and
            // continuous gives FE 12 34 02 01 00 00 01 00 00 00 64 00 00 00 00.
            byte[] values =
            {
                0xFE, ValuePointer.GetByte(1), ValuePointer.GetByte(0), (byte)ValueType,
                (byte)(IncrementSign ? 1 : 0), (byte)(Loop ? 1 : 0),
                IncrementValue.GetByte(1), IncrementValue.GetByte(0), RangeMin.GetByte(1), RangeMin.GetByte(0),
                RangeMax.GetByte(1), RangeMax.GetByte(0), (byte)(ContinuousIncrement ? 0 : 1), 0x00, 0x00, 0x00
            };

            // The series-dependent header from the base class comes first, and this block follows
            // unchanged for every series.
            return new[] { base.GetBinary(firmwareSeries), values }.ConcatenateByteArrays();
        }

        /// <summary>
        /// The constructor supplies the control code and starting values, and CloneProperties then
        /// overwrites them with this control's values.
        /// </summary>
        public override object Clone()
        {
            var clone = new IncrementalInput();
            this.CloneProperties(clone);
            return clone;
        }
        #endregion

        /// <summary>
        /// Clone depends on this constructor to produce the blank instance that CloneProperties
        /// fills.
        /// </summary>
        public IncrementalInput()
        {
            ControlCode = ControlCodes.Incremental;
            InitializeProperties(this);
        }
    }
}
