namespace SerialProjectDownloadPlugin.FileHandling
{
    /// <summary>
    /// Marks a file that the senders announce as a picture.
    /// </summary>
    public interface IPictureIndexedFile : IIndexedFile
    {
    }
}
