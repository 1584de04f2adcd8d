namespace Dorrador.Lib.AdCompiler.Decompiler
{
    /// <summary>
    /// A screen image found in a compiled project, with the PicId its file name gives.
    /// </summary>
    public class ScreenImageInfo
    {
        public string SourceFilePath { get; }

        public int PicId { get; }

        public string CleanFileName { get; }

        public string FileExtension { get; }

        public ScreenImageInfo(string sourceFilePath, int picId, string cleanFileName, string fileExtension)
        {
            SourceFilePath = sourceFilePath;
            PicId = picId;
            CleanFileName = cleanFileName;
            FileExtension = fileExtension;
        }
    }
}
