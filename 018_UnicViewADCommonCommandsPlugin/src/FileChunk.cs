/*
 * One slice of a split list, with its zero-based order number.
 */
using System.Collections.Generic;

namespace UnicViewADCommonCommandsPlugin
{
    public class FileChunk<T>
    {
        public List<T> Data { get; set; }
        public int Index { get; set; }
    }
}
