/*
 * Exposes the WarningStrings resources through one ResourceManager, created on first use and then
 * reused. Each static property reads its own key in the culture set in Culture, or in the current
 * UI culture when Culture is null.
 */
namespace Dorrador.Lib.AdCompiler
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Typed access to WarningStrings.resx: the texts of the compiler's warning messages.
    /// Written in the form a resource code generator gives; the attributes look keys up by name.
    /// </summary>
    public class WarningStrings
    {
        private static ResourceManager _resourceManager;

        /// <summary>
        /// Built from this type, so it reads the resources named after the class's full name in
        /// this class's own assembly.
        /// </summary>
        public static ResourceManager ResourceManager => _resourceManager ?? (_resourceManager = new ResourceManager(typeof(WarningStrings)));

        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// Numbered keys such as _incompatibleVersionString1 to 3 are independent entries. A
        /// missing one reads as null. Each key is read afresh, so a change to Culture between two
        /// reads can mix languages within one numbered set.
        /// </summary>
        public static string _incompatibleVersionString1 => ResourceManager.GetString("_incompatibleVersionString1", Culture);

        public static string _incompatibleVersionString2 => ResourceManager.GetString("_incompatibleVersionString2", Culture);

        public static string _incompatibleVersionString3 => ResourceManager.GetString("_incompatibleVersionString3", Culture);

        public static string _maximumObjectsExceededString1 => ResourceManager.GetString("_maximumObjectsExceededString1", Culture);

        public static string _maximumObjectsExceededString2 => ResourceManager.GetString("_maximumObjectsExceededString2", Culture);

        public static string _maximumObjectsExceededString3 => ResourceManager.GetString("_maximumObjectsExceededString3", Culture);

        public static string _maximumPicIdExceededString1 => ResourceManager.GetString("_maximumPicIdExceededString1", Culture);

        public static string _maximumPicIdExceededString2 => ResourceManager.GetString("_maximumPicIdExceededString2", Culture);

        public static string _maximumPpExceededString1 => ResourceManager.GetString("_maximumPpExceededString1", Culture);

        public static string _maximumPpExceededString2 => ResourceManager.GetString("_maximumPpExceededString2", Culture);

        public static string _maximumPpExceededString3 => ResourceManager.GetString("_maximumPpExceededString3", Culture);

        public static string _maximumPpExceededString4 => ResourceManager.GetString("_maximumPpExceededString4", Culture);

        public static string _maximumVpExceededString1 => ResourceManager.GetString("_maximumVpExceededString1", Culture);
    }
}
