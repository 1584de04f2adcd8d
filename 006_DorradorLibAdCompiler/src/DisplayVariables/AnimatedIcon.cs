/*
 * Defines a display variable that the designer edits through annotated properties and that
 * GetBinary packs into a fixed 32-byte record, while GetInitialValue describes the two-byte start
 * value placed at ValuePointer. Setters guard the icon ids with Check16BitRange and the library id
 * with an explicit range test. The value thresholds, the flags and InitialValue have no setter
 * check. The constructor stores the type code before InitializeProperties runs, and Clone fills a
 * new instance through CloneProperties.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Design;
using Dorrador.Lib.AdCompiler.UiTypeEditorDelegators;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;

namespace Dorrador.Lib.AdCompiler.DisplayVariables
{
    /// <summary>
    /// An icon animation driven by the value: at ValueStart the icons from IconStart to IconEnd
    /// play in a loop, at ValueStop IconStop is shown. Written by GetBinary as a 32-byte record of
    /// type 0x01.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_AnimatedIcon")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_AnimatedIcon")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class AnimatedIcon : DesignerDisplayVariable
    {
        /// <summary>
        /// Holds either a library id from 0 to 127 or -1; the setter rejects anything else.
        /// </summary>
        private int _libId;

        private int _iconStart;

        private int _iconEnd;

        private int _iconStop;

        public AnimatedIcon()
        {
            DisplayVariableCode = DisplayVariableCodes.AnimatedIcon;
            InitializeProperties(this);
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "LibId")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "LibId")]
        [Range(-1, 127)]
        [TypeConverter(typeof(IconLibrarySelector))]
        [PropertyOrder(200)]
        public int LibId
        {
            get => _libId;
            set
            {
                // For example, 127 and -1 are stored, while 128 or -2 throw an ArgumentException
                // with no message and leave the previous value in place.
                if ((value >= 0 && value <= 127) || value == -1) _libId = value;
                else throw new ArgumentException();
            }
        }

        /// <summary>
        /// Written at bytes 20-21; together with IconEnd at bytes 22-23 it bounds the looping
        /// icons, e.g. 0x0010 to 0x0014.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "IconStart")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "IconStart")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(IconIdUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(210)]
        [DefaultPreviewProperty]
        public int IconStart
        {
            get => _iconStart;
            set
            {
                value.Check16BitRange();
                _iconStart = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "IconEnd")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "IconEnd")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(IconIdUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(220)]
        public int IconEnd
        {
            get => _iconEnd;
            set
            {
                value.Check16BitRange();
                _iconEnd = value;
            }
        }

        /// <summary>
        /// Written at bytes 18-19, just ahead of IconStart.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "IconStop")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "IconStop")]
        [Range(0, 65535)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(IconIdUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(230)]
        public int IconStop
        {
            get => _iconStop;
            set
            {
                value.Check16BitRange();
                _iconStop = value;
            }
        }

        /// <summary>
        /// No setter check; only the Range attribute limits it. GetBinary writes it at bytes 16-17,
        /// after ValueStop at bytes 14-15, so the stop threshold comes first in the record.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "ValueStart")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "ValueStart")]
        [Range(-32768, 32767)]
        [PropertyOrder(240)]
        public int ValueStart { get; set; }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "ValueStop")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "ValueStop")]
        [Range(-32768, 32767)]
        [PropertyOrder(250)]
        public int ValueStop { get; set; }

        /// <summary>
        /// Written at byte 13 as 1 when set and 0 otherwise.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "RestartAnimationFromFirstIcon")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "RestartAnimationFromFirstIcon")]
        [PropertyOrder(260)]
        public bool RestartAnimationFromFirstIcon { get; set; }

        /// <summary>
        /// Starts as Opaque. GetBinary writes 0 only for NonTransparent and 1 for every other mode.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "Transparency")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "Transparency")]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(270)]
        public TransparencyModes Transparency { get; set; } = TransparencyModes.Opaque;

        /// <summary>
        /// Absent from the 32-byte record; it reaches the output only through GetInitialValue.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "InitialValue")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "InitialValue")]
        [Range(-32768, 32767)]
        [InvalidatingValue(-1)]
        [PropertyOrder(280)]
        public int InitialValue { get; set; }

        /// <summary>
        /// Bytes 8-11 hold the top-left corner only; 16-bit values are written high byte first.
        /// </summary>
        public override byte[] GetBinary()
        {
            // A new byte[32] is zero-filled, so bytes 4, 12 and 26-31, which are never assigned,
            // stay 0.
            var x = new byte[32];
            x[0] = 0x5A;
            x[1] = (byte)DisplayVariableCodes.AnimatedIcon;
            x[2] = ParameterPointer.GetByte(1);
            x[3] = ParameterPointer.GetByte(0);
            // This type writes a fixed 0x0A at byte 5, where CyclicCurveDisplay writes 0x09.
            x[5] = 0x0A;
            x[6] = ValuePointer.GetByte(1);
            x[7] = ValuePointer.GetByte(0);
            x[8] = Area.StartCoordinates.X.GetByte(1);
            x[9] = Area.StartCoordinates.X.GetByte(0);
            x[10] = Area.StartCoordinates.Y.GetByte(1);
            x[11] = Area.StartCoordinates.Y.GetByte(0);
            x[13] = RestartAnimationFromFirstIcon ? (byte)1 : (byte)0;
            x[14] = ValueStop.GetByte(1);
            x[15] = ValueStop.GetByte(0);
            x[16] = ValueStart.GetByte(1);
            x[17] = ValueStart.GetByte(0);
            x[18] = IconStop.GetByte(1);
            x[19] = IconStop.GetByte(0);
            x[20] = IconStart.GetByte(1);
            x[21] = IconStart.GetByte(0);
            x[22] = IconEnd.GetByte(1);
            x[23] = IconEnd.GetByte(0);
            // Only the low byte of LibId is written.
            x[24] = LibId.GetByte(0);
            x[25] = Transparency == TransparencyModes.NonTransparent ? (byte)0 : (byte)1;
            return x;
        }

        public InitialValueParameters GetInitialValue()
        {
            // Always a two-byte entry at ValuePointer, typed TwoBytes, carrying InitialValue as
            // stored.
            return new InitialValueParameters { ValuePointer = ValuePointer, Length = 2, Value = InitialValue, ValueType = InitialValueParameters.ValueTypes.TwoBytes };
        }

        /// <summary>
        /// The constructor sets the type code first, and then the property values are copied onto
        /// the new instance.
        /// </summary>
        public override object Clone()
        {
            var clone = new AnimatedIcon();
            this.CloneProperties(clone);
            return clone;
        }
    }
}
