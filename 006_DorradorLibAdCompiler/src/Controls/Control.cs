/*
 * Models one touch control of a screen layout: its editable properties and their validation, plus
 * its encoding as a 16-byte binary record. Setters check ranges as values arrive, and the
 * attributes on each property drive how a property grid localizes, orders, edits and hides it.
 * GetBinary picks an encoder by firmware series letter. Every encoder writes the same slots:
 * picture id, start and end coordinates, jump id, effect id, and a trailing code pair. Reflection
 * over AdVersionAttribute answers which firmware supports a control type. InitializeProperties
 * seeds defaults from RangeAttribute minimums, and Clone copies the properties into a new
 * instance.
 */
#region Using Directives

using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Dorrador.Lib.AdCompiler.UiTypeEditorDelegators;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;

#endregion

namespace Dorrador.Lib.AdCompiler.Controls
{
    /// <summary>
    /// Base type for all touch controls. Subclasses reuse the property set and may override the
    /// virtual encoders and properties to change the binary layout.
    /// </summary>
    [Serializable]
    [LocalizedDisplayName(typeof(ControlPropertyNames), "Control_Control")]
    [LocalizedDescription(typeof(ControlPropertyDescriptions), "Control_Control")]
    [TypeConverter(typeof(PropertySorter))]
    public class Control : ILcmElement, ICloneable, ICheckIsImplemented, IGetLocalizedResources
    {
        /// <summary>
        /// The numeric value of each code is written verbatim into byte 15 of the binary record.
        /// The one exception is BasicTouch, which instead switches bytes 14 and 15 to carry
        /// AsciiCode.
        /// </summary>
        public enum ControlCodes
        {
            [LocalizedDescription(typeof(ControlPropertyDescriptions), "NumericInput")]
            NumericInput = 0x00,
            [LocalizedDescription(typeof(ControlPropertyDescriptions), "Popup")]
            Popup = 0x01,
            [LocalizedDescription(typeof(ControlPropertyDescriptions), "Incremental")]
            Incremental = 0x02,
            [LocalizedDescription(typeof(ControlPropertyDescriptions), "SliderInput")]
            SliderInput = 0x03,
            [LocalizedDescription(typeof(ControlPropertyDescriptions), "RtcInput")]
            RtcInput = 0x04,
            [LocalizedDescription(typeof(ControlPropertyDescriptions), "SetValue")]
            SetValue = 0x05,
            [LocalizedDescription(typeof(ControlPropertyDescriptions), "TextInput")]
            TextInput = 0x06,
            [LocalizedDescription(typeof(ControlPropertyDescriptions), "DataTransfer")]
            DataTransfer = 0x07,
            [LocalizedDescription(typeof(ControlPropertyDescriptions), "TouchStatus")]
            TouchStatus = 0x08,
            [LocalizedDescription(typeof(ControlPropertyDescriptions), "KnobInput")]
            KnobInput = 0x09,
            /// <summary>
            /// 0xFF is the largest value the ControlCode setter's 8-bit check can admit.
            /// </summary>
            [LocalizedDescription(typeof(ControlPropertyDescriptions), "BasicTouch")]
            BasicTouch = 0xFF
        }

        /// <summary>
        /// Hidden from the grid and marked read-only there, but still settable from code.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public int OrderIndex { get; set; }

        /// <summary>
        /// Filled by InitializeProperties with the class's localized display name, so the grid
        /// shows the control's kind rather than a user value.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "Type")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "Type")]
        [LocalizedCategory(typeof(ControlPropertyCategories), "Type")]
        [ReadOnly(true)]
        [PropertyOrder(100)]
        public string Type { get; set; }

        private string _name;

        [LocalizedDisplayName(typeof(ControlPropertyNames), "Name")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "Name")]
        [LocalizedCategory(typeof(ControlPropertyCategories), "Name")]
        [InvalidatingValue("-$")]
        [PropertyOrder(110)]
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Starts as the area (0,0,1,1), so a new control always has a non-null area before
        /// anything is assigned.
        /// </summary>
        private Area _area = new Area(0, 0, 1, 1);

        [LocalizedDisplayName(typeof(ControlPropertyNames), "Area")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "Area")]
        [LocalizedCategory(typeof(ControlPropertyCategories), "Area")]
        [TypeConverter(typeof(AreaConverter))]
        [Editor(typeof(AreaQuickUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(120)]
        public virtual Area Area
        {
            get => _area;
            // The 16-bit range check runs before the assignment, so the stored area is only
            // replaced after the new value has been checked.
            set
            {
                value.Check16BitRange();
                _area = value;
            }
        }

        private string _description;


        [LocalizedDisplayName(typeof(ControlPropertyNames), "Description")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "Description")]
        [LocalizedCategory(typeof(ControlPropertyCategories), "Description")]
        [Editor(typeof(TextQuickUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(130)]
        public string Description
        {
            get => _description;
            set => _description = value;
        }

        private int _picId;

        /// <summary>
        /// Hidden and read-only in the grid. It is written as the first two bytes of every binary
        /// record.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "PicId")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "PicId")]
        [LocalizedCategory(typeof(ControlPropertyCategories), "PicId")]
        [ReadOnly(true)]
        [Browsable(false)]
        [Range(-1, 0x7FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [PropertyOrder(140)]
        public int PicId
        {
            get => _picId;
            set
            {
                // -1 skips the 16-bit check and is stored as is; any other value must pass that
                // check first.
                if (value != -1)
                {
                    value.Check16BitRange();
                }

                _picId = value;
            }
        }

        private short _jumpId;

        /// <summary>
        /// Valid values are 0 through 0x6FFF, or -1, which DisableJump uses to mean no jump target.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "JumpId")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "JumpId")]
        [LocalizedCategory(typeof(ControlPropertyCategories), "JumpId")]
        [Range(-1, 0x6FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(PicIdUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(150)]
        public virtual short JumpId
        {
            get => _jumpId;
            set
            {
                // A value outside 0..0x6FFF is rejected unless it is exactly -1. For example,
                // 0x7000 and -2 throw ArgumentException, while -1 is stored.
                if (value < 0 || value > 0x6FFF)
                {
                    if (value != -1)
                    {
                        throw new ArgumentException();
                    }
                }

                _jumpId = value;
            }
        }

        private short _fxId;

        /// <summary>
        /// Same rule as JumpId: 0 through 0x6FFF, or -1 as set by DisableFx.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "FxId")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "FxId")]
        [LocalizedCategory(typeof(ControlPropertyCategories), "FxId")]
        [Range(-1, 0x6FFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(PicIdUiEditorDelegator), typeof(UITypeEditor))]
        [PropertyOrder(160)]
        public virtual short FxId
        {
            get => _fxId;
            set
            {
                // As with JumpId, anything outside 0..0x6FFF other than -1 throws
                // ArgumentException before the field changes.
                if (value < 0 || value > 0x6FFF)
                {
                    if (value != -1)
                    {
                        throw new ArgumentException();
                    }
                }

                _fxId = value;
            }
        }

        private ControlCodes _controlCode;

        [LocalizedDisplayName(typeof(ControlPropertyNames), "ControlCode")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "ControlCode")]
        [LocalizedCategory(typeof(ControlPropertyCategories), "ControlCode")]
        [ReadOnly(true)]
        [Browsable(false)]
        public ControlCodes ControlCode
        {
            get => _controlCode;
            // The value must fit in 8 bits and must be a declared ControlCodes member. An
            // undefined number such as 0x0A cast to ControlCodes is checked against the enum
            // before it is stored.
            set
            {
                ((int)value).Check8BitRange();
                value.CheckContainedByEnum(typeof(ControlCodes));
                _controlCode = value;
            }
        }

        private int _returnValue;

        /// <summary>
        /// Displayed as AsciiCode but backed by _returnValue. Only BasicTouch controls write it
        /// into the record, as bytes 14 and 15, high byte first.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "AsciiCode")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "AsciiCode")]
        [LocalizedCategory(typeof(ControlPropertyCategories), "AsciiCode")]
        [Browsable(false)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(4)]
        [Editor(typeof(AsciiCharacterUiEditor), typeof(UITypeEditor))]
        [PropertyOrder(170)]
        public virtual int AsciiCode
        {
            get => _returnValue;
            // The 16-bit check is the only validation; the encoders write two bytes of this value.
            set
            {
                value.Check16BitRange();
                _returnValue = value;
            }
        }

        private bool _autoSendData;

        /// <summary>
        /// For non-BasicTouch controls this flag picks byte 14 of the record: 0xFE when set, 0xFD
        /// when clear.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "AutoSendData")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "AutoSendData")]
        [LocalizedCategory(typeof(ControlPropertyCategories), "AutoSendData")]
        [PropertyOrder(180)]
        public virtual bool AutoSendData
        {
            get => _autoSendData;
            set
            {
                _autoSendData = value;
            }
        }

        private bool _softwareControl;

        /// <summary>
        /// When set, the encoders swap coordinate bytes for SoftwareControlCode bits. In the D and
        /// J style layouts bytes 2 and 3 become 0xFF 0xFF; the V base layout instead packs the code
        /// into bytes 2 and 4.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "SoftwareControl")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "SoftwareControl")]
        [LocalizedCategory(typeof(ControlPropertyCategories), "SoftwareControl")]
        [PropertyOrder(190)]
        public virtual bool SoftwareControl
        {
            get => _softwareControl;
            set => _softwareControl = value;
        }

        private int _softwareControlCode;

        /// <summary>
        /// The setter stores any int without checking the 1..0xFF range. The encoders use only its
        /// low byte.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "SoftwareControlCode")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "SoftwareControlCode")]
        [LocalizedCategory(typeof(ControlPropertyCategories), "SoftwareControlCode")]
        [Range(1, 0xFF)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(200)]
        public virtual int SoftwareControlCode
        {
            get => _softwareControlCode;
            set
            {
                _softwareControlCode = value;
            }
        }

        /// <summary>
        /// Backs AudioId. Only GetBinaryVSeriesBase reads it, packing bits 0 to 5 and bits 6 to 11
        /// into separate bytes.
        /// </summary>
        private int _audioId;

        private int _audioLength;

        private bool _playAudioSegment;

        [LocalizedDisplayName(typeof(ControlPropertyNames), "PlayAudioSegment")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "PlayAudioSegment")]
        [LocalizedCategory(typeof(ControlPropertyCategories), "PlayAudioSegment")]
        [PropertyOrder(210)]
        public bool PlayAudioSegment
        {
            get => _playAudioSegment;
            set => _playAudioSegment = value;
        }

        /// <summary>
        /// The D and J style encoders store AudioLength - 1 in the high nibble of bytes 4, 6 and 8.
        /// The range 1 to 16 therefore maps to 0 to 15; for example, length 3 gives 0x2 in that
        /// nibble.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "AudioLength")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "AudioLength")]
        [LocalizedCategory(typeof(ControlPropertyCategories), "AudioLength")]
        [Range(1, 16)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(220)]
        public virtual int AudioLength
        {
            get => _audioLength;
            set => _audioLength = value;
        }

        /// <summary>
        /// Range 0 to 0x7F means the upper packed field in GetBinaryVSeriesBase is only ever 0 or
        /// 1.
        /// </summary>
        [LocalizedDisplayName(typeof(ControlPropertyNames), "AudioId")]
        [LocalizedDescription(typeof(ControlPropertyDescriptions), "AudioId")]
        [LocalizedCategory(typeof(ControlPropertyCategories), "AudioId")]
        [Range(0, 0x7F)]
        [TypeConverter(typeof(IntToHexTypeConverter))]
        [HexDigits(2)]
        [PropertyOrder(230)]
        public virtual int AudioId
        {
            get => _audioId;
            set => _audioId = value;
        }


        #region Methods
        /// <summary>
        /// Uses -1, which the JumpId setter accepts outside its normal range.
        /// </summary>
        public void DisableJump()
        {
            JumpId = -1;
        }

        /// <summary>
        /// Uses -1, which the FxId setter accepts outside its normal range.
        /// </summary>
        public void DisableFx()
        {
            FxId = -1;
        }

        /// <summary>
        /// Scans the AdVersionAttributes on the runtime type, including inherited ones. The first
        /// attribute whose series and ModbusType text both match decides the result, and later
        /// matches are never looked at.
        /// </summary>
        public bool IsImplemented(string firmwareSeries, string modbusType, string firwmareVersion)
        {
            foreach (AdVersionAttribute adVersionAttribute in GetType().GetCustomAttributes(typeof(AdVersionAttribute), true).Cast<AdVersionAttribute>())
            {
                if (adVersionAttribute.FirmwareSeries != firmwareSeries)
                {
                    continue;
                }

                // ModbusType is compared through ToString, so the caller must pass the exact text
                // that value's ToString produces.
                if (!(adVersionAttribute.ModbusType.ToString() == modbusType))
                {
                    continue;
                }

                // Both versions are parsed as doubles with "." as decimal separator, whatever the
                // current culture. For example, minimum "1.5" against firmware "2.0" gives 1.5 <=
                // 2.0 and returns true.
                var minimumVersion = Convert.ToDouble(adVersionAttribute.MinimumVersion, new NumberFormatInfo { NumberDecimalSeparator = "." });

                return minimumVersion <= Convert.ToDouble(firwmareVersion, new NumberFormatInfo { NumberDecimalSeparator = "." });
            }

            // Reached when the type has no AdVersionAttribute or none matches both series and
            // Modbus type.
            return false;
        }

        /// <summary>
        /// Type-based check that returns as soon as the first AdVersionAttribute is read. Only that
        /// attribute's MinimumVersion and firwmareVersion affect the result, and a type without the
        /// attribute gives false.
        /// </summary>
        public static bool IsImplemented(Type type, bool isMini, string modbusType, string firwmareVersion)
        {
            foreach (var adVersionAttribute in type.GetCustomAttributes(typeof(AdVersionAttribute), true).Cast<AdVersionAttribute>())
            {
                var minimumVersion = Convert.ToDouble(adVersionAttribute.MinimumVersion, new NumberFormatInfo { NumberDecimalSeparator = "." });

                return minimumVersion <= Convert.ToDouble(firwmareVersion, new NumberFormatInfo { NumberDecimalSeparator = "." });
            }

            return false;
        }

        public string GetMinimumFirmware()
        {
            return GetMinimumFirmware(GetType());
        }

        /// <summary>
        /// Lists every MinimumVersion declared on the type, including inherited attributes, for
        /// display.
        /// </summary>
        public static string GetMinimumFirmware(Type controlType)
        {
            IEnumerable<AdVersionAttribute> adVersionAttributes = controlType.GetCustomAttributes(typeof(AdVersionAttribute), true).Cast<AdVersionAttribute>();

            var enumerator = adVersionAttributes.GetEnumerator();
            // The array is sized by Count() before the enumeration fills it, so both passes must
            // see the same attributes.
            var minimumVersions = new string[adVersionAttributes.Count()];
            var i = 0;

            while (enumerator.MoveNext())
            {
                minimumVersions[i++] = enumerator.Current.MinimumVersion;
            }

            // For example, attributes with "1.2" and "2.0" give "1.2 or 2.0", and a type without
            // attributes gives an empty string.
            return string.Join(" or ", minimumVersions);
        }

        public string GetLocalizedDisplayName()
        {
            return GetLocalizedDisplayName(GetType());
        }

        /// <summary>
        /// The type must carry a LocalizedDisplayNameAttribute. Otherwise FirstOrDefault yields
        /// null and reading DisplayName throws NullReferenceException.
        /// </summary>
        public static string GetLocalizedDisplayName(Type controlType)
        {
            return controlType.GetCustomAttributes(typeof(LocalizedDisplayNameAttribute), true).Cast<LocalizedDisplayNameAttribute>().FirstOrDefault().DisplayName;
        }

        public string GetLocalizedDescription()
        {
            return GetLocalizedDescription(GetType());
        }

        /// <summary>
        /// The type must carry a LocalizedDescriptionAttribute, or the member access on the null
        /// FirstOrDefault result throws.
        /// </summary>
        public static string GetLocalizedDescription(Type controlType)
        {
            return controlType.GetCustomAttributes(typeof(LocalizedDescriptionAttribute), true).Cast<LocalizedDescriptionAttribute>().FirstOrDefault().Description;
        }

        /// <summary>
        /// Walks the public properties of obj and sets each one that has a RangeAttribute to that
        /// attribute's minimum. For this class that means PicId -1, JumpId -1, FxId -1,
        /// SoftwareControlCode 1, AudioLength 1 and AudioId 0.
        /// </summary>
        public void InitializeProperties(object obj)
        {
            foreach (PropertyInfo propertyInfo in obj.GetType().GetProperties())
            {
                if (propertyInfo.GetCustomAttributes(typeof(RangeAttribute), true).Cast<RangeAttribute>().FirstOrDefault() is RangeAttribute rangeAttribute)
                {
                    // PropertyInfo.SetValue needs the exact property type, so the boxed int
                    // minimum is converted for decimal and short properties. Without the
                    // conversion, setting short JumpId from a boxed int would throw. Other types
                    // get Minimum unchanged.
                    propertyInfo.SetValue(obj, propertyInfo.PropertyType == typeof(decimal) ? Convert.ToDecimal(rangeAttribute.Minimum) : propertyInfo.PropertyType == typeof(short) ? Convert.ToInt16(rangeAttribute.Minimum) : rangeAttribute.Minimum);
                }
            }

            // Called with this, not obj, and only after the range minimums have been written.
            Initializer.IntializePropertyValues(this);
            // Runs last, so Type always ends up as the class's display name whenever that
            // attribute is present.
            if (GetType().GetCustomAttributes(typeof(LocalizedDisplayNameAttribute), true).FirstOrDefault() is LocalizedDisplayNameAttribute localizedDisplayNameAttribute)
            {
                Type = localizedDisplayNameAttribute.DisplayName;
            }
        }

        /// <summary>
        /// Dispatches on the series letter: "V" goes to the V-series base encoder and "J" to the
        /// J-series one. "D", null and any other string all use the D-series base encoder.
        /// </summary>
        public virtual byte[] GetBinary(string firmwareSeries = null)
        {
            byte[] result;
            switch (firmwareSeries)
            {
                case "V":
                    {
                        result = GetBinaryVSeriesBase(firmwareSeries);
                    }
                    break;
                case "D":
                    {
                        result = GetBinaryDSeriesBase(firmwareSeries);
                    }
                    break;
                case "J":
                    {
                        result = GetBinaryJSeriesBase(firmwareSeries);
                    }
                    break;
                // Null, the parameter's default, lands here too, so callers that pass no series
                // get the D-series layout.
                default:
                    {
                        result = GetBinaryDSeriesBase(firmwareSeries);
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Builds the same 16-byte layout as GetBinaryDSeriesBase. Each 16-bit field is written
        /// GetByte(1) then GetByte(0), high byte first.
        /// </summary>
        public virtual byte[] GetBinaryDSeries(string firmwareSeries = null)
        {
            var tempComponent = new byte[16];

            // Bytes 0 and 1 hold the picture id.
            tempComponent[0] = PicId.GetByte(1);
            tempComponent[1] = PicId.GetByte(0);

            // Bytes 2 and 3 depend on the mode, checked in order. Software control overrides
            // audio, which overrides plain start X.
            if (SoftwareControl)
            {
                tempComponent[2] = 0x00FF;
                tempComponent[3] = 0x00FF;
            }
            else if (PlayAudioSegment)
            {
                // In audio mode the high nibble is fixed at 0x5 and only the low nibble of X's
                // high byte survives. For example, X = 0x0123 gives 0x51 0x23.
                tempComponent[2] = (byte)(0x50 | (0x0F & Area.StartCoordinates.X.GetByte(1)));
                tempComponent[3] = Area.StartCoordinates.X.GetByte(0);
            }
            else
            {
                tempComponent[2] = Area.StartCoordinates.X.GetByte(1);
                tempComponent[3] = Area.StartCoordinates.X.GetByte(0);
            }

            // With software control, byte 4 is the low byte of SoftwareControlCode, taken by
            // shifting it up 8 bits and reading byte 1. For example, 0x12 becomes 0x1200 and
            // yields 0x12; byte 5 is zero.
            if (SoftwareControl)
            {
                tempComponent[4] = (SoftwareControlCode << 8).GetByte(1);
                tempComponent[5] = 0x0000;
            }
            else if (PlayAudioSegment)
            {
                // AudioLength - 1 is shifted into bits 12 to 15, and byte 1 of that puts it in the
                // high nibble. For example, length 3 gives 0x2000, byte 0x20, which is then OR'd
                // with the low nibble of Y's high byte.
                tempComponent[4] = (byte)((AudioLength - 1 << 12).GetByte(1) | 0x0F & Area.StartCoordinates.Y.GetByte(1));
                tempComponent[5] = Area.StartCoordinates.Y.GetByte(0);
            }
            else
            {
                tempComponent[4] = Area.StartCoordinates.Y.GetByte(1);
                tempComponent[5] = Area.StartCoordinates.Y.GetByte(0);
            }

            if (PlayAudioSegment)
            {
                // The subtraction binds before the shift, so (AudioLength - 1) lands in the high
                // nibble. This matches bytes 4 and 8: length 3 gives 0x20 OR'd with the low nibble
                // of end X's high byte.
                tempComponent[6] = (byte)(AudioLength - 1 << 4 | 0x0F & Area.EndCoordinates.X.GetByte(1));
                tempComponent[7] = Area.EndCoordinates.X.GetByte(0);
            }
            else
            {
                tempComponent[6] = Area.EndCoordinates.X.GetByte(1);
                tempComponent[7] = Area.EndCoordinates.X.GetByte(0);
            }

            if (PlayAudioSegment)
            {
                tempComponent[8] = (byte)((AudioLength - 1 << 12).GetByte(1) | 0x0F & Area.EndCoordinates.Y.GetByte(1));
                tempComponent[9] = Area.EndCoordinates.Y.GetByte(0);
            }
            else
            {
                tempComponent[8] = Area.EndCoordinates.Y.GetByte(1);
                tempComponent[9] = Area.EndCoordinates.Y.GetByte(0);
            }

            // Bytes 10 to 13 hold JumpId and FxId in that order, high byte first.
            tempComponent[10] = JumpId.GetByte(1);
            tempComponent[11] = JumpId.GetByte(0);

            tempComponent[12] = FxId.GetByte(1);
            tempComponent[13] = FxId.GetByte(0);

            // BasicTouch puts AsciiCode in the last two bytes. Every other code writes a flag
            // byte, then the code itself.
            if (ControlCode == ControlCodes.BasicTouch)
            {
                tempComponent[14] = AsciiCode.GetByte(1);
                tempComponent[15] = AsciiCode.GetByte(0);
            }
            else
            {
                // For example, SliderInput with AutoSendData clear ends the record with 0xFD 0x03.
                tempComponent[14] = (byte)(AutoSendData ? 0xFE : 0xFD);
                tempComponent[15] = ((int)ControlCode).GetByte(0);
            }

            return tempComponent;
        }

        /// <summary>
        /// Produces the same 16-byte layout as GetBinaryDSeries. Note that GetBinary's "V" case
        /// calls GetBinaryVSeriesBase, which packs bits differently.
        /// </summary>
        public virtual byte[] GetBinaryVSeries(string firmwareSeries = null)
        {
            var tempComponent = new byte[16];

            tempComponent[0] = PicId.GetByte(1);
            tempComponent[1] = PicId.GetByte(0);

            if (SoftwareControl)
            {
                tempComponent[2] = 0x00FF;
                tempComponent[3] = 0x00FF;
            }
            else if (PlayAudioSegment)
            {
                tempComponent[2] = (byte)(0x50 | (0x0F & Area.StartCoordinates.X.GetByte(1)));
                tempComponent[3] = Area.StartCoordinates.X.GetByte(0);
            }
            else
            {
                tempComponent[2] = Area.StartCoordinates.X.GetByte(1);
                tempComponent[3] = Area.StartCoordinates.X.GetByte(0);
            }

            if (SoftwareControl)
            {
                tempComponent[4] = (SoftwareControlCode << 8).GetByte(1);
                tempComponent[5] = 0x0000;
            }
            else if (PlayAudioSegment)
            {
                tempComponent[4] = (byte)((AudioLength - 1 << 12).GetByte(1) | 0x0F & Area.StartCoordinates.Y.GetByte(1));
                tempComponent[5] = Area.StartCoordinates.Y.GetByte(0);
            }
            else
            {
                tempComponent[4] = Area.StartCoordinates.Y.GetByte(1);
                tempComponent[5] = Area.StartCoordinates.Y.GetByte(0);
            }

            if (PlayAudioSegment)
            {
                tempComponent[6] = (byte)(AudioLength - 1 << 4 | 0x0F & Area.EndCoordinates.X.GetByte(1));
                tempComponent[7] = Area.EndCoordinates.X.GetByte(0);
            }
            else
            {
                tempComponent[6] = Area.EndCoordinates.X.GetByte(1);
                tempComponent[7] = Area.EndCoordinates.X.GetByte(0);
            }

            if (PlayAudioSegment)
            {
                tempComponent[8] = (byte)((AudioLength - 1 << 12).GetByte(1) | 0x0F & Area.EndCoordinates.Y.GetByte(1));
                tempComponent[9] = Area.EndCoordinates.Y.GetByte(0);
            }
            else
            {
                tempComponent[8] = Area.EndCoordinates.Y.GetByte(1);
                tempComponent[9] = Area.EndCoordinates.Y.GetByte(0);
            }

            tempComponent[10] = JumpId.GetByte(1);
            tempComponent[11] = JumpId.GetByte(0);

            tempComponent[12] = FxId.GetByte(1);
            tempComponent[13] = FxId.GetByte(0);

            if (ControlCode == ControlCodes.BasicTouch)
            {
                tempComponent[14] = AsciiCode.GetByte(1);
                tempComponent[15] = AsciiCode.GetByte(0);
            }
            else
            {
                tempComponent[14] = (byte)(AutoSendData ? 0xFE : 0xFD);
                tempComponent[15] = ((int)ControlCode).GetByte(0);
            }

            return tempComponent;
        }

        /// <summary>
        /// Produces the same 16-byte layout as GetBinaryDSeries. GetBinary's "J" case calls
        /// GetBinaryJSeriesBase, which matches this layout.
        /// </summary>
        public virtual byte[] GetBinaryJSeries(string firmwareSeries = null)
        {
            var tempComponent = new byte[16];

            tempComponent[0] = PicId.GetByte(1);
            tempComponent[1] = PicId.GetByte(0);

            if (SoftwareControl)
            {
                tempComponent[2] = 0x00FF;
                tempComponent[3] = 0x00FF;
            }
            else if (PlayAudioSegment)
            {
                tempComponent[2] = (byte)(0x50 | (0x0F & Area.StartCoordinates.X.GetByte(1)));
                tempComponent[3] = Area.StartCoordinates.X.GetByte(0);
            }
            else
            {
                tempComponent[2] = Area.StartCoordinates.X.GetByte(1);
                tempComponent[3] = Area.StartCoordinates.X.GetByte(0);
            }

            if (SoftwareControl)
            {
                tempComponent[4] = (SoftwareControlCode << 8).GetByte(1);
                tempComponent[5] = 0x0000;
            }
            else if (PlayAudioSegment)
            {
                tempComponent[4] = (byte)((AudioLength - 1 << 12).GetByte(1) | 0x0F & Area.StartCoordinates.Y.GetByte(1));
                tempComponent[5] = Area.StartCoordinates.Y.GetByte(0);
            }
            else
            {
                tempComponent[4] = Area.StartCoordinates.Y.GetByte(1);
                tempComponent[5] = Area.StartCoordinates.Y.GetByte(0);
            }

            if (PlayAudioSegment)
            {
                tempComponent[6] = (byte)(AudioLength - 1 << 4 | 0x0F & Area.EndCoordinates.X.GetByte(1));
                tempComponent[7] = Area.EndCoordinates.X.GetByte(0);
            }
            else
            {
                tempComponent[6] = Area.EndCoordinates.X.GetByte(1);
                tempComponent[7] = Area.EndCoordinates.X.GetByte(0);
            }

            if (PlayAudioSegment)
            {
                tempComponent[8] = (byte)((AudioLength - 1 << 12).GetByte(1) | 0x0F & Area.EndCoordinates.Y.GetByte(1));
                tempComponent[9] = Area.EndCoordinates.Y.GetByte(0);
            }
            else
            {
                tempComponent[8] = Area.EndCoordinates.Y.GetByte(1);
                tempComponent[9] = Area.EndCoordinates.Y.GetByte(0);
            }

            tempComponent[10] = JumpId.GetByte(1);
            tempComponent[11] = JumpId.GetByte(0);

            tempComponent[12] = FxId.GetByte(1);
            tempComponent[13] = FxId.GetByte(0);

            if (ControlCode == ControlCodes.BasicTouch)
            {
                tempComponent[14] = AsciiCode.GetByte(1);
                tempComponent[15] = AsciiCode.GetByte(0);
            }
            else
            {
                tempComponent[14] = (byte)(AutoSendData ? 0xFE : 0xFD);
                tempComponent[15] = ((int)ControlCode).GetByte(0);
            }

            return tempComponent;
        }

        /// <summary>
        /// Encoder used by GetBinary for "D", null and unknown series. Bytes 2 to 9 carry start and
        /// end coordinates, with software control or audio fields overlaid in the mode order shown.
        /// </summary>
        public virtual byte[] GetBinaryDSeriesBase(string firmwareSeries = null)
        {
            var tempComponent = new byte[16];

            tempComponent[0] = PicId.GetByte(1);
            tempComponent[1] = PicId.GetByte(0);

            // Software control has priority here. If PlayAudioSegment is also set, bytes 2 to 5
            // still get the software-control values, but bytes 6 to 9 carry the audio nibbles.
            if (SoftwareControl)
            {
                tempComponent[2] = 0x00FF;
                tempComponent[3] = 0x00FF;
            }
            else if (PlayAudioSegment)
            {
                tempComponent[2] = (byte)(0x50 | (0x0F & Area.StartCoordinates.X.GetByte(1)));
                tempComponent[3] = Area.StartCoordinates.X.GetByte(0);
            }
            else
            {
                tempComponent[2] = Area.StartCoordinates.X.GetByte(1);
                tempComponent[3] = Area.StartCoordinates.X.GetByte(0);
            }

            if (SoftwareControl)
            {
                tempComponent[4] = (SoftwareControlCode << 8).GetByte(1);
                tempComponent[5] = 0x0000;
            }
            else if (PlayAudioSegment)
            {
                tempComponent[4] = (byte)((AudioLength - 1 << 12).GetByte(1) | 0x0F & Area.StartCoordinates.Y.GetByte(1));
                tempComponent[5] = Area.StartCoordinates.Y.GetByte(0);
            }
            else
            {
                tempComponent[4] = Area.StartCoordinates.Y.GetByte(1);
                tempComponent[5] = Area.StartCoordinates.Y.GetByte(0);
            }

            if (PlayAudioSegment)
            {
                tempComponent[6] = (byte)(AudioLength - 1 << 4 | 0x0F & Area.EndCoordinates.X.GetByte(1));
                tempComponent[7] = Area.EndCoordinates.X.GetByte(0);
            }
            else
            {
                tempComponent[6] = Area.EndCoordinates.X.GetByte(1);
                tempComponent[7] = Area.EndCoordinates.X.GetByte(0);
            }

            if (PlayAudioSegment)
            {
                tempComponent[8] = (byte)((AudioLength - 1 << 12).GetByte(1) | 0x0F & Area.EndCoordinates.Y.GetByte(1));
                tempComponent[9] = Area.EndCoordinates.Y.GetByte(0);
            }
            else
            {
                tempComponent[8] = Area.EndCoordinates.Y.GetByte(1);
                tempComponent[9] = Area.EndCoordinates.Y.GetByte(0);
            }

            tempComponent[10] = JumpId.GetByte(1);
            tempComponent[11] = JumpId.GetByte(0);

            tempComponent[12] = FxId.GetByte(1);
            tempComponent[13] = FxId.GetByte(0);

            if (ControlCode == ControlCodes.BasicTouch)
            {
                tempComponent[14] = AsciiCode.GetByte(1);
                tempComponent[15] = AsciiCode.GetByte(0);
            }
            else
            {
                tempComponent[14] = (byte)(AutoSendData ? 0xFE : 0xFD);
                tempComponent[15] = ((int)ControlCode).GetByte(0);
            }

            return tempComponent;
        }

        /// <summary>
        /// V-series base encoder. It writes the plain coordinates first, then overlays flag and
        /// value bits into the high bytes. Later steps mask the bits they need to keep, so the
        /// order of the steps matters.
        /// </summary>
        public virtual byte[] GetBinaryVSeriesBase(string firmwareSeries = null)
        {
            var tempComponent = new byte[16];

            tempComponent[0] = PicId.GetByte(1);
            tempComponent[1] = PicId.GetByte(0);

            // Plain start X goes in first, so the software-control and audio steps below can merge
            // their bits into it.
            tempComponent[2] = Area.StartCoordinates.X.GetByte(1);
            tempComponent[3] = Area.StartCoordinates.X.GetByte(0);
            if (SoftwareControl)
            {
                // Bit 7 of byte 2 marks software control.
                tempComponent[2] = (byte)(0x80 | tempComponent[2]);

                // Bits 6 and 7 of the code move into bits 2 and 3; the 0xF3 mask keeps every other
                // bit, including the 0x80 just set. For example, code 0xC5 with X = 0x0012 turns
                // 0x80 into 0x8C.
                tempComponent[2] = (byte)((byte)(0xC0 & SoftwareControlCode.GetByte(0)) >> 4 | 0xF3 & tempComponent[2]);
            }

            // Bit 6 of byte 2 marks audio mode. It comes after the 0xF3 mask, so it survives even
            // when software control is also set.
            if (PlayAudioSegment)
            {
                tempComponent[2] = (byte)(0x40 | tempComponent[2]);
            }

            tempComponent[4] = Area.StartCoordinates.Y.GetByte(1);
            tempComponent[5] = Area.StartCoordinates.Y.GetByte(0);
            if (SoftwareControl)
            {
                // Bits 0 to 5 of the code fill bits 2 to 7, and only the low two bits of Y's high
                // byte remain. For example, code 0xC5 gives 0x05 << 2 = 0x14, and with Y = 0x0100
                // the byte becomes 0x15.
                tempComponent[4] = (byte)((byte)(0x3F & SoftwareControlCode.GetByte(0)) << 2 | 0x03 & tempComponent[4]);
            }

            tempComponent[6] = Area.EndCoordinates.X.GetByte(1);
            tempComponent[7] = Area.EndCoordinates.X.GetByte(0);
            if (PlayAudioSegment)
            {
                // Bits 6 to 11 of AudioId go to bits 2 to 7, keeping the low two bits of end X's
                // high byte. For example, AudioId 0x45 gives (0x40 >> 6) << 2 = 0x04.
                tempComponent[6] = (byte)((byte)((0x0FC0 & AudioId) >> 6) << 2 | 0x03 & tempComponent[6]);
            }

            // Runs after the audio overlay. When both modes are on, bytes 6 to 9 end up as the
            // start coordinates and the AudioId bits are lost from them.
            if (SoftwareControl)
            {
                tempComponent[6] = Area.StartCoordinates.X.GetByte(1);
                tempComponent[7] = Area.StartCoordinates.X.GetByte(0);
            }

            tempComponent[8] = Area.EndCoordinates.Y.GetByte(1);
            tempComponent[9] = Area.EndCoordinates.Y.GetByte(0);
            if (PlayAudioSegment)
            {
                // Bits 0 to 5 of AudioId fill bits 2 to 7. For example, 0x45 gives 0x05 << 2 =
                // 0x14, OR'd with the low two bits of end Y's high byte.
                tempComponent[8] = (byte)((byte)(0x3F & AudioId) << 2 | 0x03 & tempComponent[8]);
            }

            // Software control repeats the start Y here, the same way bytes 6 and 7 repeat the
            // start X.
            if (SoftwareControl)
            {
                tempComponent[8] = Area.StartCoordinates.Y.GetByte(1);
                tempComponent[9] = Area.StartCoordinates.Y.GetByte(0);
            }

            tempComponent[10] = JumpId.GetByte(1);
            tempComponent[11] = JumpId.GetByte(0);

            tempComponent[12] = FxId.GetByte(1);
            tempComponent[13] = FxId.GetByte(0);

            // The final four slots follow the same rules as the other encoders: JumpId and FxId,
            // then either AsciiCode or the flag-and-code pair.
            if (ControlCode == ControlCodes.BasicTouch)
            {
                tempComponent[14] = AsciiCode.GetByte(1);
                tempComponent[15] = AsciiCode.GetByte(0);
            }
            else
            {
                tempComponent[14] = (byte)(AutoSendData ? 0xFE : 0xFD);
                tempComponent[15] = ((int)ControlCode).GetByte(0);
            }

            return tempComponent;
        }

        /// <summary>
        /// Encoder used by GetBinary for "J". Its output is byte for byte the same layout as
        /// GetBinaryDSeriesBase.
        /// </summary>
        public virtual byte[] GetBinaryJSeriesBase(string firmwareSeries = null)
        {
            var tempComponent = new byte[16];

            tempComponent[0] = PicId.GetByte(1);
            tempComponent[1] = PicId.GetByte(0);

            if (SoftwareControl)
            {
                tempComponent[2] = 0x00FF;
                tempComponent[3] = 0x00FF;
            }
            else if (PlayAudioSegment)
            {
                tempComponent[2] = (byte)(0x50 | (0x0F & Area.StartCoordinates.X.GetByte(1)));
                tempComponent[3] = Area.StartCoordinates.X.GetByte(0);
            }
            else
            {
                tempComponent[2] = Area.StartCoordinates.X.GetByte(1);
                tempComponent[3] = Area.StartCoordinates.X.GetByte(0);
            }

            if (SoftwareControl)
            {
                tempComponent[4] = (SoftwareControlCode << 8).GetByte(1);
                tempComponent[5] = 0x0000;
            }
            else if (PlayAudioSegment)
            {
                tempComponent[4] = (byte)((AudioLength - 1 << 12).GetByte(1) | 0x0F & Area.StartCoordinates.Y.GetByte(1));
                tempComponent[5] = Area.StartCoordinates.Y.GetByte(0);
            }
            else
            {
                tempComponent[4] = Area.StartCoordinates.Y.GetByte(1);
                tempComponent[5] = Area.StartCoordinates.Y.GetByte(0);
            }

            if (PlayAudioSegment)
            {
                tempComponent[6] = (byte)(AudioLength - 1 << 4 | 0x0F & Area.EndCoordinates.X.GetByte(1));
                tempComponent[7] = Area.EndCoordinates.X.GetByte(0);
            }
            else
            {
                tempComponent[6] = Area.EndCoordinates.X.GetByte(1);
                tempComponent[7] = Area.EndCoordinates.X.GetByte(0);
            }

            if (PlayAudioSegment)
            {
                tempComponent[8] = (byte)((AudioLength - 1 << 12).GetByte(1) | 0x0F & Area.EndCoordinates.Y.GetByte(1));
                tempComponent[9] = Area.EndCoordinates.Y.GetByte(0);
            }
            else
            {
                tempComponent[8] = Area.EndCoordinates.Y.GetByte(1);
                tempComponent[9] = Area.EndCoordinates.Y.GetByte(0);
            }

            tempComponent[10] = JumpId.GetByte(1);
            tempComponent[11] = JumpId.GetByte(0);

            tempComponent[12] = FxId.GetByte(1);
            tempComponent[13] = FxId.GetByte(0);

            if (ControlCode == ControlCodes.BasicTouch)
            {
                tempComponent[14] = AsciiCode.GetByte(1);
                tempComponent[15] = AsciiCode.GetByte(0);
            }
            else
            {
                tempComponent[14] = (byte)(AutoSendData ? 0xFE : 0xFD);
                tempComponent[15] = ((int)ControlCode).GetByte(0);
            }

            return tempComponent;
        }

        /// <summary>
        /// The copy is always a plain Control, even for a subclass that does not override Clone.
        /// Its properties are copied from this instance by CloneProperties.
        /// </summary>
        public virtual object Clone()
        {
            var control = new Control();
            this.CloneProperties(control);
            return control;
        }

        #endregion
    }
}
