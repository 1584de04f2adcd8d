namespace Dorrador.Lib.AdCompiler
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Typed access to ErrorStrings.resx: the texts of the compiler's error messages.
    /// Written in the form a resource code generator gives; the attributes look keys up by name.
    /// </summary>
    public class ErrorStrings
    {
        private static ResourceManager _resourceManager;

        public static ResourceManager ResourceManager => _resourceManager ?? (_resourceManager = new ResourceManager(typeof(ErrorStrings)));

        public static CultureInfo Culture { get; set; }

        public static string _areaIntersectionsString1 => ResourceManager.GetString("_areaIntersectionsString1", Culture);

        public static string _fileInaccessibleString1 => ResourceManager.GetString("_fileInaccessibleString1", Culture);

        public static string _fileOverflowString1 => ResourceManager.GetString("_fileOverflowString1", Culture);
    }
}
