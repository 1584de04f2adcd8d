/*
 * A named, checkable group of indexed files, with IFileGroup implemented as plain settable
 * properties.
 */
using System.Collections.Generic;

namespace UnicViewADCommonCommandsPlugin
{
    public class FileGroup : IFileGroup
    {
        public string Description { get; set; }
        public bool IsChecked { get; set; }
        public List<IIndexedFile> IndexedFiles { get; set; }
    }
}
