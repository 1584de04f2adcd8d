/*
 * Describes a slider display variable for the designer: its value range, slider icon, orientation,
 * icon library and value width. Property setters check values before storing them, and the
 * attributes drive how each property is named, ordered and edited. GetBinary packs the stored
 * values into a fixed 32-byte record, reading the backing fields directly. GetInitialValue turns
 * InitialValue and ValueType into parameters for writing the start value at ValuePointer. Clone
 * builds a fresh instance through the constructor and then copies properties onto it.
 */
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.AdCompiler.UiTypeEditorDelegators;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Design;

namespace Dorrador.Lib.AdCompiler.DisplayVariables
{
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_SliderDisplay")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_SliderDisplay")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class SliderDisplay : DesignerDisplayVariable
    {
        /// <summary>
        /// These backing fields are what GetBinary serializes, so each setter's checks are the only
        /// guard on the bytes it emits.
        /// </summary>
        private int _rangeMin;
        private int _rangeMax;
        private int _sliderIconOffset;
        private int _sliderIcon;
        private int _libId;
        private ValueTypes _valueType;
        private SliderOrientations _sliderOrientation;

        #region Properties

        /// <summary>
        /// The setter does no checking of its own; GetInitialValue passes this number through
        /// unchanged for every value type.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "InitialValue")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "InitialValue")]
        [Range(-32768, 32767)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [InvalidatingValue(-1)]
        [PropertyOrder(280)]
        public int InitialValue { get; set; }

        /// <summary>
        /// This hides the base Transparency, and GetBinary reads this one: Opaque becomes 0x00 and
        /// any other mode becomes 0x01.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "Transparency")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "Transparency")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(220)]
        public new TransparencyModes Transparency { get; set; } = TransparencyModes.Opaque;

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "LibId")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "LibId")]
        [Range(-1, 127)]
        [TypeConverter(typeof(IconLibrarySelector))]
        [PropertyOrder(200)]
        public int LibId
        {
            get
            {
                return (_libId);
            }
            set
            {
                // The setter accepts 0 to 127 or exactly -1; for example 128 and -2 both throw,
                // while -1 is stored.
                if ((value < 0 || value > 127) && value != -1)
                {
                    throw (new ArgumentException());
                }
                _libId = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "SliderIcon")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "SliderIcon")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(IconIdUiEditorDelegator), typeof(UITypeEditor))]
        [InvalidatingValue(-1)]
        [PropertyOrder(210)]
        [DefaultPreviewProperty]
        public int SliderIcon
        {
            get
            {
                return (_sliderIcon);
            }
            set
            {
                // A value of -1 skips the 16-bit check and is stored as is; any other value must
                // pass Check16BitRange first.
                if (value != -1)
                {
                    value.Check16BitRange();
                }
                _sliderIcon = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "SliderRangeMax")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "SliderRangeMax")]
        [Range(-32768, 32767)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(230)]
        public int RangeMax
        {
            get
            {
                return (_rangeMax);
            }
            set
            {
                // No check is made against RangeMin, so a maximum below the minimum is stored and
                // serialized as given.
                _rangeMax = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "SliderRangeMin")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "SliderRangeMin")]
        [Range(-32768, 32767)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(240)]
        public int RangeMin
        {
            get
            {
                return (_rangeMin);
            }
            set
            {
                // GetBinary writes this as two bytes, high byte then low byte, just before
                // RangeMax.
                _rangeMin = value;
            }
        }

        [LocalizedDisplayName(typeof(ControlPropertyNames), "SliderOrientation")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "SliderOrientation")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(250)]
        public SliderOrientations SliderOrientation
        {
            get
            {
                return (_sliderOrientation);
            }
            set
            {
                ((int) value).Check8BitRange();
                // The 8-bit check only bounds the numeric value, so this second check is what
                // rejects a number that names no orientation.
                value.CheckContainedByEnum(typeof(SliderOrientations));
                _sliderOrientation = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "SliderIconOffset")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "SliderIconOffset")]
        [Range(0, 255)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(260)]
        public int SliderIconOffset
        {
            get
            {
                return (_sliderIconOffset);
            }
            set
            {
                // The value passes the 16-bit check, but GetBinary writes only the byte at index 0
                // of it.
                value.Check16BitRange();
                _sliderIconOffset = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "ValueType")]
        [LocalizedDescription(typeof(DisplayVariablePropertyNames), "ValueType")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(270)]
        public ValueTypes ValueType
        {
            get
            {
                return (_valueType);
            }
            set
            {
                ((int) value).Check8BitRange();
                // ValueTypes uses 0, 6 and 7, so a value such as 3 passes the 8-bit check but is
                // rejected here.
                value.CheckContainedByEnum(typeof(ValueTypes));
                _valueType = value;
            }
        }
        #endregion Properties

        public SliderDisplay()
           : base()
        {
            // The code is set before InitializeProperties(this) runs, so it is already in place
            // during initialization.
            DisplayVariableCode = DisplayVariableCodes.SliderDisplay;
            InitializeProperties(this);
        }

        public enum SliderOrientations
        {
            Horizontal,
            Vertical
        }

        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "ValueTypes")]
        public enum ValueTypes
        {
            /// <summary>
            /// These stored numbers are not the ones serialized; GetBinary maps TwoBytes to 0,
            /// HighByte to 1 and LowByte to 2.
            /// </summary>
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "TwoBytes")]
            TwoBytes = 0,
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "HighByte")]
            HighByte = 6,
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "LowByte")]
            LowByte = 7
        }

        #region Operators

        /// <summary>
        /// Two-byte values are written high byte (GetByte(1)) then low byte (GetByte(0)); bytes 25
        /// to 31 are never assigned and stay zero.
        /// </summary>
        public override byte[] GetBinary()
        {
            byte[] binary = new byte[32];
            binary[0] = 0x5A;
            binary[1] = 0x02;
            binary[2] = ParameterPointer.GetByte(1);
            binary[3] = ParameterPointer.GetByte(0);
            binary[4] = 0x00;
            binary[5] = 0x0A;
            binary[6] = ValuePointer.GetByte(1);
            binary[7] = ValuePointer.GetByte(0);
            binary[8] = _rangeMin.GetByte(1);
            binary[9] = _rangeMin.GetByte(0);
            binary[10] = _rangeMax.GetByte(1);
            binary[11] = _rangeMax.GetByte(0);
            // Bytes 12 to 15 hold the span along the slide axis and bytes 18 and 19 the fixed
            // cross-axis start. For a horizontal area from (10,20) to (110,40), bytes 12-13 carry
            // 10, bytes 14-15 carry 110 and bytes 18-19 carry 20; a vertical slider uses Y for the
            // span and X for the fixed position.
            binary[12] = (SliderOrientation == SliderOrientations.Vertical) ? (Area.StartCoordinates.Y.GetByte(1)) : (Area.StartCoordinates.X.GetByte(1));
            binary[13] = (SliderOrientation == SliderOrientations.Vertical) ? (Area.StartCoordinates.Y.GetByte(0)) : (Area.StartCoordinates.X.GetByte(0));
            binary[14] = (SliderOrientation == SliderOrientations.Vertical) ? (Area.EndCoordinates.Y.GetByte(1)) : (Area.EndCoordinates.X.GetByte(1));
            binary[15] = (SliderOrientation == SliderOrientations.Vertical) ? (Area.EndCoordinates.Y.GetByte(0)) : (Area.EndCoordinates.X.GetByte(0));
            binary[16] = _sliderIcon.GetByte(1);
            binary[17] = _sliderIcon.GetByte(0);
            binary[18] = (SliderOrientation == SliderOrientations.Vertical) ? (Area.StartCoordinates.X.GetByte(1)) : (Area.StartCoordinates.Y.GetByte(1));
            binary[19] = (SliderOrientation == SliderOrientations.Vertical) ? (Area.StartCoordinates.X.GetByte(0)) : (Area.StartCoordinates.Y.GetByte(0));
            // Only one byte of the offset is kept here, unlike the two-byte fields around it.
            binary[20] = _sliderIconOffset.GetByte(0);
            // The orientation is written as a flag: 1 for Vertical and 0 for Horizontal.
            binary[21] = SliderOrientation == SliderOrientations.Vertical ? (byte)1 : (byte)0;
            // LibId gets a single byte, matching its 0 to 127 range, with -1 as the only other
            // accepted value.
            binary[22] = _libId.GetByte(0);
            binary[23] = Transparency == TransparencyModes.Opaque ? (byte)0x00 : (byte)0x01;
            // For example, ValueType LowByte (stored as 7) gives byte 24 = 2, HighByte (6) gives
            // 1, and TwoBytes (0) gives 0.
            binary[24] = ValueType == ValueTypes.HighByte ? (byte) 1 : (ValueType == ValueTypes.LowByte ? (byte) 2 : (byte) 0);
            return binary;
        }

        public InitialValueParameters GetInitialValue()
        {
            // ValuePointer is copied in first so that every branch below shares the same target.
            InitialValueParameters parameters = new InitialValueParameters { ValuePointer = ValuePointer };
            // Single-byte types get Length 1 and TwoBytes gets Length 2. Value is always
            // InitialValue unshifted, and only ValueType records which byte is meant. Because the
            // setter accepts only defined members, each stored value reaches one of these cases.
            switch (ValueType)
            {
                case ValueTypes.HighByte:
                    {
                        parameters.Length = 1;
                        parameters.Value = InitialValue;
                        parameters.ValueType = InitialValueParameters.ValueTypes.HighByte;
                        break;
                    }
                case ValueTypes.LowByte:
                    {
                        parameters.Length = 1;
                        parameters.Value = InitialValue;
                        parameters.ValueType = InitialValueParameters.ValueTypes.LowByte;
                        break;
                    }
                case ValueTypes.TwoBytes:
                    {
                        parameters.Length = 2;
                        parameters.Value = InitialValue;
                        parameters.ValueType = InitialValueParameters.ValueTypes.TwoBytes;
                        break;
                    }
            }
            return (parameters);
        }

        /// <summary>
        /// Calling the constructor first sets the display code and initialization, and
        /// CloneProperties then copies this instance's properties onto the new object.
        /// </summary>
        public override object Clone()
        {
            SliderDisplay clone = new SliderDisplay();
            this.CloneProperties(clone);
            return (clone);
        }
        #endregion Operators
    }
}
