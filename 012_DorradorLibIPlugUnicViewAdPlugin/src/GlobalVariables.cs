using System.IO;

namespace Dorrador.Lib.IPlugUnicViewAd.PluginUnicViewAdSerialTerminal
{
    /// <summary>
    /// Global variables for plug-in library.
    /// </summary>
    public static class GlobalVariables
    {
        /// <summary>
        /// Command list file extension. Reserved.
        /// </summary>
        public const string CommandListFileExtension = ".clf";

        /// <summary>
        /// Command List File Description
        /// </summary>
        public static readonly string CommandListFileName = "Command List File";

        /// <summary>
        /// Application Data Path
        /// </summary>
        public static readonly string AppDataPath = Path.Combine
        (
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
            "Dorrador Technologies Limited",
            "Serial Terminal"
        );

        /// <summary>
        /// Full path for Font0 file.
        /// </summary>
        public static readonly string Font0FilePath = Path.Combine(AppDataPath, "0_DWIN_ASC.HZK");
    }
}
