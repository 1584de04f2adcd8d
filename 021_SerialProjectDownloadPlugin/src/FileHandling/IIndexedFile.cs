/*
 * A file entry with a numeric id, its path and length.
 */
namespace SerialProjectDownloadPlugin.FileHandling
{
    public interface IIndexedFile
    {
        int Id { get; }
        string FilePath { get; }
        long FileLength { get; }
    }
}
