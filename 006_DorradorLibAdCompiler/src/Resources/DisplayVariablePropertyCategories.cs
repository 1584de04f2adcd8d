namespace Dorrador.Lib.AdCompiler
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Typed access to DisplayVariablePropertyCategories.resx: the property-grid categories of the display variables' properties.
    /// Written in the form a resource code generator gives; the attributes look keys up by name.
    /// </summary>
    public class DisplayVariablePropertyCategories
    {
        private static ResourceManager _resourceManager;

        public static ResourceManager ResourceManager => _resourceManager ?? (_resourceManager = new ResourceManager(typeof(DisplayVariablePropertyCategories)));

        public static CultureInfo Culture { get; set; }

        public static string Unity => ResourceManager.GetString("Unity", Culture);
    }
}
