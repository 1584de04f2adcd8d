namespace Dorrador.Lib.AdCompiler.Decompiler
{
    /// <summary>
    /// An icon library found in a compiled project, with the library id its file name gives.
    /// </summary>
    public class IconLibraryInfo
    {
        public string SourceFilePath { get; }

        public int LibId { get; }

        public string CleanFileName { get; }

        public string FileExtension { get; }

        public IconLibraryInfo(string sourceFilePath, int libId, string cleanFileName, string fileExtension)
        {
            SourceFilePath = sourceFilePath;
            LibId = libId;
            CleanFileName = cleanFileName;
            FileExtension = fileExtension;
        }
    }
}
