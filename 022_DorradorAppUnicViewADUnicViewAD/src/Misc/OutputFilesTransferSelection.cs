using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc
{
    /// <summary>
    /// Which output files are sent to the display. The toolbar's transfer options set these flags;
    /// the project keeps them per firmware series.
    /// </summary>
    public static class OutputFilesTransferSelection
    {
        public static bool FileConfigTxt { get; set; }
        public static bool FileControls13 { get; set; }
        public static bool FileDisplayVariables14 { get; set; }
        public static bool FileRamInitialization22 { get; set; }
        public static bool FileMergedFile { get; set; }
        public static bool FileQrCodeLibrary { get; set; }
        public static bool FileOs23 { get; set; }
        public static bool DefaultFont0 { get; set; }
        public static bool FontLibraries { get; set; }
        public static bool IconLibraries { get; set; }
        public static bool Pictures { get; set; }

        private static IEnumerable<PropertyInfo> Flags =>
            typeof(OutputFilesTransferSelection).GetProperties(BindingFlags.Public | BindingFlags.Static);

        /// <summary>
        /// Every file is sent except the operating system file, which the build does not write.
        /// </summary>
        public static void LoadDefaultSettings()
        {
            foreach (var flag in Flags)
            {
                flag.SetValue(null, flag.Name != nameof(FileOs23));
            }
        }

        /// <summary>
        /// Takes the flags kept for the series; a series with nothing kept gets the defaults.
        /// </summary>
        public static void LoadSettings(OutputFilesTransferSelectionSerializationObject settings, string firmwareSeries)
        {
            LoadDefaultSettings();
            if (settings?.SettingsBySeries == null || !settings.SettingsBySeries.TryGetValue(firmwareSeries ?? "", out var kept))
            {
                return;
            }
            foreach (var flag in Flags.Where(x => kept.ContainsKey(x.Name)))
            {
                flag.SetValue(null, kept[flag.Name]);
            }
        }

        public static void SaveSettings(OutputFilesTransferSelectionSerializationObject settings, string firmwareSeries)
        {
            if (settings.SettingsBySeries == null)
            {
                settings.SettingsBySeries = new Dictionary<string, Dictionary<string, bool>>();
            }
            settings.SettingsBySeries[firmwareSeries ?? ""] = Flags.ToDictionary(x => x.Name, x => (bool)x.GetValue(null));
        }
    }

    /// <summary>
    /// The transfer flags as the project file keeps them: flag name to value, for each firmware
    /// series.
    /// </summary>
    [Serializable]
    public class OutputFilesTransferSelectionSerializationObject
    {
        public Dictionary<string, Dictionary<string, bool>> SettingsBySeries { get; set; } = new Dictionary<string, Dictionary<string, bool>>();
    }
}
