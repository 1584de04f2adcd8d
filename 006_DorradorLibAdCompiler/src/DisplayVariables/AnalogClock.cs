namespace Dorrador.Lib.AdCompiler.DisplayVariables
{
    using HelperClasses;
    using HelperClasses.TypeConverters;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Drawing.Design;
    using UiTypeEditorDelegators;

    /// <summary>
    /// Contains the information for an analog clock where the variable pointer indicates the time in seconds past midnight.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_AnalogClock")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_AnalogClock")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class AnalogClock : DesignerDisplayVariable
    {
        /// <summary>
        /// Contains the value of the field<see cref="LibId" />.
        /// </summary>
        private int _libId;

        /// <summary>
        /// Contains the value of the field<see cref="HourHandIcon" />.
        /// </summary>
        private int _hourHandIcon;

        /// <summary>
        /// Contains the value of the field<see cref="MinuteHandIcon" />.
        /// </summary>
        private int _minuteHandIcon;

        /// <summary>
        /// Contains the value of the field<see cref="SecondsHandIcon" />.
        /// </summary>
        private int _secondsHandIcon;

        /// <summary>
        /// Contains the value of the field<see cref="HourHandCenter" />.
        /// </summary>
        private Coordinates _hourHandCenter = new Coordinates(0, 0);

        /// <summary>
        /// Contains the value of the field<see cref="MinuteHandCenter" />.
        /// </summary>
        private Coordinates _minuteHandCenter = new Coordinates(0, 0);

        /// <summary>
        /// Contains the value of the field<see cref="SecondHandCenter" />.
        /// </summary>
        private Coordinates _secondHandCenter = new Coordinates(0, 0);

        /// <summary>
        /// Gets or sets the a pointer to a memory location.
        /// </summary>
        [Browsable(false)]
        public override int ValuePointer
        {
            // This is overridden only to hide the pointer from the property grid. Reads and writes
            // go straight to the base value.
            get { return base.ValuePointer; }
            set { base.ValuePointer = value; }
        }

        /// <summary>
        /// Gets or sets the library id to which this widget belongs.
        /// </summary>
        /// <exception cref="ArgumentException">Library Id out of range.</exception>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "LibId")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "LibId")]
        [Range(-1, 127)]
        [TypeConverter(typeof(IconLibrarySelector))]
        [PropertyOrder(200)]
        public int LibId
        {
            get
            {
                return _libId;
            }

            set
            {
                // Only 0..127 or the sentinel -1 are accepted. Anything else throws and the stored
                // id is unchanged.
                if ((value < 0 || value > 127) && value != -1)
                {
                    throw new ArgumentException();
                }

                _libId = value;
            }
        }

        /// <summary>
        /// Gets or sets the coordinates where the center pivot of the hour hands axis resides.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "HourHandCenter")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "HourHandCenter")]
        [TypeConverter(typeof(CoordinateConverter))]
        [Editor(typeof(IconCoordinatesUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(210)]
        public Coordinates HourHandCenter
        {
            get
            {
                return _hourHandCenter;
            }

            set
            {
                // The coordinates must fit in 16 bits because each axis is written as two bytes.
                // The backing fields start at (0,0), so the getter never returns null before a
                // set.
                value.Check16BitRange();
                _hourHandCenter = value;
            }
        }

        /// <summary>
        /// Gets or sets the coordinates where the center pivot of the minutes hands axis resides.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "MinuteHandCenter")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "MinuteHandCenter")]
        [TypeConverter(typeof(CoordinateConverter))]
        [Editor(typeof(IconCoordinatesUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(220)]
        public Coordinates MinuteHandCenter
        {
            get
            {
                return _minuteHandCenter;
            }

            set
            {
                // Same 16-bit limit per axis as the hour hand center.
                value.Check16BitRange();
                _minuteHandCenter = value;
            }
        }

        /// <summary>
        /// Gets or sets the coordinates where the center pivot of the seconds hands axis resides.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "SecondHandCenter")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "SecondHandCenter")]
        [TypeConverter(typeof(CoordinateConverter))]
        [Editor(typeof(IconCoordinatesUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(230)]
        public Coordinates SecondHandCenter
        {
            get
            {
                return _secondHandCenter;
            }

            set
            {
                // Same 16-bit limit per axis as the hour hand center.
                value.Check16BitRange();
                _secondHandCenter = value;
            }
        }

        /// <summary>
        /// Gets or sets the icon id to be displayed for the hour hand.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "HourHandIcon")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "HourHandIcon")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(IconIdUiEditorDelegator), typeof(UITypeEditor))]
        [InvalidatingValue(-1)]
        [PropertyOrder(240)]
        public int HourHandIcon
        {
            get
            {
                return _hourHandIcon;
            }

            set
            {
                // -1 is the InvalidatingValue marker and bypasses the check. Other ids must fit in
                // two bytes.
                if (value != -1)
                {
                    value.Check16BitRange();
                }

                _hourHandIcon = value;
            }
        }

        /// <summary>
        /// Gets or sets the icon id to be displayed for the minute hand.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "MinuteHandIcon")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "MinuteHandIcon")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(IconIdUiEditorDelegator), typeof(UITypeEditor))]
        [InvalidatingValue(-1)]
        [PropertyOrder(250)]
        public int MinuteHandIcon
        {
            get
            {
                return _minuteHandIcon;
            }

            set
            {
                // -1 bypasses the check as the marker. Other ids must fit in 16 bits.
                if (value != -1)
                {
                    value.Check16BitRange();
                }

                _minuteHandIcon = value;
            }
        }

        /// <summary>
        /// Gets or sets the icon id to be displayed for the seconds hand.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "SecondsHandIcon")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "SecondsHandIcon")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(IconIdUiEditorDelegator), typeof(UITypeEditor))]
        [InvalidatingValue(-1)]
        [PropertyOrder(260)]
        public int SecondsHandIcon
        {
            get
            {
                return _secondsHandIcon;
            }

            set
            {
                // -1 bypasses the check as the marker. Other ids must fit in 16 bits.
                if (value != -1)
                {
                    value.Check16BitRange();
                }

                _secondsHandIcon = value;
            }
        }

        /// <summary>
        /// Gets the representation of this object.
        /// </summary>
        /// <returns>Array of bytes to represent this object.</returns>
        public override byte[] GetBinary()
        {
            // Builds the fixed 32-byte record for the clock. Each 16-bit value is written byte 1
            // then byte 0, and the firmware depends on this exact order. ValuePointer does not
            // appear in the record.
            return new byte[]
                       {
                           90,
                           18,
                           ParameterPointer.GetByte(1),
                           ParameterPointer.GetByte(0),
                           0,
                           (byte)DisplayVariable.DisplayVariableCodes.RtcDisplay,
                           0x00,
                           0x01,
                           Area.StartCoordinates.X.GetByte(1),
                           Area.StartCoordinates.X.GetByte(0),
                           Area.StartCoordinates.Y.GetByte(1),
                           Area.StartCoordinates.Y.GetByte(0),
                           HourHandIcon.GetByte(1),
                           HourHandIcon.GetByte(0),
                           HourHandCenter.X.GetByte(1),
                           HourHandCenter.X.GetByte(0),
                           HourHandCenter.Y.GetByte(1),
                           HourHandCenter.Y.GetByte(0),
                           MinuteHandIcon.GetByte(1),
                           MinuteHandIcon.GetByte(0),
                           MinuteHandCenter.X.GetByte(1),
                           MinuteHandCenter.X.GetByte(0),
                           MinuteHandCenter.Y.GetByte(1),
                           MinuteHandCenter.Y.GetByte(0),
                           SecondsHandIcon.GetByte(1),
                           SecondsHandIcon.GetByte(0),
                           SecondHandCenter.X.GetByte(1),
                           SecondHandCenter.X.GetByte(0),
                           SecondHandCenter.Y.GetByte(1),
                           SecondHandCenter.Y.GetByte(0),
                           LibId.GetByte(0),
                           0
                       };
        }

        /// <summary>
        /// Creates a memberwise, unlinked clone of the current object.
        /// </summary>
        /// <returns>A shallow-copied replica of the current object.</returns>
        public override object Clone()
        {
            var obj = new AnalogClock();
            // The copied values replace the defaults the constructor set on the new instance.
            this.CloneProperties(obj);
            return obj;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AnalogClock()
        {
            // The code is assigned before InitializeProperties runs, matching the record's type
            // byte.
            DisplayVariableCode = DisplayVariableCodes.RtcDisplay;
            InitializeProperties(this);
        }
    }
}
