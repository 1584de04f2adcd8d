using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Design;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.Lib.AdCompiler.DisplayVariables
{
    /// <summary>
    /// Draws the text found from the value pointer on as a QR code, each module PixelSize pixels
    /// wide. Written by GetBinary as a 32-byte record of type 0x25.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_QrCodeDisplay")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_QrCodeDisplay")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class QrCodeDisplay : DesignerDisplayVariable
    {
        private int _pixelSize;

        public QrCodeDisplay()
        {
            DisplayVariableCode = DisplayVariableCodes.QrCodeDisplay;
            InitializeProperties(this);
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "PixelSize")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "PixelSize")]
        [Range(1, 255)]
        [PropertyOrder(200)]
        public int PixelSize
        {
            get => _pixelSize;
            set
            {
                value.Check16BitRange();
                _pixelSize = value;
            }
        }

        /// <summary>
        /// The readers take at most 458 characters.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "InitialValue")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "InitialValue")]
        [Editor(typeof(TextQuickUiEditor), typeof(UITypeEditor))]
        [StringLength(458)]
        [InvalidatingValue("-$")]
        [PropertyOrder(280)]
        public string InitialValue { get; set; }

        /// <summary>
        /// Bytes 8-11 hold the top-left corner only; 16-bit values are written high byte first.
        /// </summary>
        public override byte[] GetBinary()
        {
            var x = new byte[32];
            x[0] = 0x5A;
            x[1] = (byte)DisplayVariableCodes.QrCodeDisplay;
            x[2] = ParameterPointer.GetByte(1);
            x[3] = ParameterPointer.GetByte(0);
            x[5] = 0x04;
            x[6] = ValuePointer.GetByte(1);
            x[7] = ValuePointer.GetByte(0);
            x[8] = Area.StartCoordinates.X.GetByte(1);
            x[9] = Area.StartCoordinates.X.GetByte(0);
            x[10] = Area.StartCoordinates.Y.GetByte(1);
            x[11] = Area.StartCoordinates.Y.GetByte(0);
            x[12] = PixelSize.GetByte(1);
            x[13] = PixelSize.GetByte(0);
            return x;
        }

        /// <summary>
        /// The text is written one byte a character and ended with a 0x00, where the readers stop.
        /// </summary>
        public InitialValueParameters GetInitialValue()
        {
            var text = (InitialValue ?? "") + "\0";
            return new InitialValueParameters { ValuePointer = ValuePointer, Length = text.Length, Value = text, ValueType = InitialValueParameters.ValueTypes.String };
        }

        public override object Clone()
        {
            var clone = new QrCodeDisplay();
            this.CloneProperties(clone);
            return clone;
        }
    }
}
