namespace Dorrador.Lib.AdCompiler
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Typed access to Resources.resx: the texts of the page layouts the compiler offers.
    /// Written in the form a resource code generator gives; the attributes look keys up by name.
    /// </summary>
    public class Resources
    {
        private static ResourceManager _resourceManager;

        public static ResourceManager ResourceManager => _resourceManager ?? (_resourceManager = new ResourceManager(typeof(Resources)));

        public static CultureInfo Culture { get; set; }

        public static string PageDescriptor128VariablesPerPage => ResourceManager.GetString("PageDescriptor128VariablesPerPage", Culture);

        public static string PageDescriptor64VariablesPerPage => ResourceManager.GetString("PageDescriptor64VariablesPerPage", Culture);
    }
}
