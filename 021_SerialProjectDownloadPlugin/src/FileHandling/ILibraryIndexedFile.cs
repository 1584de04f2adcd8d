namespace SerialProjectDownloadPlugin.FileHandling
{
    /// <summary>
    /// Marks a file that the senders announce as a library (font, icons, configuration).
    /// </summary>
    public interface ILibraryIndexedFile : IIndexedFile
    {
    }
}
