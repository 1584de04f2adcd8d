/*
 * Serves the control property category texts from a resource file as static string properties,
 * each of which asks one lazily created ResourceManager for its key on every read. Culture is
 * shared by all the properties and nothing is cached here, so changing it alters the next value
 * read.
 */
namespace Dorrador.Lib.AdCompiler
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Typed access to ControlPropertyCategories.resx: the property-grid categories of the touch controls' properties.
    /// Written in the form a resource code generator gives; the attributes look keys up by name.
    /// </summary>
    public class ControlPropertyCategories
    {
        private static ResourceManager _resourceManager;

        /// <summary>
        /// The manager is built from this type, so it looks for resources named after the class's
        /// namespace and name in the class's assembly. If the class is renamed or moved without the
        /// resx, lookups throw MissingManifestResourceException.
        /// </summary>
        public static ResourceManager ResourceManager => _resourceManager ?? (_resourceManager = new ResourceManager(typeof(ControlPropertyCategories)));

        /// <summary>
        /// Null means each lookup uses the calling thread's current UI culture.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        public static string Area => ResourceManager.GetString("Area", Culture);

        public static string AsciiCode => ResourceManager.GetString("AsciiCode", Culture);

        public static string AudioId => ResourceManager.GetString("AudioId", Culture);

        public static string AudioLength => ResourceManager.GetString("AudioLength", Culture);

        public static string AutoSendData => ResourceManager.GetString("AutoSendData", Culture);

        public static string ControlCode => ResourceManager.GetString("ControlCode", Culture);

        public static string Description => ResourceManager.GetString("Description", Culture);

        public static string FxId => ResourceManager.GetString("FxId", Culture);

        public static string JumpId => ResourceManager.GetString("JumpId", Culture);

        public static string Name => ResourceManager.GetString("Name", Culture);

        public static string PicId => ResourceManager.GetString("PicId", Culture);

        public static string PlayAudioSegment => ResourceManager.GetString("PlayAudioSegment", Culture);

        public static string SoftwareControl => ResourceManager.GetString("SoftwareControl", Culture);

        public static string SoftwareControlCode => ResourceManager.GetString("SoftwareControlCode", Culture);

        public static string Type => ResourceManager.GetString("Type", Culture);
    }
}
