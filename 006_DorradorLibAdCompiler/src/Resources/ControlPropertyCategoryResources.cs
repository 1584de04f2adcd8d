namespace Dorrador.Lib.AdCompiler
{
    /// <summary>
    /// The keys of ControlPropertyCategories.resx as constants, so attribute arguments can name them.
    /// </summary>
    public static class ControlPropertyCategoryResources
    {
        public const string SoftwareControl = nameof(SoftwareControl);
        public const string SoftwareControlCode = nameof(SoftwareControlCode);
    }
}
