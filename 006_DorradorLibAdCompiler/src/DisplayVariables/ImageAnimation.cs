/*
 * Models an image animation that cycles the screen images from FirstFrame to LastFrame, each for
 * FrameTime, without reading any value. The constructor sets the record code and seeds each
 * Range-attributed property with its minimum. The setters keep frame ids to 16 bits and the frame
 * time to 8 bits, matching the fields GetBinary writes. ValuePointer is only hidden from the grid,
 * since the record leaves its bytes zero.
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
    /// Plays the screen images FirstFrame to LastFrame in turn, each for FrameTime. It reads no
    /// value, and the record holds no position: the area only places it on the canvas. Written by
    /// GetBinary as a 32-byte record of type 0x04.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_ImageAnimation")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_ImageAnimation")]
    [AdVersion("D", Constants.ModbusTypes.None, "5.0")]
    [AdVersion("D", Constants.ModbusTypes.Master, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.Slave, "6.3")]
    [AdVersion("D", Constants.ModbusTypes.None, "3.6")]
    [AdVersion("D", Constants.ModbusTypes.Master, "3.6")]
    [AdVersion("V", Constants.ModbusTypes.None, "4.1")]
    [AdVersion("J", Constants.ModbusTypes.None, "1.0")]
    [AdVersion("X", Constants.ModbusTypes.None, "7.1")]
    public class ImageAnimation : DesignerDisplayVariable
    {
        private int _firstFrame;

        private int _lastFrame;

        private int _frameTime;

        public ImageAnimation()
        {
            DisplayVariableCode = DisplayVariableCodes.ImageAnimation;
            // FirstFrame, LastFrame and FrameTime start at 0, their Range minimums.
            InitializeProperties(this);
        }

        /// <summary>
        /// Not in the record: hidden, as for AnalogClock.
        /// </summary>
        [Browsable(false)]
        public override int ValuePointer
        {
            // Both accessors go straight to the base, so DisplayVariable.ValuePointer's -1 rule
            // and 16-bit check still hold; only the Browsable attribute differs.
            get => base.ValuePointer;
            set => base.ValuePointer = value;
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "FirstFrame")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "FirstFrame")]
        [Range(0, 0x7FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(PicIdUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(200)]
        public int FirstFrame
        {
            get => _firstFrame;
            set
            {
                // Frame ids are picked with the PicId editor and bounded by Range to 0..0x7FFF,
                // the same bounds as PicId; the setter itself calls Check16BitRange.
                value.Check16BitRange();
                _firstFrame = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "LastFrame")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "LastFrame")]
        [Range(0, 0x7FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(PicIdUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(210)]
        public int LastFrame
        {
            get => _lastFrame;
            set
            {
                value.Check16BitRange();
                _lastFrame = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "FrameTime")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "FrameTime")]
        [Range(0, 255)]
        [PropertyOrder(220)]
        public int FrameTime
        {
            get => _frameTime;
            set
            {
                // FrameTime is one byte in the record (byte 12), hence the 8-bit check.
                value.Check8BitRange();
                _frameTime = value;
            }
        }

        /// <summary>
        /// Bytes 6-7 (the value pointer in other records) stay zero.
        /// </summary>
        public override byte[] GetBinary()
        {
            var x = new byte[32];
            x[0] = 0x5A;
            x[1] = (byte)DisplayVariableCodes.ImageAnimation;
            x[2] = ParameterPointer.GetByte(1);
            x[3] = ParameterPointer.GetByte(0);
            // The count is 4 words, bytes 6 to 13: the empty value pointer word, FirstFrame,
            // LastFrame, then FrameTime with byte 13 left zero.
            x[5] = 0x04;
            // Frame ids are written high byte first, e.g. FirstFrame 0x0102 gives byte 8 = 0x01
            // and byte 9 = 0x02.
            x[8] = FirstFrame.GetByte(1);
            x[9] = FirstFrame.GetByte(0);
            x[10] = LastFrame.GetByte(1);
            x[11] = LastFrame.GetByte(0);
            x[12] = FrameTime.GetByte(0);
            return x;
        }

        public override object Clone()
        {
            // The constructor sets the record code and minimums on the clone before
            // CloneProperties is called from this instance.
            var clone = new ImageAnimation();
            this.CloneProperties(clone);
            return clone;
        }
    }
}
