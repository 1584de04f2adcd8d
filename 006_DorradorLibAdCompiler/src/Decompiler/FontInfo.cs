namespace Dorrador.Lib.AdCompiler.Decompiler
{
    /// <summary>
    /// A font library found in a compiled project. The character size comes from the elements
    /// that use the library; -1 when none does.
    /// </summary>
    public class FontInfo
    {
        public string SourceFilePath { get; }

        public int LibId { get; }

        public string CleanFileName { get; }

        public string FileExtension { get; }

        public int HorizontalSize { get; }

        public int VerticalSize { get; }

        public FontInfo(string sourceFilePath, int libId, string cleanFileName, string fileExtension, int horizontalSize, int verticalSize)
        {
            SourceFilePath = sourceFilePath;
            LibId = libId;
            CleanFileName = cleanFileName;
            FileExtension = fileExtension;
            HorizontalSize = horizontalSize;
            VerticalSize = verticalSize;
        }
    }
}
