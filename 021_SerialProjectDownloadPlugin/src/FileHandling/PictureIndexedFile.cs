/*
 * A picture file entry found in a scanned project directory.
 */
namespace SerialProjectDownloadPlugin.FileHandling
{
    public class PictureIndexedFile : IPictureIndexedFile, IIndexedFile
    {
        public int Id { get; set; }
        public string FilePath { get; set; }
        public long FileLength { get; set; }
    }
}
