/*
 * A named, selectable set of indexed files whose total size is the sum of their lengths divided by
 * 1024.
 */
using System.Collections.Generic;
using System.Linq;

namespace SerialProjectDownloadPlugin.FileHandling
{
    public class FileGroup : IFileGroup
    {
        public string Description { get; set; }
        public bool IsChecked { get; set; }

        public List<IIndexedFile> IndexedFiles { get; set; }

        public double TotalFileLengthInKilobytes => IndexedFiles.Sum(x => x.FileLength)/1024.0;
    }
}
