/*
 * Contract for a selectable, described group of indexed files and its total size.
 */
using System.Collections.Generic;

namespace SerialProjectDownloadPlugin.FileHandling
{
    public interface IFileGroup
    {
        string Description { get; }
        bool IsChecked { get; }
        List<IIndexedFile> IndexedFiles { get; set; }
        double TotalFileLengthInKilobytes { get; }
    }
}
