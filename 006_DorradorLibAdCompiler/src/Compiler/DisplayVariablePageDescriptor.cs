namespace Dorrador.Lib.AdCompiler.Compiler
{
    /// <summary>
    /// How the 14 file is cut into pages: one page per PicId, VariablesPerPage slots of
    /// DisplayVariableSize bytes each.
    /// </summary>
    public class DisplayVariablePageDescriptor
    {
        public int VariablesPerPage { get; }

        public int DisplayVariableSize { get; }

        /// <summary>
        /// The highest PicId whose page still fits in the 2 MiB the file may fill.
        /// </summary>
        public int MaxPage { get; }

        public int PageSize => VariablesPerPage * DisplayVariableSize;

        public DisplayVariablePageDescriptor(int variablesPerPage, int displayVariableSize, int fileSize)
        {
            VariablesPerPage = variablesPerPage;
            DisplayVariableSize = displayVariableSize;
            MaxPage = fileSize / PageSize - 1;
        }
    }
}
