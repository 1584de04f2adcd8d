using System.Globalization;
using System.Resources;

namespace Dorrador.Lib.IPlugUnicViewAd.PluginUnicViewAdSerialTerminal.Properties
{
    /// <summary>
    /// The plug-in's binary resources, from Properties/Resources.resx.
    /// </summary>
    internal static class Resources
    {
        internal static ResourceManager ResourceManager { get; } =
            new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// The display's built-in ASCII font, written out as 0_DWIN_ASC.HZK.
        /// </summary>
        internal static byte[] _0_DWIN_ASC { get { return (byte[])ResourceManager.GetObject("_0_DWIN_ASC", Culture); } }
    }
}
