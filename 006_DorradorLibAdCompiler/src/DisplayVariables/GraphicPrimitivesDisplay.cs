using System;
using System.ComponentModel;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;

namespace Dorrador.Lib.AdCompiler.DisplayVariables
{
    /// <summary>
    /// Draws the graphic primitives (points, lines, boxes...) that the host writes from the value
    /// pointer on, clipped to the area; lines may be dashed by DashPattern. Written by GetBinary as
    /// a 32-byte record of type 0x21.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_GraphicPrimitivesDisplay")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_GraphicPrimitivesDisplay")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class GraphicPrimitivesDisplay : DesignerDisplayVariable
    {
        public GraphicPrimitivesDisplay()
        {
            DisplayVariableCode = DisplayVariableCodes.GraphicPrimitivesDisplay;
            InitializeProperties(this);
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "UseDashedLine")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "UseDashedLine")]
        [PropertyOrder(200)]
        public bool UseDashedLine { get; set; }

        /// <summary>
        /// 32 bits, one a pixel: a set bit is drawn.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DashPattern")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DashPattern")]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(8)]
        [PropertyOrder(210)]
        public int DashPattern { get; set; }

        /// <summary>
        /// The whole area is written (bytes 8-15); byte 16 is 0x5A for a dashed line, and the
        /// pattern follows high byte first.
        /// </summary>
        public override byte[] GetBinary()
        {
            var x = new byte[32];
            x[0] = 0x5A;
            x[1] = (byte)DisplayVariableCodes.GraphicPrimitivesDisplay;
            x[2] = ParameterPointer.GetByte(1);
            x[3] = ParameterPointer.GetByte(0);
            x[5] = 0x08;
            x[6] = ValuePointer.GetByte(1);
            x[7] = ValuePointer.GetByte(0);
            x[8] = Area.StartCoordinates.X.GetByte(1);
            x[9] = Area.StartCoordinates.X.GetByte(0);
            x[10] = Area.StartCoordinates.Y.GetByte(1);
            x[11] = Area.StartCoordinates.Y.GetByte(0);
            x[12] = Area.EndCoordinates.X.GetByte(1);
            x[13] = Area.EndCoordinates.X.GetByte(0);
            x[14] = Area.EndCoordinates.Y.GetByte(1);
            x[15] = Area.EndCoordinates.Y.GetByte(0);
            x[16] = UseDashedLine ? (byte)0x5A : (byte)0x00;
            x[17] = DashPattern.GetByte(3);
            x[18] = DashPattern.GetByte(2);
            x[19] = DashPattern.GetByte(1);
            x[20] = DashPattern.GetByte(0);
            return x;
        }

        public override object Clone()
        {
            var clone = new GraphicPrimitivesDisplay();
            this.CloneProperties(clone);
            return clone;
        }
    }
}
