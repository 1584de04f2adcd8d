/*
 * Looks up the terminal's localized texts by key through one ResourceManager, built from this
 * class's full name and assembly, so the embedded resource must carry that name.
 */
using System.Globalization;
using System.Resources;

namespace Dorrador.Lib.IPlugUnicViewAd.PluginUnicViewAdSerialTerminal
{
    /// <summary>
    /// The terminal's texts, from StringResources.resx.
    /// </summary>
    internal static class StringResources
    {
        internal static ResourceManager ResourceManager { get; } =
            new ResourceManager(typeof(StringResources).FullName, typeof(StringResources).Assembly);

        /// <summary>
        /// While null, GetString uses the thread's current UI culture; setting it changes every
        /// text read afterwards.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static string _OpenPort { get { return ResourceManager.GetString("_OpenPort", Culture); } }

        internal static string _ClosePort { get { return ResourceManager.GetString("_ClosePort", Culture); } }
    }
}
