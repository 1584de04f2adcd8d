using System.Collections.Generic;

namespace Dorrador.Lib.AdCompiler.Decompiler
{
    /// <summary>
    /// The 32 bytes of one display-variable record of a 14 file, with the page (PicId) it was found
    /// in and its place among that page's records.
    /// </summary>
    public class CompiledDisplayVariableBytes
    {
        public List<byte> RawBytes { get; } = new List<byte>();

        public int Page { get; set; }

        public int Order { get; set; }
    }
}
