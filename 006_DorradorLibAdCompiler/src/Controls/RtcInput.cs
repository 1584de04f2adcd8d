/*
 * Models an RTC input control that copies a source area from a picture to a target point on
 * screen, with a cursor position and colour and font settings. It serializes those settings into
 * bytes for the compiler. GetBinary sends "V" to GetBinaryVSeries and every other firmware string,
 * null included, to GetBinaryDSeries. Both serializers append two 16-byte blocks after
 * DesignerControl's own output. Most setters run a bit-width check before storing, and several
 * Coordinates and Area fields start with defaults so that serialization never meets an unset
 * value.
 */
using System;
using System.Drawing.Design;
using Dorrador.Lib.AdCompiler.Constants;
using Dorrador.Lib.AdCompiler.UiTypeEditorDelegators;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.Collections;
using Dorrador.Lib.HelperClasses.TypeConverters;
using static Dorrador.Lib.HelperClasses.ExtensionMethods;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Dorrador.Lib.AdCompiler.Controls
{
    /// <summary>
    /// The AdVersion attributes list the D, V, J and X firmware series, with several entries for D
    /// across different ModbusTypes values.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.Control_RtcInput)]
    [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.Control_RtcInput)]
    [AdVersion(FirmwareSeries.D, ModbusTypes.None, "5.0")]
    [AdVersion(FirmwareSeries.D, ModbusTypes.Master, "6.3")]
    [AdVersion(FirmwareSeries.D, ModbusTypes.Slave, "6.3")]
    [AdVersion(FirmwareSeries.D, ModbusTypes.None, "3.6")]
    [AdVersion(FirmwareSeries.D, ModbusTypes.Master, "3.6")]
    [AdVersion(FirmwareSeries.V, ModbusTypes.None, "4.1")]
    [AdVersion(FirmwareSeries.J, ModbusTypes.None, "1.0")]
    [AdVersion(FirmwareSeries.X, ModbusTypes.None, "7.1")]
    public class RtcInput : DesignerControl
    {
        /// <summary>
        /// Sets ControlCode and then calls InitializeProperties(this). The default Area and
        /// Coordinates fields are already assigned before this body runs.
        /// </summary>
        public RtcInput()
        {
            ControlCode = ControlCodes.RtcInput;
            InitializeProperties(this);
        }

        #region Properties
        
        /// <summary>
        /// The Range is 0 to 0x7F, but the setter applies only Check8BitRange. Only byte 0 of the
        /// value is serialized, at position 10 of the first block.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.LibId)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.LibId)]
        [Range(0, 0x7F)]
        [TypeConverter(typeof(FontLibrarySelector))]
        [PropertyOrder(300)]
        public int LibId
        {
            get { return _libId; }
            set { value.Check8BitRange(); _libId = value; }
        }
        private int _libId;


        /// <summary>
        /// Stored after Check8BitRange and serialized as the single byte 0 of the value at position
        /// 11 of the first block.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.FontHorizontalSize)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.FontHorizontalSize)]
        [Range(0, 0xFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(310)]
        public int FontHorizontalSize
        {
            get { return _fontHorizontalSize; }
            set { value.Check8BitRange();_fontHorizontalSize = value; }
        }
        private int _fontHorizontalSize;


        /// <summary>
        /// Checked with Check16BitRange and written as two bytes, byte 1 then byte 0, at positions
        /// 8 and 9 of the first block.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.FontColor)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.FontColor)]
        [Range(0, 0xffff)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(ColorPickUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(320)]
        public int FontColor
        {
            get { return _fontColor; }
            set { value.Check16BitRange(); _fontColor = value; }
        }
        private int _fontColor;


        /// <summary>
        /// Not stored as its enum value. Serialization collapses it to one bit at position 12 of
        /// the first block.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.CursorColor)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.CursorColor)]
        [PropertyOrder(330)]
        public CursorColors CursorColor { get; set; }
        /// <summary>
        /// The values are explicit, so serialization that compares against zero treats both White
        /// and Red as nonzero.
        /// </summary>
        public enum CursorColors { Black = 0, White = 1, Red = 2 }


        /// <summary>
        /// Hidden from the property grid, and neither serializer in this class writes it.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.SourceOnOtherPicId)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.SourceOnOtherPicId)]
        [PropertyOrder(340)]
        [Browsable(false)]
        public bool SourceOnOtherPicId { get; set; }


        /// <summary>
        /// Checked with Check16BitRange and written at positions 14 and 15 of the first block.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.SourcePicId)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.SourcePicId)]
        [Range(0, 0x7fff)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(PicIdUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(350)]
        public int SourcePicId
        {
            get { return _sourcePicId; }
            set { value.Check16BitRange(); _sourcePicId = value; }
        }
        private int _sourcePicId;


        /// <summary>
        /// The setter checks the whole Area with Check16BitRange. Its start coordinates and end
        /// coordinates fill positions 1 to 8 of the second block.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.SourceArea)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.SourceArea)]
        [TypeConverter(typeof(AreaConverter))]
        [Editor(typeof(AreaUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(360)]
        public Area SourceArea
        {
            get { return _sourceArea; }
            set { value.Check16BitRange(); _sourceArea = value; }
        }
        /// <summary>
        /// Default area built from (0, 0, 1, 1), which keeps StartCoordinates and EndCoordinates
        /// available to the serializers from construction onward.
        /// </summary>
        private Area _sourceArea = new Area(0, 0, 1, 1);

        
        /// <summary>
        /// Serialized at positions 9 to 12 of the second block, X first and then Y.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.TargetTopLeftPoint)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.TargetTopLeftPoint)]
        [TypeConverter(typeof(CoordinateConverter))]
        [Editor(typeof(CoordinatesUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(370)]
        public Coordinates TargetTopLeftPoint
        {
            get { return _targetTopLeftPoint; }
            set { value.Check16BitRange(); _targetTopLeftPoint = value; }
        }
        private Coordinates _targetTopLeftPoint = new Coordinates(0,0);
        

        /// <summary>
        /// Serialized at positions 4 to 7 of the first block, ahead of the font fields.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.CursorTopRightPoint)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.CursorTopRightPoint)]
        [TypeConverter(typeof(CoordinateConverter))]
        [Editor(typeof(CoordinatesUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(380)]
        public Coordinates CursorTopRightPoint
        {
            get { return _cursorTopRightPoint; }
            set { value.Check16BitRange(); _cursorTopRightPoint = value; }
        }
        private Coordinates _cursorTopRightPoint = new Coordinates(0,0);
       


        #endregion

        #region Object Serialization

        /// <summary>
        /// D, J, null and any unrecognised series string all use the D-series layout. Only "V"
        /// selects GetBinaryVSeries.
        /// </summary>
        public override byte[] GetBinary(string firmwareSeries = null)
        {
            switch (firmwareSeries)
            {
                case FirmwareSeries.V:
                    return GetBinaryVSeries(firmwareSeries);
                case FirmwareSeries.D:
                    return GetBinaryDSeries(firmwareSeries);
                case FirmwareSeries.J:
                    return GetBinaryDSeries(firmwareSeries);
                default:
                    return GetBinaryDSeries(firmwareSeries);
            }
        }

        /// <summary>
        /// First block layout: [0] ControlIndicator, [4-7] cursor point, [8-9] FontColor, [10]
        /// LibId, [11] FontHorizontalSize, [12] cursor colour flag, [13] fixed 1, [14-15]
        /// SourcePicId.
        /// </summary>
        public override byte[] GetBinaryDSeries(string firmwareSeries = null)
        {
            var b1 = new byte[16];
            b1[0] = ControlIndicator;

            // Positions 1 to 3 are never assigned, so they keep the array default of zero.
            b1[4] = CursorTopRightPoint.X.GetByte(1);
            b1[5] = CursorTopRightPoint.X.GetByte(0);
            b1[6] = CursorTopRightPoint.Y.GetByte(1);
            b1[7] = CursorTopRightPoint.Y.GetByte(0);
            b1[8] = FontColor.GetByte(1);
            b1[9] = FontColor.GetByte(0);

            // LibId and FontHorizontalSize each take one byte, so only their byte 0 is emitted.
            b1[10] = LibId.GetByte(0);
            b1[11] = FontHorizontalSize.GetByte(0);

            // Any value above zero becomes 1. For example, Red (2) is written as 1, the same as
            // White.
            b1[12] = (byte) (CursorColor.ToInt32() > 0 ? 1 : 0); //Black 0 or White 1
            
            b1[13] = 1;  //Reserved			
            
            // SourcePicId takes the last two bytes of the first block.
            b1[14] = SourcePicId.GetByte(1);
            b1[15] = SourcePicId.GetByte(0);



            // Second block layout: [0] ControlIndicator, [1-8] SourceArea start X and Y then end X
            // and Y, [9-12] TargetTopLeftPoint. Positions 13 to 15 stay zero.
            var b2 = new byte[16];
            b2[0] = ControlIndicator;
            b2[1] = SourceArea.StartCoordinates.X.GetByte(1);
            b2[2] = SourceArea.StartCoordinates.X.GetByte(0);
            b2[3] = SourceArea.StartCoordinates.Y.GetByte(1);
            b2[4] = SourceArea.StartCoordinates.Y.GetByte(0);
            b2[5] = SourceArea.EndCoordinates.X.GetByte(1);
            b2[6] = SourceArea.EndCoordinates.X.GetByte(0);
            b2[7] = SourceArea.EndCoordinates.Y.GetByte(1);
            b2[8] = SourceArea.EndCoordinates.Y.GetByte(0);
            b2[9] = TargetTopLeftPoint.X.GetByte(1);
            b2[10] = TargetTopLeftPoint.X.GetByte(0);
            b2[11] = TargetTopLeftPoint.Y.GetByte(1);
            b2[12] = TargetTopLeftPoint.Y.GetByte(0);


            // base.GetBinary calls DesignerControl's implementation rather than this override,
            // which keeps the call from dispatching back into this class's switch. The result is
            // the base bytes followed by b1 and b2, always 32 bytes more than the base data.
            var baseData = base.GetBinary(firmwareSeries);

            return ConcatenateByteArrays(baseData, b1, b2);
        }

        /// <summary>
        /// Emits the same bytes at the same positions as GetBinaryDSeries, so the two methods must
        /// be changed together.
        /// </summary>
        public override byte[] GetBinaryVSeries(string firmwareSeries = null)
        {
            var b1 = new byte[16];
            b1[0] = ControlIndicator;

            b1[4] = CursorTopRightPoint.X.GetByte(1);
            b1[5] = CursorTopRightPoint.X.GetByte(0);
            b1[6] = CursorTopRightPoint.Y.GetByte(1);
            b1[7] = CursorTopRightPoint.Y.GetByte(0);
            b1[8] = FontColor.GetByte(1);
            b1[9] = FontColor.GetByte(0);

            b1[10] = LibId.GetByte(0);
            b1[11] = FontHorizontalSize.GetByte(0);

            // Any value above zero gives 1 here too, so Red and White are indistinguishable in the
            // V-series output.
            b1[12] = (byte) (CursorColor.ToInt32() > 0 ? 1 : 0); //Black 0 or White 1
            
            b1[13] = 1;  //Reserved			
            
            b1[14] = SourcePicId.GetByte(1);
            b1[15] = SourcePicId.GetByte(0);



            var b2 = new byte[16];
            b2[0] = ControlIndicator;
            b2[1] = SourceArea.StartCoordinates.X.GetByte(1);
            b2[2] = SourceArea.StartCoordinates.X.GetByte(0);
            b2[3] = SourceArea.StartCoordinates.Y.GetByte(1);
            b2[4] = SourceArea.StartCoordinates.Y.GetByte(0);
            b2[5] = SourceArea.EndCoordinates.X.GetByte(1);
            b2[6] = SourceArea.EndCoordinates.X.GetByte(0);
            b2[7] = SourceArea.EndCoordinates.Y.GetByte(1);
            b2[8] = SourceArea.EndCoordinates.Y.GetByte(0);
            b2[9] = TargetTopLeftPoint.X.GetByte(1);
            b2[10] = TargetTopLeftPoint.X.GetByte(0);
            b2[11] = TargetTopLeftPoint.Y.GetByte(1);
            b2[12] = TargetTopLeftPoint.Y.GetByte(0);


            var baseData = base.GetBinary(firmwareSeries);

            return ConcatenateByteArrays(baseData, b1, b2);
        }

        /// <summary>
        /// The new instance gets its ControlCode and default fields from the constructor.
        /// CloneProperties then copies this control's property values onto it.
        /// </summary>
        public override object Clone()
        {
            var newControl = new RtcInput();
            this.CloneProperties(newControl);
            return newControl;
        }

        #endregion
    }
}
