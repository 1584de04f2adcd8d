/*
 * Plain data holder pairing a numeric id with a file path.
 */
namespace UnicViewADCommonCommandsPlugin
{
    public class LibraryIndexedFile : ILibraryIndexedFile
    {
        public int Id { get; set; }

        public string FilePath { get; set; }
    }
}
