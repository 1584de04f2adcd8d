using System.Collections.Generic;

namespace Dorrador.Lib.AdCompiler.Decompiler
{
    /// <summary>
    /// The bytes of one control record of a 13 file: a 16-byte header and its continuation blocks.
    /// </summary>
    public class CompiledControlBytes
    {
        public List<byte> RawBytes { get; } = new List<byte>();
    }
}
