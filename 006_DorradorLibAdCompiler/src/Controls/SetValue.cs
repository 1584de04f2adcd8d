/*
 * Defines the SetValue designer control: a value pointer, a value type and a signed return value,
 * compiled into one 16-byte block after the base control's bytes. ReturnValue also records, in
 * _newReturnValue, the first value it is read or assigned with, and keeps that copy unchanged
 * afterwards. GetBinary dispatches by firmware series the same way Popup does, and Clone builds a
 * fresh instance before copying properties.
 */
namespace Dorrador.Lib.AdCompiler.Controls
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using HelperClasses;
    using Dorrador.Lib.HelperClasses.TypeConverters;

    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    [LocalizedDescription(typeof(ControlPropertyDescriptions), "Control_SetValue")]
    [LocalizedDisplayName(typeof(ControlPropertyNames), "Control_SetValue")]
    [Serializable]
    public class SetValue : DesignerControl
    {
        /// <summary>
        /// Same codes as Popup.ValueTypes: 0x00 both bytes, 0x01 high byte, 0x02 low byte, and 0x10
        /// plus n for bit n.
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

        private int _valuePointer;
        private SetValue.ValueTypes _ValueType;
        private int _returnValue;
        /// <summary>
        /// Null until ReturnValue is first read or written; from then on it holds that value cast
        /// to short, and later sets do not change it.
        /// </summary>
        private short? _newReturnValue;

        #region Public Properties

        [LocalizedDisplayName(typeof(ControlPropertyNames), "ValuePointer")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "ValuePointer")]
        [Range(0, 0x6FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(0x04)]
        [PropertyOrder(300)]
        public int ValuePointer
        {
            get { return this._valuePointer; }
            set
            {
                // The pointer is checked against 16 bits before it is stored.
                value.Check16BitRange();
                this._valuePointer = value;
            }
        }

        [LocalizedDisplayName(typeof(ControlPropertyNames), "ValueType")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "ValueType")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(310)]
        public SetValue.ValueTypes ValueType
        {
            get { return this._ValueType; }
            set
            {
                ((int)value).Check16BitRange();
                // The range check is against 16 bits, but every defined member is at most 0x1F, so
                // the (byte) cast in the builders keeps a defined member intact.
                value.CheckContainedByEnum(typeof(SetValue.ValueTypes));
                this._ValueType = value;
            }
        }

        /// <summary>
        /// The setter has no range check: any int is stored, and only the two bytes GetByte(1) and
        /// GetByte(0) reach the binary.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "ReturnValue")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "ReturnValue")]
        [Range(-32768, 0x7FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(0x04)]
        [PropertyOrder(320)]
        public int ReturnValue
        {
            get {
                // Reading also seeds _newReturnValue, so GetBinary's reads for bytes 4 and 5 fix
                // it to the current value if nothing has set it before.
                if (!this._newReturnValue.HasValue) this._newReturnValue = (short)this._returnValue;

                return this._returnValue;
            }
            set {
                this._returnValue = value;

                // Trace: setting 5 gives _returnValue 5 and _newReturnValue 5; setting 9
                // afterwards changes only _returnValue. In the default unchecked context the cast
                // turns 40000 into -25536.
                if (!this._newReturnValue.HasValue) this._newReturnValue = (short)value;
            }
        }
        #endregion

        #region Constructor

        public SetValue()
        {
            // Clone calls this constructor, so copies get ControlCode from here.
            this.ControlCode = ControlCodes.SetValue;

            this.InitializeProperties(this);
        }

        #endregion

        #region GetBinary

        public override byte[] GetBinary(string firmwareSeries = null)
        {
            byte[] result;
            
            // Only "V" picks the V-series builder; "D", "J", null and any other letter use the
            // D-series builder, and both produce the same bytes.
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
            // Layout: byte 0 is 254, bytes 1-2 ValuePointer, 3 ValueType, 4-5 ReturnValue, and
            // bytes 6 to 15 stay zero; unlike Popup everything fits in one block.
            var values = new byte[16];

            //byte 0
            values[00] = 254;

            //additional properties
            values[01] = this.ValuePointer.GetByte(1);
            values[02] = this.ValuePointer.GetByte(0);
            // The enum's numeric code is written directly, so BitF becomes 0x1F.
            values[03] = (byte)this.ValueType;

            values[04] = this.ReturnValue.GetByte(1);
            values[05] = this.ReturnValue.GetByte(0);
            
            // Output is the base control bytes followed by this single block, so its length is the
            // base length plus 16.
            byte[] bytes = base.GetBinary(firmwareSeries);
            return ExtensionMethods.ConcatenateByteArrays(new[] { bytes, values });
        }

        public override byte[] GetBinaryVSeries(string firmwareSeries = null)
        {
            // Same bytes as GetBinaryDSeries; GetBinary reaches it only for "V".
            var values = new byte[16];
            
            //byte 0
            values[00] = 254;

            //additional properties
            values[01] = this.ValuePointer.GetByte(1);
            values[02] = this.ValuePointer.GetByte(0);
            values[03] = (byte)this.ValueType;

            values[04] = this.ReturnValue.GetByte(1);
            values[05] = this.ReturnValue.GetByte(0);

            byte[] bytes = base.GetBinary(firmwareSeries);
            return ExtensionMethods.ConcatenateByteArrays(new[] { bytes, values });
        }

        #endregion

        #region Cloning

        public override object Clone()
        {
            // The fresh SetValue gets ControlCode and initial properties from the constructor
            // before CloneProperties(clone) applies this instance's property values to it.
            var clone = new SetValue();
            this.CloneProperties(clone);
            return clone;
        }

        #endregion
    }
}
