/*
 * Declares the contract for all plugins: writable name, author and version text, plus five
 * parameterless operations, from loading to data updates, each returning a bool.
 */
namespace Dorrador.Lib.IPlugUnicViewAd
{
    /// <summary>
    /// Interface for all UnicView plugins.
    /// </summary>
    public interface IPluginUnicViewAd
    {
        string PluginName { get; set; }
        string PluginAuthor { get; set; }
        string PluginVersion { get; set; }

        bool LoadPlugin();
        bool SavePlugin();
        bool OpenPlugin();
        bool ClosePlugin();
        bool UpdateData();
    }
}
