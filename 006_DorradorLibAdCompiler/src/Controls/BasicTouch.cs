using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.Lib.AdCompiler.Controls
{
    /// <summary>
    /// A plain touch area: the 16-byte header alone, which Control.GetBinary writes for every
    /// series. It jumps, plays an effect or sends its ASCII code (header bytes 14 and 15).
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(ControlPropertyNames), "Control_BasicTouch")]
    [LocalizedDescription(typeof(ControlPropertyDescriptions), "Control_BasicTouch")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class BasicTouch : DesignerControl
    {
        public BasicTouch()
        {
            ControlCode = ControlCodes.BasicTouch;
            InitializeProperties(this);
        }

        /// <summary>
        /// Shown in the grid for this control only, the one type whose record carries it. A high
        /// byte of 0xFD to 0xFF would read back as the marker of a typed control, so the code stays
        /// below 0xFD00.
        /// </summary>
        [Browsable(true)]
        [Range(0, 0xFCFF)]
        public override int AsciiCode
        {
            get => base.AsciiCode;
            set
            {
                if (value > 0xFCFF)
                    throw new ArgumentOutOfRangeException(nameof(value), value, "0 to 0xFCFF");
                base.AsciiCode = value;
            }
        }

        public override object Clone()
        {
            var clone = new BasicTouch();
            this.CloneProperties(clone);
            return clone;
        }
    }
}
