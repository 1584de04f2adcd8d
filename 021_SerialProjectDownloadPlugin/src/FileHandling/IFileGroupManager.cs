/*
 * Contract for rescanning a directory and returning its file groups.
 */
using System.Collections.Generic;

namespace SerialProjectDownloadPlugin.FileHandling
{
    public interface IFileGroupManager
    {
        List<IFileGroup> GetUpdatedFileGroups(string directoryPath);
    }
}
