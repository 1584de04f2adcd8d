/*
 * Stores the serial terminal's per-user choices through ApplicationSettingsBase. Each property
 * reads and writes the entry whose key is the string in its indexer. When nothing has been saved,
 * the property type's converter parses the DefaultSettingValue text, for example "0, 0" into a
 * Size or "Normal" into FormWindowState.Normal. Changes stay in memory until Save is called on the
 * instance, which nothing in this class does.
 */
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace Dorrador.Lib.IPlugUnicViewAd.PluginUnicViewAdSerialTerminal
{
    /// <summary>
    /// The terminal's saved user settings: read by the MainWindow constructor, written when the
    /// window closes.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// The one shared instance is wrapped by Synchronized, so reads and writes from different
        /// threads go through one lock on the settings object.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>Bit 0: RD tools shown, bit 1: AD tools shown.</summary>
        [UserScopedSetting, DefaultSettingValue("2")]
        public int VisibleTools { get { return (int)this["VisibleTools"]; } set { this["VisibleTools"] = value; } }

        /// <summary>
        /// This entry and LastUsedCustomBaudRate are independent and share the same default.
        /// Nothing in this class links either of them to UseCustomBaudRate.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("115200")]
        public int LastUsedStandardBaudRate { get { return (int)this["LastUsedStandardBaudRate"]; } set { this["LastUsedStandardBaudRate"] = value; } }

        [UserScopedSetting, DefaultSettingValue("115200")]
        public int LastUsedCustomBaudRate { get { return (int)this["LastUsedCustomBaudRate"]; } set { this["LastUsedCustomBaudRate"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseCustomBaudRate { get { return (bool)this["UseCustomBaudRate"]; } set { this["UseCustomBaudRate"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastUsedPort { get { return (string)this["LastUsedPort"]; } set { this["LastUsedPort"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AppendNewLine { get { return (bool)this["AppendNewLine"]; } set { this["AppendNewLine"] = value; } }

        /// <summary>
        /// The text 1000 is parsed as an int. Its unit is set by the code that reads the value.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1000")]
        public int AutoSendInterval { get { return (int)this["AutoSendInterval"]; } set { this["AutoSendInterval"] = value; } }

        /// <summary>0x5AA5, the display's default frame header.</summary>
        [UserScopedSetting, DefaultSettingValue("23205")]
        public ushort FrameHeader { get { return (ushort)this["FrameHeader"]; } set { this["FrameHeader"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ConfigFilesFolder { get { return (string)this["ConfigFilesFolder"]; } set { this["ConfigFilesFolder"] = value; } }

        /// <summary>0, 0 means no size saved yet.</summary>
        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Size LastWindowSize { get { return (Size)this["LastWindowSize"]; } set { this["LastWindowSize"] = value; } }

        /// <summary>3, 3 means no location saved yet.</summary>
        [UserScopedSetting, DefaultSettingValue("3, 3")]
        public Point LastWindowLocation { get { return (Point)this["LastWindowLocation"]; } set { this["LastWindowLocation"] = value; } }

        /// <summary>
        /// The key string keeps the spelling LasWindowState, matching the property. If only one of
        /// the two is renamed, the getter and setter no longer find the saved entry. If both are
        /// renamed, earlier saved values go unread and reads start again from the Normal default.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Normal")]
        public FormWindowState LasWindowState { get { return (FormWindowState)this["LasWindowState"]; } set { this["LasWindowState"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastCommandListFilePath { get { return (string)this["LastCommandListFilePath"]; } set { this["LastCommandListFilePath"] = value; } }
    }
}
