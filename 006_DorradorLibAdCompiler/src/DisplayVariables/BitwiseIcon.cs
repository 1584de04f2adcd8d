namespace Dorrador.Lib.AdCompiler.DisplayVariables
{
    using Controls;
    using HelperClasses;
    using HelperClasses.TypeConverters;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Drawing.Design;
    using System.Runtime.Serialization;
    using UiTypeEditorDelegators;

    /// <summary>
    /// Contains the information for an icon that is controlled primarily by boolean values.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_BitwiseIcon")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_BitwiseIcon")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class BitwiseIcon : DesignerDisplayVariable
    {
        /// <summary>
        /// Contains the value of the field<see cref="ActiveBits" />.
        /// </summary>
        private int _valueStop;

        /// <summary>
        /// Contains the value of the field<see cref="Spacing" />.
        /// </summary>
        private int _valueStart;

        /// <summary>
        /// Contains the value of the field<see cref="IconStartStop0" />.
        /// </summary>
        private int _iconStartStop0;

        /// <summary>
        /// Contains the value of the field<see cref="IconEnd0" />.
        /// </summary>
        private int _iconEnd0;

        /// <summary>
        /// Contains the value of the field<see cref="IconStartStop1" />.
        /// </summary>
        private int _iconStartStop1;

        /// <summary>
        /// Contains the value of the field<see cref="IconEnd1" />.
        /// </summary>
        private int _iconEnd1;

        /// <summary>
        /// Contains the value of the field<see cref="LibId" />.
        /// </summary>
        private int _libId;

        /// <summary>
        /// Sets the auxiliary pointer's default value to -1 so it will not set itself when represented as -1.
        /// </summary>
        /// <param name="sc">Not used.</param>
        [OnDeserializing]
        private void SetAuxiliaryPointerDefault(StreamingContext sc)
        {
            // This runs before the stored fields are restored. The property initializer does not
            // run during deserialization, so without this line a stream lacking this field would
            // leave 0, which is a real pointer. With it, the value falls back to -1, meaning "use
            // ValuePointer + 2".
            AuxiliaryPointer = -1;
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
                // Only 0..127 or the sentinel -1 are accepted. Anything else throws and leaves the
                // previous value untouched.
                if ((value < 0 || value > 127) && value != -1)
                {
                    throw new ArgumentException();
                }

                _libId = value;
            }
        }

        /// <summary>
        /// Gets or sets the way the bits are interpreted.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayMode")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayMode")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(220)]
        public DisplayModes DisplayMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the way the bits are aligned.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "AlignmentMode")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "AlignmentMode")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(230)]
        public AlignmentModes AlignmentMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets which bits are active.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "ActiveBits")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "ActiveBits")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(ControlLibrary1.UiTypeEditors.BitsQuickUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(240)]
        public int ActiveBits
        {
            get
            {
                return _valueStop;
            }

            set
            {
                // ActiveBits is limited to 16 bits because it is written as two bytes in the
                // record.
                value.Check16BitRange();
                _valueStop = value;
            }
        }

        /// <summary>
        /// Gets or sets the spacing in pixels between the groups of bits.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "Spacing")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "Spacing")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(250)]
        public int Spacing
        {
            get
            {
                return _valueStart;
            }

            set
            {
                // Spacing is also emitted as two bytes, so it must fit in 16 bits.
                value.Check16BitRange();
                _valueStart = value;
            }
        }

        /// <summary>
        /// Gets or sets the icon id to be displayed when bits 0 and 1 is on.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "IconStartStop0")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "IconStartStop0")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(IconIdUiEditorDelegator), typeof(UITypeEditor))]
        [InvalidatingValue(-1)]
        [PropertyOrder(260)]
        [DefaultPreviewProperty]
        public int IconStartStop0
        {
            get
            {
                return _iconStartStop0;
            }

            set
            {
                // -1 is the InvalidatingValue marker and skips the 16-bit check. Every other value
                // must fit in two bytes.
                if (value != -1)
                {
                    value.Check16BitRange();
                }

                _iconStartStop0 = value;
            }
        }

        /// <summary>
        /// Gets or sets the icon id to be displayed when neither bit 0 or bit 1 are on.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "IconEnd0")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "IconEnd0")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(IconIdUiEditorDelegator), typeof(UITypeEditor))]
        [InvalidatingValue(-1)]
        [PropertyOrder(270)]
        public int IconEnd0
        {
            get
            {
                return _iconEnd0;
            }

            set
            {
                // Same rule: -1 is allowed as the marker, and other values must fit in 16 bits.
                if (value != -1)
                {
                    value.Check16BitRange();
                }

                _iconEnd0 = value;
            }
        }

        /// <summary>
        /// Gets or sets the icon id to be displayed when bits 2 and 3 is on.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "IconStartStop1")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "IconStartStop1")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(IconIdUiEditorDelegator), typeof(UITypeEditor))]
        [InvalidatingValue(-1)]
        [PropertyOrder(280)]
        public int IconStartStop1
        {
            get
            {
                return _iconStartStop1;
            }

            set
            {
                // Same rule: -1 is allowed as the marker, and other values must fit in 16 bits.
                if (value != -1)
                {
                    value.Check16BitRange();
                }

                _iconStartStop1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the icon id to be displayed when neither bit 2 or bit 3 are on.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "IconEnd1")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "IconEnd1")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(IconIdUiEditorDelegator), typeof(UITypeEditor))]
        [InvalidatingValue(-1)]
        [PropertyOrder(290)]
        public int IconEnd1
        {
            get
            {
                return _iconEnd1;
            }

            set
            {
                // Same rule: -1 is allowed as the marker, and other values must fit in 16 bits.
                if (value != -1)
                {
                    value.Check16BitRange();
                }

                _iconEnd1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the initial value to write to the variable pointer every time the program is loaded.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "InitialValue")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "InitialValue")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [InvalidatingValue(-1)]
        [PropertyOrder(300)]
        public int InitialValue
        {
            // There is no setter check here. The value goes to the initial write section
            // unvalidated and is emitted as a two-byte value.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the auxiliary value that resides after the value or -1 if it is not used.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "AuxiliaryPointer")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "AuxiliaryPointer")]
        [Range(-1, 28671)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(199)]
        public int AuxiliaryPointer { get; set; } = -1;

        /// <summary>
        /// Gets or sets the transparency mode.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "Transparency")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "Transparency")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(210)]
        public TransparencyModes Transparency { get; set; } = TransparencyModes.Opaque;

        /// <summary>
        /// Gets the representation of this object.
        /// </summary>
        /// <returns>Array of bytes to represent this object.</returns>
        public override byte[] GetBinary()
        {
            // Builds the fixed 32-byte record for this widget. Every 16-bit value is written as
            // byte 1 followed by byte 0. The order and count of entries form the layout the panel
            // firmware reads, so adding, removing or reordering an entry shifts every field after
            // it.
            return new byte[]
                       {
                           90,
                           6,
                           ParameterPointer.GetByte(1),
                           ParameterPointer.GetByte(0),
                           0,
                           (byte)DisplayVariable.DisplayVariableCodes.BitwiseIcon,
                           ValuePointer.GetByte(1),
                           ValuePointer.GetByte(0),
                           AuxiliaryPointer != -1 ? AuxiliaryPointer.GetByte(1) : (ValuePointer + 2).GetByte(1),
                           AuxiliaryPointer != -1 ? AuxiliaryPointer.GetByte(0) : (ValuePointer + 2).GetByte(0),
                           ActiveBits.GetByte(1),
                           ActiveBits.GetByte(0),
                           ((int)DisplayMode).GetByte(0),
                           ((int)AlignmentMode).GetByte(0),
                           Transparency.ToInt32().GetByte(0),
                           LibId.GetByte(0),
                           IconStartStop0.GetByte(1),
                           IconStartStop0.GetByte(0),
                           IconEnd0.GetByte(1),
                           IconEnd0.GetByte(0),
                           IconStartStop1.GetByte(1),
                           IconStartStop1.GetByte(0),
                           IconEnd1.GetByte(1),
                           IconEnd1.GetByte(0),
                           Area.StartCoordinates.X.GetByte(1),
                           Area.StartCoordinates.X.GetByte(0),
                           Area.StartCoordinates.Y.GetByte(1),
                           Area.StartCoordinates.Y.GetByte(0),
                           Spacing.GetByte(1),
                           Spacing.GetByte(0),
                           0,
                           0
                       };
        }

        /// <summary>
        /// Creates a value to write to memory on first load of the Adm.
        /// </summary>
        /// <returns>Returns an object of settings to create an entry in an initial register memory write section.</returns>
        public InitialValueParameters GetInitialValue()
        {
            // Length 2 must stay consistent with ValueType TwoBytes. The write targets
            // ValuePointer itself, not the auxiliary word.
            return new InitialValueParameters { ValuePointer = ValuePointer, Length = 2, Value = InitialValue, ValueType = InitialValueParameters.ValueTypes.TwoBytes };
        }

        /// <summary>
        /// Creates a memberwise, unlinked clone of the current object.
        /// </summary>
        /// <returns>A shallow-copied replica of the current object.</returns>
        public override object Clone()
        {
            var obj = new BitwiseIcon();
            // CloneProperties runs after the constructor, so the copied values overwrite the
            // defaults set there.
            this.CloneProperties(obj);
            return obj;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public BitwiseIcon()
        {
            // The code is set before InitializeProperties, so initialization already sees the
            // right widget kind.
            DisplayVariableCode = DisplayVariableCodes.BitwiseIcon;
            InitializeProperties(this);
        }

        /// <summary>
        /// Contains the alignment modes.
        /// </summary>
        public enum AlignmentModes
        {
            /// <summary>
            /// Displays each bit in their own reservation area going horizontally away from the starting coordinates.
            /// </summary>
            HorizontalUnreserved = 0,

            /// <summary>
            /// Displays each bit in their own reservation area going vertically away from the starting coordinates.
            /// </summary>
            VerticalUnreserved = 1,

            /// <summary>
            /// Displays each bit in their own reservation area going horizontally away from the starting coordinates
            /// but reserves space for every bit based on the icon height.
            /// </summary>
            HorizontalReserved = 2,

            /// <summary>
            /// Displays each bit in their own reservation area going vertically away from the starting coordinates
            /// but reserves space for every bit based on the icon width.
            /// </summary>
            VerticalReserved = 3
        }

        /// <summary>
        /// Contains the display modes.
        /// </summary>
        public enum DisplayModes
        {
            /// <summary>
            /// Displays one icon for all the on bits and one for all the off bits.
            /// </summary>
            Mode0,

            /// <summary>
            /// Displays one icon for all the on bits and one for all the off bits.
            /// </summary>
            Mode1,

            /// <summary>
            /// Displays one icon for all the on bits and one for all the off bits.
            /// </summary>
            Mode2,

            /// <summary>
            /// Displays one icon for all the on bits and one for all the off bits.
            /// </summary>
            Mode3,

            /// <summary>
            /// Displays each bit with its own on and off icon.
            /// </summary>
            Mode4,

            /// <summary>
            /// Reserved for the future.
            /// </summary>
            Mode5,

            /// <summary>
            /// Reserved for the future.
            /// </summary>
            Mode6,

            /// <summary>
            /// Reserved for the future.
            /// </summary>
            Mode7
        }
    }
}
