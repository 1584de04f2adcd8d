/*
 * Serves the descriptions of the control properties and control types from a resource file as
 * static string properties. Each property passes its own key and the class-wide Culture to a
 * shared ResourceManager that is created on first use, so every read reflects the current Culture
 * and the ResourceManager's culture fallback. The key literals are what tie a property to its
 * text. ControlPropertyDescriptionResources names a subset of the same keys as constants, and each
 * of those constants equals the literal used by the property of the same name here.
 */
namespace Dorrador.Lib.AdCompiler
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Typed access to ControlPropertyDescriptions.resx: the descriptions the property grid shows for the touch controls' properties and types.
    /// Written in the form a resource code generator gives; the attributes look keys up by name.
    /// </summary>
    public class ControlPropertyDescriptions
    {
        /// <summary>
        /// Stays null until the first read of ResourceManager, and then holds the single manager
        /// every description property uses.
        /// </summary>
        private static ResourceManager _resourceManager;

        /// <summary>
        /// The null-coalescing assignment creates the manager on first access and reuses it
        /// afterwards. Its base name comes from this type's namespace and name, so the resources
        /// must be embedded under that name in this class's assembly, or GetString throws
        /// MissingManifestResourceException.
        /// </summary>
        public static ResourceManager ResourceManager => _resourceManager ?? (_resourceManager = new ResourceManager(typeof(ControlPropertyDescriptions)));

        /// <summary>
        /// Left null, GetString falls back to the calling thread's current UI culture. For example,
        /// with that culture set to fr-FR, a key is sought in the fr-FR resources, then fr, then
        /// the neutral resources in this class's assembly.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString returns null instead of throwing when the resources exist but no culture in
        /// the fallback chain has the key, so a mistyped literal shows up as a null description
        /// rather than an error.
        /// </summary>
        public static string AngleMax => ResourceManager.GetString("AngleMax", Culture);

        public static string AngleMin => ResourceManager.GetString("AngleMin", Culture);

        public static string Area => ResourceManager.GetString("Area", Culture);

        public static string AsciiCode => ResourceManager.GetString("AsciiCode", Culture);

        public static string AudioId => ResourceManager.GetString("AudioId", Culture);

        public static string AudioLength => ResourceManager.GetString("AudioLength", Culture);

        public static string AutoSendData => ResourceManager.GetString("AutoSendData", Culture);

        /// <summary>
        /// Keys without a prefix, such as BasicTouch, are separate entries from their
        /// Control_-prefixed counterparts like Control_BasicTouch. Each is read independently, so
        /// editing one text leaves the other unchanged.
        /// </summary>
        public static string BasicTouch => ResourceManager.GetString("BasicTouch", Culture);

        /// <summary>
        /// The Control_ keys are looked up exactly as written, underscore included.
        /// ControlPropertyDescriptionResources repeats Control_KnobInput and Control_RtcInput with
        /// the same spelling.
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

        public static string DataTransfer => ResourceManager.GetString("DataTransfer", Culture);

        public static string DecimalDigits => ResourceManager.GetString("DecimalDigits", Culture);

        public static string Description => ResourceManager.GetString("Description", Culture);

        public static string FontColor => ResourceManager.GetString("FontColor", Culture);

        public static string FontHorizontalSize => ResourceManager.GetString("FontHorizontalSize", Culture);

        public static string FxId => ResourceManager.GetString("FxId", Culture);

        public static string Image => ResourceManager.GetString("Image", Culture);

        public static string Incremental => ResourceManager.GetString("Incremental", Culture);

        public static string IntegerDigits => ResourceManager.GetString("IntegerDigits", Culture);

        public static string JumpId => ResourceManager.GetString("JumpId", Culture);

        public static string KnobInput => ResourceManager.GetString("KnobInput", Culture);

        public static string LibId => ResourceManager.GetString("LibId", Culture);

        public static string LimitRange => ResourceManager.GetString("LimitRange", Culture);

        /// <summary>
        /// Each call repeats the lookup. The ResourceManager keeps the resource sets it has loaded,
        /// so repeated reads don't reopen the resources.
        /// </summary>
        public static string Name => ResourceManager.GetString("Name", Culture);

        public static string NumericInput => ResourceManager.GetString("NumericInput", Culture);

        public static string PicId => ResourceManager.GetString("PicId", Culture);

        public static string PlayAudioSegment => ResourceManager.GetString("PlayAudioSegment", Culture);

        public static string Popup => ResourceManager.GetString("Popup", Culture);

        public static string RangeMax => ResourceManager.GetString("RangeMax", Culture);

        public static string RangeMin => ResourceManager.GetString("RangeMin", Culture);

        public static string ReturnValue => ResourceManager.GetString("ReturnValue", Culture);

        public static string RotationCenterPoint => ResourceManager.GetString("RotationCenterPoint", Culture);

        public static string RtcInput => ResourceManager.GetString("RtcInput", Culture);

        public static string SetValue => ResourceManager.GetString("SetValue", Culture);

        public static string ShowCharacters => ResourceManager.GetString("ShowCharacters", Culture);

        public static string SliderInput => ResourceManager.GetString("SliderInput", Culture);

        public static string SliderOrientation => ResourceManager.GetString("SliderOrientation", Culture);

        /// <summary>
        /// SoftwareControl and SoftwareControlCode are also keys of the category resources. The two
        /// files are separate, so the same key yields the description here and the category text
        /// through ControlPropertyCategories.
        /// </summary>
        public static string SoftwareControl => ResourceManager.GetString("SoftwareControl", Culture);

        public static string SoftwareControlCode => ResourceManager.GetString("SoftwareControlCode", Culture);

        public static string SourceArea => ResourceManager.GetString("SourceArea", Culture);

        public static string SourceOnOtherPicId => ResourceManager.GetString("SourceOnOtherPicId", Culture);

        public static string SourcePicId => ResourceManager.GetString("SourcePicId", Culture);

        public static string TargetTopLeftPoint => ResourceManager.GetString("TargetTopLeftPoint", Culture);

        public static string TextInput => ResourceManager.GetString("TextInput", Culture);

        public static string TouchStatus => ResourceManager.GetString("TouchStatus", Culture);

        public static string Type => ResourceManager.GetString("Type", Culture);

        public static string ValuePointer => ResourceManager.GetString("ValuePointer", Culture);

        public static string ValueType => ResourceManager.GetString("ValueType", Culture);

        public static string ValueTypes => ResourceManager.GetString("ValueTypes", Culture);

        /// <summary>
        /// The keys from here to the end break the alphabetical order of the ones above. GetString
        /// finds entries by key, so member order has no effect on lookups.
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
        /// Like the rest, UpdateInputStatus returns the text the resx holds for its key in the
        /// chosen culture, or null when no culture in the chain defines it.
        /// </summary>
        public static string UpdateInputStatus => ResourceManager.GetString("UpdateInputStatus", Culture);
    }
}
