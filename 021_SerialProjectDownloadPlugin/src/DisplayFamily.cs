/*
 * Display family names, compared as strings when choosing a file-group manager.
 */
namespace SerialProjectDownloadPlugin
{
    public enum DisplayFamily
    {
        V,
        J
    }
}
