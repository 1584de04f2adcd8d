using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;

namespace Dorrador.Lib.AdCompiler.DisplayVariables
{
    /// <summary>
    /// An element that shows a value on a display page. Each one is edited in a property grid and
    /// written by GetBinary as one 32-byte record of the 14 file, in its page's slot. Which firmware
    /// accepts it comes from the AdVersion attributes on the concrete type, as for Control.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "DisplayVariable_DisplayVariable")]
    [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "DisplayVariable_DisplayVariable")]
    [TypeConverter(typeof(PropertySorter))]
    public class DisplayVariable : ILcmElement
    {
        /// <summary>
        /// The record type, the same number byte 1 of the record holds.
        /// </summary>
        public enum DisplayVariableCodes
        {
            DynamicIcon = 0x00,
            AnimatedIcon = 0x01,
            SliderDisplay = 0x02,
            NumericArt = 0x03,
            ImageAnimation = 0x04,
            RotatingIcon = 0x05,
            BitwiseIcon = 0x06,
            NumericDisplay = 0x10,
            TextDisplay = 0x11,
            RtcDisplay = 0x12,
            HexDisplay = 0x13,
            ScrollingTextDisplay = 0x14,
            TrendCurveDisplay = 0x20,
            GraphicPrimitivesDisplay = 0x21,
            TableDisplay = 0x22,
            CyclicCurveDisplay = 0x23,
            QrCodeDisplay = 0x25
        }

        /// <summary>
        /// The records hold 0 for an opaque icon and a non-zero byte for a transparent one, so
        /// Opaque and NonTransparent are one value.
        /// </summary>
        public enum TransparencyModes
        {
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "NonTransparent")]
            NonTransparent = 0,
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "Opaque")]
            Opaque = NonTransparent,
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "Transparent")]
            Transparent = 1,
            [LocalizedDescription(typeof(DisplayVariablePropertyNames), "ByTransparentColor")]
            ByTransparentColor = 2
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public DisplayVariableCodes DisplayVariableCode { get; set; }

        /// <summary>
        /// The slot of the variable in its page: FileGenerator writes a page's variables in this
        /// order.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public int OrderIndex { get; set; }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "Type")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "Type")]
        [ReadOnly(true)]
        [PropertyOrder(100)]
        public string Type { get; set; }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "Name")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "Name")]
        [InvalidatingValue("-$")]
        [PropertyOrder(110)]
        public string Name { get; set; }

        private Area _area = new Area(0, 0, 1, 1);

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "Area")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "Area")]
        [TypeConverter(typeof(AreaConverter))]
        [Editor(typeof(AreaQuickUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(120)]
        public virtual Area Area
        {
            get => _area;
            set
            {
                value.Check16BitRange();
                _area = value;
            }
        }

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "Description")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "Description")]
        [Editor(typeof(TextQuickUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(130)]
        public string Description { get; set; }

        private int _picId;

        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "PicId")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "PicId")]
        [ReadOnly(true)]
        [Browsable(false)]
        [Range(0, 0x7FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(140)]
        public int PicId
        {
            get => _picId;
            set
            {
                value.Check16BitRange();
                _picId = value;
            }
        }

        private int _valuePointer;

        /// <summary>
        /// The word the variable shows. Values above 0x6FFF are kept; FileGenerator warns of them.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "ValuePointer")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "ValuePointer")]
        [Range(0, 0x6FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(150)]
        public virtual int ValuePointer
        {
            get => _valuePointer;
            set
            {
                // -1 (no pointer) is kept as is, as Control keeps it for PicId.
                if (value != -1)
                {
                    value.Check16BitRange();
                }

                _valuePointer = value;
            }
        }

        /// <summary>
        /// The word where the display keeps a copy of the record, so it can be changed at run
        /// time. -1 (0xFFFF in the record) means none; 022 reads it as a short.
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayVariablePropertyNames), "ParameterPointer")]
        [LocalizedDescription(typeof(DisplayVariablePropertyDescriptions), "ParameterPointer")]
        [Range(-1, 0x6FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(160)]
        public short ParameterPointer { get; set; }

        #region Methods

        /// <summary>
        /// Same rule as Control.IsImplemented: the first AdVersion attribute that matches the series
        /// and the Modbus type decides.
        /// </summary>
        public bool IsImplemented(string firmwareSeries, string modbusType, string firwmareVersion)
        {
            var format = new NumberFormatInfo { NumberDecimalSeparator = "." };
            var adVersionAttribute = GetType().GetCustomAttributes(typeof(AdVersionAttribute), true).Cast<AdVersionAttribute>()
                                              .FirstOrDefault(x => x.FirmwareSeries == firmwareSeries && x.ModbusType.ToString() == modbusType);

            return adVersionAttribute != null &&
                   Convert.ToDouble(adVersionAttribute.MinimumVersion, format) <= Convert.ToDouble(firwmareVersion, format);
        }

        public string GetMinimumFirmware() => Control.GetMinimumFirmware(GetType());

        public string GetLocalizedDisplayName() => Control.GetLocalizedDisplayName(GetType());

        public string GetLocalizedDescription() => Control.GetLocalizedDescription(GetType());

        /// <summary>
        /// As Control.InitializeProperties: every property with a Range attribute takes its
        /// Minimum, then the Initializer runs, then Type takes the type's display name.
        /// </summary>
        public void InitializeProperties(object obj)
        {
            foreach (PropertyInfo propertyInfo in obj.GetType().GetProperties())
            {
                if (propertyInfo.GetCustomAttributes(typeof(RangeAttribute), true).Cast<RangeAttribute>().FirstOrDefault() is RangeAttribute rangeAttribute)
                {
                    propertyInfo.SetValue(obj, propertyInfo.PropertyType == typeof(decimal) ? Convert.ToDecimal(rangeAttribute.Minimum) : propertyInfo.PropertyType == typeof(short) ? Convert.ToInt16(rangeAttribute.Minimum) : rangeAttribute.Minimum);
                }
            }

            Initializer.IntializePropertyValues(this);
            if (GetType().GetCustomAttributes(typeof(LocalizedDisplayNameAttribute), true).FirstOrDefault() is LocalizedDisplayNameAttribute localizedDisplayNameAttribute)
            {
                Type = localizedDisplayNameAttribute.DisplayName;
            }
        }

        /// <summary>
        /// The base writes an empty slot: a record whose first byte is not 0x5A is read back as
        /// no variable.
        /// </summary>
        public virtual byte[] GetBinary()
        {
            return new byte[32];
        }

        public virtual object Clone()
        {
            var displayVariable = new DisplayVariable();
            this.CloneProperties(displayVariable);
            return displayVariable;
        }

        #endregion
    }
}
