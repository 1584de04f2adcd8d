/*
 * Serves the display names of the control properties and control types from a resource file as
 * static string properties. Every property forwards its key, written as a string literal equal to
 * the property name, together with the shared Culture to one ResourceManager created on first use.
 * ControlPropertyNameResources holds a subset of these keys as constants, each equal to the
 * literal of the matching property here. No returned text is cached in this class, so a new
 * Culture shows up on the next read.
 */
namespace Dorrador.Lib.AdCompiler
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Typed access to ControlPropertyNames.resx: the names the property grid shows for the touch controls' properties and types.
    /// Written in the form a resource code generator gives; the attributes look keys up by name.
    /// </summary>
    public class ControlPropertyNames
    {
        /// <summary>
        /// Null until the first read of ResourceManager, which then stores the manager here so that
        /// later reads reuse it.
        /// </summary>
        private static ResourceManager _resourceManager;

        /// <summary>
        /// The manager's base name is taken from this type's namespace and name, and its resources
        /// are looked for in this type's assembly. The ControlPropertyNames resx must therefore be
        /// embedded under that name; if it is not, the first GetString call throws
        /// MissingManifestResourceException.
        /// </summary>
        public static ResourceManager ResourceManager => _resourceManager ?? (_resourceManager = new ResourceManager(typeof(ControlPropertyNames)));

        /// <summary>
        /// Shared by every property of this class and by every thread. It is independent of the
        /// Culture of the other resource classes, so switching languages means setting each of
        /// them. Null selects the calling thread's current UI culture at each lookup.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// With Culture null and the thread's UI culture set to de-DE, AngleMax is sought in the
        /// de-DE resources, then de, then the neutral resources. The first match wins, and null
        /// comes back if none of them defines the key.
        /// </summary>
        public static string AngleMax => ResourceManager.GetString("AngleMax", Culture);

        public static string AngleMin => ResourceManager.GetString("AngleMin", Culture);

        public static string Area => ResourceManager.GetString("Area", Culture);

        public static string AsciiCode => ResourceManager.GetString("AsciiCode", Culture);

        public static string AudioId => ResourceManager.GetString("AudioId", Culture);

        public static string AudioLength => ResourceManager.GetString("AudioLength", Culture);

        public static string AutoSendData => ResourceManager.GetString("AutoSendData", Culture);

        /// <summary>
        /// Bit0 to Bit9 and BitA to BitF are sixteen distinct keys, each read separately. The resx
        /// needs an entry for every one, since a missing entry yields null rather than a
        /// neighbouring text.
        /// </summary>
        public static string Bit0 => ResourceManager.GetString("Bit0", Culture);

        public static string Bit1 => ResourceManager.GetString("Bit1", Culture);

        public static string Bit2 => ResourceManager.GetString("Bit2", Culture);

        public static string Bit3 => ResourceManager.GetString("Bit3", Culture);

        public static string Bit4 => ResourceManager.GetString("Bit4", Culture);

        public static string Bit5 => ResourceManager.GetString("Bit5", Culture);

        public static string Bit6 => ResourceManager.GetString("Bit6", Culture);

        public static string Bit7 => ResourceManager.GetString("Bit7", Culture);

        public static string Bit8 => ResourceManager.GetString("Bit8", Culture);

        public static string Bit9 => ResourceManager.GetString("Bit9", Culture);

        public static string BitA => ResourceManager.GetString("BitA", Culture);

        public static string BitB => ResourceManager.GetString("BitB", Culture);

        public static string BitC => ResourceManager.GetString("BitC", Culture);

        public static string BitD => ResourceManager.GetString("BitD", Culture);

        public static string BitE => ResourceManager.GetString("BitE", Culture);

        public static string BitF => ResourceManager.GetString("BitF", Culture);

        /// <summary>
        /// The Control_-prefixed keys here are independent of the same-looking keys in
        /// ControlPropertyDescriptions. The two classes read different resource files, so
        /// Control_KnobInput has its own name text here and its own description there.
        /// </summary>
        public static string Control_Control => ResourceManager.GetString("Control_Control", Culture);

        public static string Control_DesignerControl => ResourceManager.GetString("Control_DesignerControl", Culture);

        public static string Control_KnobInput => ResourceManager.GetString("Control_KnobInput", Culture);

        public static string Control_NumericInput => ResourceManager.GetString("Control_NumericInput", Culture);

        public static string Control_Popup => ResourceManager.GetString("Control_Popup", Culture);

        public static string Control_RtcInput => ResourceManager.GetString("Control_RtcInput", Culture);

        public static string Control_SetValue => ResourceManager.GetString("Control_SetValue", Culture);

        public static string ControlCode => ResourceManager.GetString("ControlCode", Culture);

        public static string CursorColor => ResourceManager.GetString("CursorColor", Culture);

        public static string CursorTopLeftPoint => ResourceManager.GetString("CursorTopLeftPoint", Culture);

        public static string CursorTopRightPoint => ResourceManager.GetString("CursorTopRightPoint", Culture);

        public static string DecimalDigits => ResourceManager.GetString("DecimalDigits", Culture);

        public static string Description => ResourceManager.GetString("Description", Culture);

        /// <summary>
        /// EightBytes, FourBytes and TwoBytes are separate keys placed in alphabetical order among
        /// the others. Only TwoBytes also has a constant in ControlPropertyNameResources.
        /// </summary>
        public static string EightBytes => ResourceManager.GetString("EightBytes", Culture);

        public static string FontColor => ResourceManager.GetString("FontColor", Culture);

        public static string FontHorizontalSize => ResourceManager.GetString("FontHorizontalSize", Culture);

        public static string FourBytes => ResourceManager.GetString("FourBytes", Culture);

        public static string FxId => ResourceManager.GetString("FxId", Culture);

        /// <summary>
        /// HighByte, LowByte, InnerRadius and OuterRadius have constants in
        /// ControlPropertyNameResources whose values equal these literals, so a key renamed in the
        /// resx must be renamed in both places.
        /// </summary>
        public static string HighByte => ResourceManager.GetString("HighByte", Culture);

        public static string Image => ResourceManager.GetString("Image", Culture);

        public static string InnerRadius => ResourceManager.GetString("InnerRadius", Culture);

        public static string IntegerDigits => ResourceManager.GetString("IntegerDigits", Culture);

        public static string JumpId => ResourceManager.GetString("JumpId", Culture);

        public static string LibId => ResourceManager.GetString("LibId", Culture);

        public static string LimitRange => ResourceManager.GetString("LimitRange", Culture);

        public static string LowByte => ResourceManager.GetString("LowByte", Culture);

        /// <summary>
        /// Each access performs a fresh lookup. The ResourceManager caches the resource sets it has
        /// loaded, so repeated reads do not reload the resources.
        /// </summary>
        public static string Name => ResourceManager.GetString("Name", Culture);

        public static string OuterRadius => ResourceManager.GetString("OuterRadius", Culture);

        public static string PicId => ResourceManager.GetString("PicId", Culture);

        public static string PlayAudioSegment => ResourceManager.GetString("PlayAudioSegment", Culture);

        public static string RangeMax => ResourceManager.GetString("RangeMax", Culture);

        public static string RangeMin => ResourceManager.GetString("RangeMin", Culture);

        public static string ReturnValue => ResourceManager.GetString("ReturnValue", Culture);

        public static string RotationCenterPoint => ResourceManager.GetString("RotationCenterPoint", Culture);

        public static string ShowCharacters => ResourceManager.GetString("ShowCharacters", Culture);

        public static string SliderOrientation => ResourceManager.GetString("SliderOrientation", Culture);

        public static string SoftwareControl => ResourceManager.GetString("SoftwareControl", Culture);

        public static string SoftwareControlCode => ResourceManager.GetString("SoftwareControlCode", Culture);

        public static string SourceArea => ResourceManager.GetString("SourceArea", Culture);

        public static string SourceOnOtherPicId => ResourceManager.GetString("SourceOnOtherPicId", Culture);

        public static string SourcePicId => ResourceManager.GetString("SourcePicId", Culture);

        public static string TargetTopLeftPoint => ResourceManager.GetString("TargetTopLeftPoint", Culture);

        public static string TwoBytes => ResourceManager.GetString("TwoBytes", Culture);

        public static string Type => ResourceManager.GetString("Type", Culture);

        public static string ValuePointer => ResourceManager.GetString("ValuePointer", Culture);

        public static string ValueType => ResourceManager.GetString("ValueType", Culture);

        /// <summary>
        /// From here to the end, the keys are out of alphabetical order. Lookups go by key only, so
        /// where a property sits in the class does not matter.
        /// </summary>
        public static string Control_BasicTouch => ResourceManager.GetString("Control_BasicTouch", Culture);

        public static string Control_IncrementalInput => ResourceManager.GetString("Control_IncrementalInput", Culture);

        public static string Control_SliderInput => ResourceManager.GetString("Control_SliderInput", Culture);

        public static string Control_TextInput => ResourceManager.GetString("Control_TextInput", Culture);

        public static string ContinuousIncrement => ResourceManager.GetString("ContinuousIncrement", Culture);

        public static string FontVerticalSize => ResourceManager.GetString("FontVerticalSize", Culture);

        public static string HideCharacters => ResourceManager.GetString("HideCharacters", Culture);

        public static string IncrementSign => ResourceManager.GetString("IncrementSign", Culture);

        public static string IncrementValue => ResourceManager.GetString("IncrementValue", Culture);

        public static string Loop => ResourceManager.GetString("Loop", Culture);

        public static string ReEditInput => ResourceManager.GetString("ReEditInput", Culture);

        public static string TextArea => ResourceManager.GetString("TextArea", Culture);

        public static string TextLength => ResourceManager.GetString("TextLength", Culture);

        /// <summary>
        /// Returns the UpdateInputStatus text for Culture, or null if no culture in the fallback
        /// chain has that key.
        /// </summary>
        public static string UpdateInputStatus => ResourceManager.GetString("UpdateInputStatus", Culture);
    }
}
