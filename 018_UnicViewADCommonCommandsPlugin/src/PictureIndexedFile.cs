/*
 * Pairs a numeric id with a file path as an IPictureIndexedFile.
 */
namespace UnicViewADCommonCommandsPlugin
{
    public class PictureIndexedFile : IPictureIndexedFile
    {
        public int Id { get; set; }
        public string FilePath { get; set; }
    }
}
