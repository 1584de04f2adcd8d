/*
 * Models a knob-style input control and turns its settings into the byte stream the compiler emits
 * for it. Property setters run range checks before storing. GetBinary picks a serializer by
 * firmware series: "V" goes to GetBinaryVSeries, and every other value, null included, goes to
 * GetBinaryDSeries. Both serializers append two 16-byte blocks after the bytes from
 * DesignerControl's own GetBinary. The software-control options inherited from DesignerControl are
 * hidden and pinned to fixed values.
 */
using Dorrador.Lib.AdCompiler.Constants;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Design;
using static Dorrador.Lib.HelperClasses.ExtensionMethods;

namespace Dorrador.Lib.AdCompiler.Controls
{
    /// <summary>
    /// Every AdVersion attribute here names FirmwareSeries.D, one for each of the three ModbusTypes
    /// values shown, all with the same version string.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.Control_KnobInput)]
    [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.Control_KnobInput)]
    [AdVersion(FirmwareSeries.D, ModbusTypes.None, "6.9")]
    [AdVersion(FirmwareSeries.D, ModbusTypes.Master, "6.9")]
    [AdVersion(FirmwareSeries.D, ModbusTypes.Slave, "6.9")]
    public class KnobInput : DesignerControl
    {
        /// <summary>
        /// Sets ControlCode before calling InitializeProperties(this). Field initializers such as
        /// _rotationCenterPoint have already run by the time this body starts.
        /// </summary>
        public KnobInput()
        {
            ControlCode = ControlCodes.KnobInput;
            InitializeProperties(this);
        }

        #region Properties

        /// <summary>
        /// Marking the property Obsolete with error set to true makes any code that names it on
        /// KnobInput fail to compile, and Browsable(false) hides it from the property grid. If it
        /// is reached through a DesignerControl reference, the setter ignores the value passed in
        /// and always stores false.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.SoftwareControl)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.SoftwareControl)]
        [LocalizedCategory(typeof(ControlPropertyCategories), ControlPropertyCategoryResources.SoftwareControl)]
        [System.Obsolete("This class does not support SoftwareControl. Software Control is locked to \"false\" value.",true)]
        [Browsable(false)]
        [PropertyOrder(300)]
        public override bool SoftwareControl { get { return base.SoftwareControl; } set { base.SoftwareControl = false; } }


        /// <summary>
        /// Hidden and compile-time blocked in the same way as SoftwareControl. Whatever value is
        /// assigned, the setter always stores 1 in the base property.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.SoftwareControlCode)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.SoftwareControlCode)]
        [LocalizedCategory(typeof(ControlPropertyCategories), ControlPropertyCategoryResources.SoftwareControlCode)]
        [Range(1, 0xFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [System.Obsolete("This class does not support SoftwareControl. Software Control Code is locked to \"1\" value.", true)]
        [Browsable(false)]
        [PropertyOrder(310)]
        public override int SoftwareControlCode { get { return base.SoftwareControlCode; } set { base.SoftwareControlCode = 1; } }

        /// <summary>
        /// The setter runs Check16BitRange on the value before storing it. The Range attribute only
        /// supplies metadata and is not enforced here. GetBinaryDSeries writes the value as its
        /// bytes 1 then 0 into positions 1 and 2 of the first block.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.ValuePointer)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.ValuePointer)]
        [Range(0, 0x6FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(320)]
        public int ValuePointer
        {
            get { return _valuePointer; }
            set { value.Check16BitRange(); _valuePointer = value; }
        }
        private int _valuePointer;

        
        /// <summary>
        /// The setter checks the whole Coordinates value with Check16BitRange. X and Y are each
        /// serialized as two bytes.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.RotationCenterPoint)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.RotationCenterPoint)]
        [TypeConverter(typeof(CoordinateConverter))]
        [Editor(typeof(CoordinatesUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(330)]
        public Coordinates RotationCenterPoint
        {
            get { return _rotationCenterPoint; }
            set { value.Check16BitRange(); _rotationCenterPoint = value; }
        }
        /// <summary>
        /// Starts at (0, 0), so a new knob serializes a zero centre point until it is set.
        /// </summary>
        private Coordinates _rotationCenterPoint = new Coordinates(0,0);
        

        /// <summary>
        /// A plain auto-property with no setter check. Only bytes 1 and 0 of the value reach the
        /// output, at positions 8 and 9 of the first block.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.InnerRadius)]
        [Range(0, 0x7FFF)]
        [PropertyOrder(340)]
        public int InnerRadius { get; set; }

        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.OuterRadius)]
        [Range(0, 0x7FFF)]
        [PropertyOrder(350)]
        public int OuterRadius { get; set; }

        /// <summary>
        /// Serialized in the second block at positions 1 and 2, apart from AngleMin, which sits in
        /// the first block at positions 12 and 13.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.AngleMax)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.AngleMax)]
        [Range(0, 720)]
        [PropertyOrder(360)]
        public int AngleMax { get; set; }
        
        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.AngleMin)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.AngleMin)]
        [Range(0, 720)]
        [PropertyOrder(370)]
        public int AngleMin { get; set; }

        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.RangeMax)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.RangeMax)]
        [Range(0, 0xFFFF)]
        [PropertyOrder(380)]
        public int RangeMax { get; set; }


        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.RangeMin)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.RangeMin)]
        [Range(0, 0xFFFF)]
        [PropertyOrder(390)]
        public int RangeMin { get; set; }


        /// <summary>
        /// The setter casts the value to int for Check8BitRange, then checks that the value is
        /// defined in ValueTypes, and only then stores it. The stored value is written as a single
        /// byte at position 3 of the first block.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), ControlPropertyNameResources.ValueType)]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.ValueType)]
        [TypeConverter(typeof(EnumerationConverter))]
        [PropertyOrder(400)]
        public ValueTypes ValueType
        {
            get { return _valueType; }
            set { ((int)value).Check8BitRange(); value.CheckContainedByEnum(typeof(ValueTypes)); _valueType = value; }
        }
        private ValueTypes _valueType;
        #endregion

        #region Object Serialization
        /// <summary>
        /// The selector string is matched against the FirmwareSeries constants. D, J, null and any
        /// unknown string all fall through to the D-series layout.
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
        /// Builds the first block: [0] ControlIndicator, [1-2] ValuePointer, [3] ValueType, [4-7]
        /// centre X and Y, [8-9] InnerRadius, [10-11] OuterRadius, [12-13] AngleMin, [14-15]
        /// RangeMin. Each two-byte field is written as byte 1 of the value followed by byte 0.
        /// </summary>
        public override byte[] GetBinaryDSeries(string firmwareSeries = null)
        {
            var b1 = new byte[16];
            b1[0] = ControlIndicator;

            b1[1] = ValuePointer.GetByte(1);
            b1[2] = ValuePointer.GetByte(0);
            b1[3] = (byte)ValueType;
            b1[4] = RotationCenterPoint.X.GetByte(1);
            b1[5] = RotationCenterPoint.X.GetByte(0);
            b1[6] = RotationCenterPoint.Y.GetByte(1);
            b1[7] = RotationCenterPoint.Y.GetByte(0);
            b1[8] = InnerRadius.GetByte(1);
            b1[9] = InnerRadius.GetByte(0);
            b1[10] = OuterRadius.GetByte(1);
            b1[11] = OuterRadius.GetByte(0);
            b1[12] = AngleMin.GetByte(1);
            b1[13] = AngleMin.GetByte(0);
            b1[14] = RangeMin.GetByte(1);
            b1[15] = RangeMin.GetByte(0);

            // The second block also starts with ControlIndicator. It carries AngleMax at [1-2] and
            // RangeMax at [3-4], and positions 5 to 15 stay at the array default of zero.
            var b2 = new byte[16];
            b2[0] = ControlIndicator;
            b2[1] = AngleMax.GetByte(1);
            b2[2] = AngleMax.GetByte(0);
            b2[3] = RangeMax.GetByte(1);
            b2[4] = RangeMax.GetByte(0);
            
            // Calling base.GetBinary reaches DesignerControl's implementation directly. Calling
            // this class's GetBinary instead would dispatch back here and recurse without end.
            var baseData = base.GetBinary(firmwareSeries);

            // The output is the base bytes followed by the two blocks, so it is always 32 bytes
            // longer than the base data.
            return ConcatenateByteArrays(baseData, b1, b2);
        }

        /// <summary>
        /// Writes the same fields at the same positions as GetBinaryDSeries, so a layout change has
        /// to be made in both methods.
        /// </summary>
        public override byte[] GetBinaryVSeries(string firmwareSeries = null)
        {
            var b1 = new byte[16];
            b1[0] = ControlIndicator;

            b1[1] = ValuePointer.GetByte(1);
            b1[2] = ValuePointer.GetByte(0);
            b1[3] = (byte)ValueType;
            b1[4] = RotationCenterPoint.X.GetByte(1);
            b1[5] = RotationCenterPoint.X.GetByte(0);
            b1[6] = RotationCenterPoint.Y.GetByte(1);
            b1[7] = RotationCenterPoint.Y.GetByte(0);
            b1[8] = InnerRadius.GetByte(1);
            b1[9] = InnerRadius.GetByte(0);
            b1[10] = OuterRadius.GetByte(1);
            b1[11] = OuterRadius.GetByte(0);
            b1[12] = AngleMin.GetByte(1);
            b1[13] = AngleMin.GetByte(0);
            b1[14] = RangeMin.GetByte(1);
            b1[15] = RangeMin.GetByte(0);

            var b2 = new byte[16];
            b2[0] = ControlIndicator;
            b2[1] = AngleMax.GetByte(1);
            b2[2] = AngleMax.GetByte(0);
            b2[3] = RangeMax.GetByte(1);
            b2[4] = RangeMax.GetByte(0);

            var baseData = base.GetBinary(firmwareSeries);

            return ConcatenateByteArrays(baseData, b1, b2);
        }

        /// <summary>
        /// Creating a new KnobInput runs its constructor, which sets ControlCode and
        /// InitializeProperties, before CloneProperties copies values from this instance onto it.
        /// </summary>
        public override object Clone()
        {
            var newControl = new KnobInput();
            this.CloneProperties(newControl);
            return newControl;
        }

        #endregion

        #region Enumerations

        /// <summary>
        /// No explicit values are given, so TwoBytes is 0, HighByte is 1 and LowByte is 2. For
        /// example, choosing LowByte puts 2 in position 3 of the first block.
        /// </summary>
        [LocalizedDescription(typeof(ControlPropertyDescriptions), ControlPropertyDescriptionResources.ValueTypes)]
        public enum ValueTypes
        {
            [LocalizedDescription(typeof(ControlPropertyNames), nameof(ControlPropertyNameResources.TwoBytes))]
            TwoBytes,
            [LocalizedDescription(typeof(ControlPropertyNames), nameof(ControlPropertyNameResources.HighByte))]
            HighByte,
            [LocalizedDescription(typeof(ControlPropertyNames), nameof(ControlPropertyNameResources.LowByte))]
            LowByte
        }

        #endregion
    }
}
