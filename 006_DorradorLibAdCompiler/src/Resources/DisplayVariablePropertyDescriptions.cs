/*
 * Serves the descriptions of the display variable properties and display variable types from a
 * resource file as static string properties. Each property hands its key literal and the
 * class-wide Culture to one ResourceManager that is created on first use and kept in a static
 * field. Keys with the DisplayVariable_ prefix are read alongside the unprefixed property keys
 * from the same file. No value is cached in this class, so a Culture change shows up on the next
 * read.
 */
namespace Dorrador.Lib.AdCompiler
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Typed access to DisplayVariablePropertyDescriptions.resx: the descriptions the property grid shows for the display variables' properties and types.
    /// Written in the form a resource code generator gives; the attributes look keys up by name.
    /// </summary>
    public class DisplayVariablePropertyDescriptions
    {
        /// <summary>
        /// Null until ResourceManager is first read; it then holds the manager that every property
        /// below shares.
        /// </summary>
        private static ResourceManager _resourceManager;

        /// <summary>
        /// The base name comes from this type's namespace and name, and the resources are sought in
        /// this type's assembly. The DisplayVariablePropertyDescriptions resx must be embedded
        /// under that name, or GetString throws MissingManifestResourceException.
        /// </summary>
        public static ResourceManager ResourceManager => _resourceManager ?? (_resourceManager = new ResourceManager(typeof(DisplayVariablePropertyDescriptions)));

        /// <summary>
        /// This Culture is separate from that of DisplayVariablePropertyCategories and of the
        /// control resource classes, so each class's language is set on its own. Null makes every
        /// lookup use the calling thread's current UI culture.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// Example: with Culture set to es-MX, ActiveBits is sought in es-MX, then es, then the
        /// neutral resources in this class's assembly. If none of them has the key, the property
        /// returns null.
        /// </summary>
        public static string ActiveBits => ResourceManager.GetString("ActiveBits", Culture);

        public static string AlignmentMode => ResourceManager.GetString("AlignmentMode", Culture);

        public static string AngleMax => ResourceManager.GetString("AngleMax", Culture);

        public static string AngleMin => ResourceManager.GetString("AngleMin", Culture);

        public static string Area => ResourceManager.GetString("Area", Culture);

        public static string AuxiliaryPointer => ResourceManager.GetString("AuxiliaryPointer", Culture);

        public static string BorderColor => ResourceManager.GetString("BorderColor", Culture);

        public static string BytesToShow => ResourceManager.GetString("BytesToShow", Culture);

        public static string CellLength => ResourceManager.GetString("CellLength", Culture);

        public static string Channel => ResourceManager.GetString("Channel", Culture);

        public static string CharacterSpacing => ResourceManager.GetString("CharacterSpacing", Culture);

        public static string ColumnCount => ResourceManager.GetString("ColumnCount", Culture);

        public static string CurveColor => ResourceManager.GetString("CurveColor", Culture);

        public static string DashPattern => ResourceManager.GetString("DashPattern", Culture);

        public static string DateFormat => ResourceManager.GetString("DateFormat", Culture);

        public static string DecimalDigits => ResourceManager.GetString("DecimalDigits", Culture);

        public static string Description => ResourceManager.GetString("Description", Culture);

        public static string DisplayMode => ResourceManager.GetString("DisplayMode", Culture);

        /// <summary>
        /// The DisplayVariable_ keys are distinct entries from the plain property keys; for
        /// example, DisplayVariable_NumericDisplay and DecimalDigits are separate lookups with
        /// separate texts. The prefix is part of the key and must match the resx exactly.
        /// </summary>
        public static string DisplayVariable_AnalogClock => ResourceManager.GetString("DisplayVariable_AnalogClock", Culture);

        public static string DisplayVariable_AnimatedIcon => ResourceManager.GetString("DisplayVariable_AnimatedIcon", Culture);

        public static string DisplayVariable_BitwiseIcon => ResourceManager.GetString("DisplayVariable_BitwiseIcon", Culture);

        public static string DisplayVariable_CyclicCurveDisplay => ResourceManager.GetString("DisplayVariable_CyclicCurveDisplay", Culture);

        public static string DisplayVariable_DesignerDisplayVariable => ResourceManager.GetString("DisplayVariable_DesignerDisplayVariable", Culture);

        public static string DisplayVariable_DisplayVariable => ResourceManager.GetString("DisplayVariable_DisplayVariable", Culture);

        public static string DisplayVariable_DynamicIcon => ResourceManager.GetString("DisplayVariable_DynamicIcon", Culture);

        public static string DisplayVariable_EmptyDisplayVariable => ResourceManager.GetString("DisplayVariable_EmptyDisplayVariable", Culture);

        public static string DisplayVariable_GraphicPrimitivesDisplay => ResourceManager.GetString("DisplayVariable_GraphicPrimitivesDisplay", Culture);

        public static string DisplayVariable_HexDisplay => ResourceManager.GetString("DisplayVariable_HexDisplay", Culture);

        public static string DisplayVariable_ImageAnimation => ResourceManager.GetString("DisplayVariable_ImageAnimation", Culture);

        public static string DisplayVariable_NumericArt => ResourceManager.GetString("DisplayVariable_NumericArt", Culture);

        public static string DisplayVariable_NumericDisplay => ResourceManager.GetString("DisplayVariable_NumericDisplay", Culture);

        public static string DisplayVariable_QrCodeDisplay => ResourceManager.GetString("DisplayVariable_QrCodeDisplay", Culture);

        public static string DisplayVariable_RotatingIcon => ResourceManager.GetString("DisplayVariable_RotatingIcon", Culture);

        public static string DisplayVariable_RtcDisplay => ResourceManager.GetString("DisplayVariable_RtcDisplay", Culture);

        public static string DisplayVariable_ScrollingTextDisplay => ResourceManager.GetString("DisplayVariable_ScrollingTextDisplay", Culture);

        public static string DisplayVariable_SliderDisplay => ResourceManager.GetString("DisplayVariable_SliderDisplay", Culture);

        public static string DisplayVariable_TableDisplay => ResourceManager.GetString("DisplayVariable_TableDisplay", Culture);

        public static string DisplayVariable_TextDisplay => ResourceManager.GetString("DisplayVariable_TextDisplay", Culture);

        public static string DisplayVariable_TrendCurveDisplay => ResourceManager.GetString("DisplayVariable_TrendCurveDisplay", Culture);

        /// <summary>
        /// Encodings, like ValueTypes further down, is a key of its own. By default the
        /// ResourceManager matches the literal case-sensitively, so "encodings" would not find it.
        /// </summary>
        public static string Encodings => ResourceManager.GetString("Encodings", Culture);

        public static string FirstColumn => ResourceManager.GetString("FirstColumn", Culture);

        public static string FirstFrame => ResourceManager.GetString("FirstFrame", Culture);

        public static string FirstRow => ResourceManager.GetString("FirstRow", Culture);

        public static string FixedSpacing => ResourceManager.GetString("FixedSpacing", Culture);

        public static string FontColor => ResourceManager.GetString("FontColor", Culture);

        public static string FrameTime => ResourceManager.GetString("FrameTime", Culture);

        public static string HorizontalIncrement => ResourceManager.GetString("HorizontalIncrement", Culture);

        public static string HourHandCenter => ResourceManager.GetString("HourHandCenter", Culture);

        public static string HourHandIcon => ResourceManager.GetString("HourHandIcon", Culture);

        public static string IconCenter => ResourceManager.GetString("IconCenter", Culture);

        public static string IconEnd => ResourceManager.GetString("IconEnd", Culture);

        /// <summary>
        /// IconEnd0, IconEnd1, IconStartStop0 and IconStartStop1 are four separate keys, and
        /// IconEnd and IconStart sit beside them as further keys, so each numbered icon has its own
        /// description text.
        /// </summary>
        public static string IconEnd0 => ResourceManager.GetString("IconEnd0", Culture);

        public static string IconEnd1 => ResourceManager.GetString("IconEnd1", Culture);

        public static string IconMax => ResourceManager.GetString("IconMax", Culture);

        public static string IconMin => ResourceManager.GetString("IconMin", Culture);

        public static string IconStart => ResourceManager.GetString("IconStart", Culture);

        public static string IconStartStop0 => ResourceManager.GetString("IconStartStop0", Culture);

        public static string IconStartStop1 => ResourceManager.GetString("IconStartStop1", Culture);

        public static string IconStop => ResourceManager.GetString("IconStop", Culture);

        /// <summary>
        /// Image and Area also appear as keys in the control description resources. This class
        /// reads its own resource file, so the display variable text can differ from the control
        /// one.
        /// </summary>
        public static string Image => ResourceManager.GetString("Image", Culture);

        public static string InitialValue => ResourceManager.GetString("InitialValue", Culture);

        public static string IntegerDigits => ResourceManager.GetString("IntegerDigits", Culture);

        public static string LastFrame => ResourceManager.GetString("LastFrame", Culture);

        public static string LibId => ResourceManager.GetString("LibId", Culture);

        public static string LineSpacing => ResourceManager.GetString("LineSpacing", Culture);

        public static string MinuteHandCenter => ResourceManager.GetString("MinuteHandCenter", Culture);

        public static string MinuteHandIcon => ResourceManager.GetString("MinuteHandIcon", Culture);

        /// <summary>
        /// Each property call repeats the lookup. The ResourceManager keeps loaded resource sets
        /// per culture, so repeated reads don't reload the resource file.
        /// </summary>
        public static string Name => ResourceManager.GetString("Name", Culture);

        public static string NumericArtIcon0 => ResourceManager.GetString("NumericArtIcon0", Culture);

        /// <summary>
        /// ParameterPointer, AuxiliaryPointer and ValuePointer are separate keys whose descriptions
        /// are kept apart in the resx.
        /// </summary>
        public static string ParameterPointer => ResourceManager.GetString("ParameterPointer", Culture);

        public static string PicId => ResourceManager.GetString("PicId", Culture);

        public static string PixelSize => ResourceManager.GetString("PixelSize", Culture);

        public static string RangeMax => ResourceManager.GetString("RangeMax", Culture);

        public static string RangeMin => ResourceManager.GetString("RangeMin", Culture);

        /// <summary>
        /// RestartAnimationFromFirstIcon, FirstFrame, LastFrame and FrameTime each map to their own
        /// key. The class does no checking between them; it only returns the stored texts.
        /// </summary>
        public static string RestartAnimationFromFirstIcon => ResourceManager.GetString("RestartAnimationFromFirstIcon", Culture);

        public static string RotatingIconIcon => ResourceManager.GetString("RotatingIconIcon", Culture);

        public static string RowCount => ResourceManager.GetString("RowCount", Culture);

        /// <summary>
        /// The hand keys come as a center key and an icon key for each of the hour, minute and
        /// second hands, and every one is looked up by its exact literal.
        /// </summary>
        public static string SecondHandCenter => ResourceManager.GetString("SecondHandCenter", Culture);

        public static string SecondsHandIcon => ResourceManager.GetString("SecondsHandIcon", Culture);

        public static string SeparatorFormat => ResourceManager.GetString("SeparatorFormat", Culture);

        public static string ShowBorder => ResourceManager.GetString("ShowBorder", Culture);

        public static string ShowColumnHeader => ResourceManager.GetString("ShowColumnHeader", Culture);

        public static string ShowRowHeader => ResourceManager.GetString("ShowRowHeader", Culture);

        public static string SliderIcon => ResourceManager.GetString("SliderIcon", Culture);

        public static string SliderIconOffset => ResourceManager.GetString("SliderIconOffset", Culture);

        /// <summary>
        /// SliderRangeMin and SliderRangeMax are keys separate from RangeMin and RangeMax above, so
        /// the slider range and the general value range have independent descriptions.
        /// </summary>
        public static string SliderRangeMax => ResourceManager.GetString("SliderRangeMax", Culture);

        public static string SliderRangeMin => ResourceManager.GetString("SliderRangeMin", Culture);

        public static string Spacing => ResourceManager.GetString("Spacing", Culture);

        public static string TextAlignment => ResourceManager.GetString("TextAlignment", Culture);

        public static string TextLength => ResourceManager.GetString("TextLength", Culture);

        public static string Transparency => ResourceManager.GetString("Transparency", Culture);

        public static string Type => ResourceManager.GetString("Type", Culture);

        /// <summary>
        /// Unity is also the only key DisplayVariablePropertyCategories reads. The two classes read
        /// different resource files, so here it yields a description and there a category text.
        /// </summary>
        public static string Unity => ResourceManager.GetString("Unity", Culture);

        public static string UseDashedLine => ResourceManager.GetString("UseDashedLine", Culture);

        public static string ValuePointer => ResourceManager.GetString("ValuePointer", Culture);

        public static string ValueStart => ResourceManager.GetString("ValueStart", Culture);

        public static string ValueStop => ResourceManager.GetString("ValueStop", Culture);

        public static string ValueTypes => ResourceManager.GetString("ValueTypes", Culture);

        /// <summary>
        /// VerticalOrigin and VerticalOriginValue are two keys. The second is not derived from the
        /// first, and either can be missing on its own, giving null only for that property.
        /// </summary>
        public static string VerticalOrigin => ResourceManager.GetString("VerticalOrigin", Culture);

        public static string VerticalOriginValue => ResourceManager.GetString("VerticalOriginValue", Culture);

        /// <summary>
        /// The last lookup follows the same pattern: it returns the VerticalZoom text for Culture,
        /// or null if no culture in the fallback chain defines that key.
        /// </summary>
        public static string VerticalZoom => ResourceManager.GetString("VerticalZoom", Culture);
    }
}
