/*
 * Defines the Popup designer control: a value pointer with its value type, a source picture id, a
 * source area and a target top-left point, each checked in its setter and later written into the
 * compiled binary. GetBinary picks a series-specific builder by firmware series letter; each
 * builder appends two 16-byte blocks after the base control's bytes. Clone builds a fresh instance
 * through the constructor and then copies properties onto it.
 */
namespace Dorrador.Lib.AdCompiler.Controls
{
    using HelperClasses;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using Dorrador.Lib.HelperClasses.TypeConverters;

    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    [LocalizedDescription(typeof(ControlPropertyDescriptions), "Control_Popup")]
    [LocalizedDisplayName(typeof(ControlPropertyNames), "Control_Popup")]
    [Serializable]
    public class Popup : DesignerControl
    {
        /// <summary>
        /// Selects which part of the value at ValuePointer is used: 0x00 both bytes, 0x01 high
        /// byte, 0x02 low byte, and 0x10 plus n for bit n, so BitA = 0x1A selects bit 10.
        /// </summary>
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "ValueTypes")]
        public enum ValueTypes
        {
            [LocalizedDescription(typeof(ControlPropertyNames), "TwoBytes")]
            TwoBytes = 0x00,
            [LocalizedDescription(typeof(ControlPropertyNames), "HighByte")]
            HighByte = 0x01,
            [LocalizedDescription(typeof(ControlPropertyNames), "LowByte")]
            LowByte = 0x02,
            [LocalizedDescription(typeof(ControlPropertyNames), "Bit0")]
            Bit0 = 0x10,
            [LocalizedDescription(typeof(ControlPropertyNames), "Bit1")]
            Bit1 = 0x11,
            [LocalizedDescription(typeof(ControlPropertyNames), "Bit2")]
            Bit2 = 0x12,
            [LocalizedDescription(typeof(ControlPropertyNames), "Bit3")]
            Bit3 = 0x13,
            [LocalizedDescription(typeof(ControlPropertyNames), "Bit4")]
            Bit4 = 0x14,
            [LocalizedDescription(typeof(ControlPropertyNames), "Bit5")]
            Bit5 = 0x15,
            [LocalizedDescription(typeof(ControlPropertyNames), "Bit6")]
            Bit6 = 0x16,
            [LocalizedDescription(typeof(ControlPropertyNames), "Bit7")]
            Bit7 = 0x17,
            [LocalizedDescription(typeof(ControlPropertyNames), "Bit8")]
            Bit8 = 0x18,
            [LocalizedDescription(typeof(ControlPropertyNames), "Bit9")]
            Bit9 = 0x19,
            [LocalizedDescription(typeof(ControlPropertyNames), "BitA")]
            BitA = 0x1A,
            [LocalizedDescription(typeof(ControlPropertyNames), "BitB")]
            BitB = 0x1B,
            [LocalizedDescription(typeof(ControlPropertyNames), "BitC")]
            BitC = 0x1C,
            [LocalizedDescription(typeof(ControlPropertyNames), "BitD")]
            BitD = 0x1D,
            [LocalizedDescription(typeof(ControlPropertyNames), "BitE")]
            BitE = 0x1E,
            [LocalizedDescription(typeof(ControlPropertyNames), "BitF")]
            BitF = 0x1F,
        }

        /// <summary>
        /// Defaults: an Area(0, 0, 1, 1) source area and a target at (0, 0); picture id, pointer
        /// and value type start at zero, which is TwoBytes.
        /// </summary>
        private Area            _sourceArea           = new Area(0, 0, 1, 1);
        private int             _sourcePicId;
        private Coordinates     _targetTopLeftPoint   = new Coordinates(0, 0);
        private int             _valuePointer;
        private ValueTypes      _valueType;

        #region Public Properties

        [LocalizedDisplayName(typeof(ControlPropertyNames), "SourceArea")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "SourceArea")]
        [TypeConverter(typeof(AreaConverter))]
        [Editor(typeof(UiTypeEditorDelegators.AreaUiEditorDelegator), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(320)]
        public Area SourceArea
        {
            get { return _sourceArea; }
            set
            {
                // Check16BitRange runs before the assignment, so if it throws the previous area is
                // kept.
                value.Check16BitRange();
                _sourceArea = value;
            }
        }

        [LocalizedDisplayName(typeof(ControlPropertyNames), "SourcePicId")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "SourcePicId")]
        [Range(0, 0x7FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(0x04)]
        [Editor(typeof(UiTypeEditorDelegators.PicIdUiEditorDelegator), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(310)]
        public int SourcePicId
        {
            get { return _sourcePicId; }
            set
            {
                // Accepts 0 to 65535 and also lets -1 through; anything else, such as 70000 or -2,
                // throws ArgumentException and leaves the old id in place.
                if ((value < 0 || value > ushort.MaxValue) && value != -1)
                {
                    throw new ArgumentException();
                }

                _sourcePicId = value;
            }
        }

        [LocalizedDisplayName(typeof(ControlPropertyNames), "TargetTopLeftPoint")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "TargetTopLeftPoint")]
        [TypeConverter(typeof(CoordinateConverter))]
        [Editor(typeof(ControlLibrary1.UiTypeEditors.CoordinatesUiEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [PropertyOrder(330)]
        public Coordinates TargetTopLeftPoint
        {
            get { return _targetTopLeftPoint; }
            set
            {
                // Same pattern as SourceArea: the coordinates are checked against 16 bits before
                // they replace the stored point.
                value.Check16BitRange();
                _targetTopLeftPoint = value;
            }
        }

        [LocalizedDisplayName(typeof(ControlPropertyNames), "ValuePointer")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "ValuePointer")]
        [Range(0, 0x6FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(0x04)]
        [PropertyOrder(300)]
        public int ValuePointer
        {
            get { return _valuePointer; }
            set
            {
                // The value is checked against 16 bits before storing; its two bytes are what the
                // binary builders emit.
                value.Check16BitRange();
                _valuePointer = value;
            }
        }

        [LocalizedDisplayName(typeof(ControlPropertyNames), "ValueType")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "ValueType")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(340)]
        public ValueTypes ValueType
        {
            get { return _valueType; }
            set
            {
                ((int)value).Check8BitRange();
                // Every defined member fits in one byte (the largest is 0x1F), so the (byte) cast
                // in the binary builders keeps a defined member intact.
                value.CheckContainedByEnum(typeof(ValueTypes));
                _valueType = value;
            }
        }

        #endregion

        #region Constructor

        public Popup()
        {
            // Clone calls this constructor, so copies also get ControlCode from here.
            ControlCode = ControlCodes.Popup;

            InitializeProperties(this);
        }

        #endregion

        #region GetBinary
        
        public override byte[] GetBinary(string firmwareSeries = null)
        {
            byte[] result;
            
            // Only "V" selects the V-series builder; "D", "J", null and any other letter such as
            // "X" fall to the D-series builder. The two builders emit identical bytes, so the
            // choice does not change the output.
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
            // First block: byte 0 is the constant 254, bytes 1-2 ValuePointer, 3 ValueType, 4-5
            // SourcePicId, 6-13 SourceArea start X, start Y, end X, end Y, 14-15 target X; each
            // 16-bit field is written GetByte(1) then GetByte(0).
            byte[] values = new byte[16];

            //byte 0
            values[00] = 254;

            //additional properties
            values[01] = ValuePointer.GetByte(1);
            values[02] = ValuePointer.GetByte(0);

            // The enum's numeric code goes in as is, so Bit5 is written as 0x15 and HighByte as
            // 0x01.
            values[03] = (byte)ValueType;

            values[04] = SourcePicId.GetByte(1);
            values[05] = SourcePicId.GetByte(0);

            values[06] = SourceArea.StartCoordinates.X.GetByte(1);
            values[07] = SourceArea.StartCoordinates.X.GetByte(0);
            values[08] = SourceArea.StartCoordinates.Y.GetByte(1);
            values[09] = SourceArea.StartCoordinates.Y.GetByte(0);
            values[10] = SourceArea.EndCoordinates.X.GetByte(1);
            values[11] = SourceArea.EndCoordinates.X.GetByte(0);
            values[12] = SourceArea.EndCoordinates.Y.GetByte(1);
            values[13] = SourceArea.EndCoordinates.Y.GetByte(0);

            values[14] = TargetTopLeftPoint.X.GetByte(1);
            values[15] = TargetTopLeftPoint.X.GetByte(0);

            // The first block is full after target X, so target Y moves into a second 16-byte
            // block that also opens with 254 and leaves bytes 3 to 15 zero.
            byte[] extendedValues = new byte[16];

            extendedValues[00] = 254;
            extendedValues[01] = TargetTopLeftPoint.Y.GetByte(1);
            extendedValues[02] = TargetTopLeftPoint.Y.GetByte(0);

            // Output is the base control bytes, then the first block, then the second, so its
            // length is the base length plus 32; the base part is built with the same
            // firmwareSeries.
            byte[] bytes = base.GetBinary(firmwareSeries);
            return ExtensionMethods.ConcatenateByteArrays(new[] { bytes, values, extendedValues });
        }

        /// <summary>
        /// Byte for byte the same layout as GetBinaryDSeries; GetBinary reaches it only for "V".
        /// </summary>
        public override byte[] GetBinaryVSeries(string firmwareSeries = null)
        {
            byte[] values = new byte[16];

            //byte 0
            values[00] = 254;

            //additional properties
            values[01] = ValuePointer.GetByte(1);
            values[02] = ValuePointer.GetByte(0);

            values[03] = (byte)ValueType;

            values[04] = SourcePicId.GetByte(1);
            values[05] = SourcePicId.GetByte(0);

            values[06] = SourceArea.StartCoordinates.X.GetByte(1);
            values[07] = SourceArea.StartCoordinates.X.GetByte(0);
            values[08] = SourceArea.StartCoordinates.Y.GetByte(1);
            values[09] = SourceArea.StartCoordinates.Y.GetByte(0);
            values[10] = SourceArea.EndCoordinates.X.GetByte(1);
            values[11] = SourceArea.EndCoordinates.X.GetByte(0);
            values[12] = SourceArea.EndCoordinates.Y.GetByte(1);
            values[13] = SourceArea.EndCoordinates.Y.GetByte(0);

            values[14] = TargetTopLeftPoint.X.GetByte(1);
            values[15] = TargetTopLeftPoint.X.GetByte(0);

            byte[] extendedValues = new byte[16];

            extendedValues[00] = 254;
            extendedValues[01] = TargetTopLeftPoint.Y.GetByte(1);
            extendedValues[02] = TargetTopLeftPoint.Y.GetByte(0);

            byte[] bytes = base.GetBinary(firmwareSeries);
            return ExtensionMethods.ConcatenateByteArrays(new[] { bytes, values, extendedValues });
        }

        #endregion

        #region Cloning

        public override object Clone()
        {
            // The new Popup gets its ControlCode and initial properties from the constructor
            // before CloneProperties(clone) applies this instance's property values to it.
            var clone = new Popup();
            this.CloneProperties(clone);
            return clone;
        }

        #endregion
    }
}
