namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc
{
    /// <summary>
    /// One part of a file cut by FileManipulation.SplitFile, with its place in the order.
    /// </summary>
    public class SplitFileReport
    {
        public string FilePath { get; }

        public int Index { get; }

        public SplitFileReport(string filePath, int index)
        {
            FilePath = filePath;
            Index = index;
        }
    }
}
