namespace Dorrador.Lib.AdCompiler.Compiler
{
    /// <summary>
    /// The two page layouts of the 14 file. The display picks one from bit 4 of its register
    /// 0x0C; the file is at most 2 MiB (0x200000 bytes) long.
    /// </summary>
    public static class Constants
    {
        public const int DisplayVariableSize = 32;

        public const int DisplayVariablesFileSize = 0x200000;

        public static readonly DisplayVariablePageDescriptor Small64VariablesPerPage =
            new DisplayVariablePageDescriptor(64, DisplayVariableSize, DisplayVariablesFileSize);

        public static readonly DisplayVariablePageDescriptor Big128VariablesPerPage =
            new DisplayVariablePageDescriptor(128, DisplayVariableSize, DisplayVariablesFileSize);
    }
}
