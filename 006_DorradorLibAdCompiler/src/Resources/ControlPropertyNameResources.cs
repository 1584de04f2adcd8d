/*
 * Lists name keys as compile-time constants. nameof makes each value equal its identifier, and
 * every one matches the literal read by the same-named property of ControlPropertyNames.
 */
namespace Dorrador.Lib.AdCompiler
{
    /// <summary>
    /// The keys of ControlPropertyNames.resx as constants, so attribute arguments can name them.
    /// </summary>
    public static class ControlPropertyNameResources
    {
        /// <summary>
        /// Because these are const, code that uses them holds a copy of the value from its own
        /// compile. A changed value therefore reaches other assemblies only when they are rebuilt.
        /// </summary>
        public const string AngleMax = nameof(AngleMax);
        public const string AngleMin = nameof(AngleMin);
        public const string Control_KnobInput = nameof(Control_KnobInput);
        public const string Control_RtcInput = nameof(Control_RtcInput);
        public const string CursorColor = nameof(CursorColor);
        public const string CursorTopRightPoint = nameof(CursorTopRightPoint);
        public const string FontColor = nameof(FontColor);
        public const string FontHorizontalSize = nameof(FontHorizontalSize);
        /// <summary>
        /// HighByte, LowByte and TwoBytes sit among the other keys in alphabetical order. If a
        /// value here changes without the matching resx key changing, the constant names no entry,
        /// and GetString returns null for it.
        /// </summary>
        public const string HighByte = nameof(HighByte);
        public const string InnerRadius = nameof(InnerRadius);
        public const string LibId = nameof(LibId);
        public const string LowByte = nameof(LowByte);
        public const string OuterRadius = nameof(OuterRadius);
        public const string RangeMax = nameof(RangeMax);
        public const string RangeMin = nameof(RangeMin);
        public const string RotationCenterPoint = nameof(RotationCenterPoint);
        public const string SoftwareControl = nameof(SoftwareControl);
        public const string SoftwareControlCode = nameof(SoftwareControlCode);
        public const string SourceArea = nameof(SourceArea);
        public const string SourceOnOtherPicId = nameof(SourceOnOtherPicId);
        public const string SourcePicId = nameof(SourcePicId);
        public const string TargetTopLeftPoint = nameof(TargetTopLeftPoint);
        public const string TwoBytes = nameof(TwoBytes);
        public const string ValuePointer = nameof(ValuePointer);
        public const string ValueType = nameof(ValueType);
    }
}
