/*
 * Builds the list of output-folder file paths to transfer for family V devices from the static
 * OutputFilesTransferSelection flags. Unlike the other families shown, the tagged group holds only
 * the configuration text file plus an optional merged binary, and the OS file is appended last,
 * after pictures, fonts and icons. Images, fonts and icons are all addressed by resource id.
 * Images always get .jpg, while fonts and icons keep the extension of the resource's FileName. A
 * null project or tree window, or a missing output folder, returns null.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;

namespace Dorrador.App.UnicView.AD.UnicViewAD.BuildAndSend.GetFilesToSendStrategies
{
    public class GetFilesToSendStrategyFamilyV : IGetFilesToSendStrategy
    {
        /// <summary>
        /// When every flag is off, the result is an empty list, not null.
        /// </summary>
        public List<string> GetFilesToSend(string outputFolderPath, Project project, ProjectTreeWindow projectTreeWindow, bool highQualityImages)
        {
            if (project == null)
            {
                return null;
            }
            if (projectTreeWindow == null)
            {
                return null;
            }
            if (!Directory.Exists(outputFolderPath))
            {
                return null;
            }

            // With FileConfigTxt off, the Where leaves this list empty, and the merged file below
            // may still be added to it.
            var taggedPathsToSend = new List<string>
            {
                OutputFilesTransferSelection.FileConfigTxt ? Path.Combine(outputFolderPath, GlobalApplicationVariables.FileConfigTxt + GlobalApplicationVariables.ExtensionConfigTxt) : null,
            }.Where(x => x != null).ToList();

            if (OutputFilesTransferSelection.FileMergedFile)
            {
                // The merged file name is fixed, and it is added whenever FileMergedFile is set,
                // with no check that the file exists.
                var filePath = Path.Combine(outputFolderPath, "UnicViewAD.bin");
                taggedPathsToSend.Add(filePath);
            }

            var picturePathsToSend = new List<string>();
            if (OutputFilesTransferSelection.Pictures)
            {
                foreach (var resource in project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Image))
                {
                    // Only images checked in the project tree window are sent; for example, Id 12
                    // becomes <outputFolderPath>\12.jpg.
                    if (projectTreeWindow.IsItemChecked(resource.Id))
                    {
                        var idString = resource.Id.ToString();
                        var filePath = Path.Combine(outputFolderPath, idString);
                        filePath = Path.ChangeExtension(filePath, "jpg");
                        picturePathsToSend.Add(filePath);
                    }
                }
            }

            var fontPathsToSend = new List<string>();
            // Only FontLibraries opens this group, and DefaultFont0 is not read. Id 0 is skipped
            // below, so this method never sends it.
            if (OutputFilesTransferSelection.FontLibraries)
            {
                foreach (var resource in project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Font))
                {
                    if (resource.Id == 0) continue;
                    if (resource.Id != 0 && !OutputFilesTransferSelection.FontLibraries) continue;

                    // This value is the extension of FileName including its dot, and
                    // ChangeExtension then puts it on the id. For example, Id 3 with FileName
                    // a.xyz gives <outputFolderPath>\3.xyz.
                    var filename = Path.GetExtension(resource.FileName);
                    var idString = resource.Id.ToString();
                    var filePath = Path.Combine(outputFolderPath, idString);
                    filePath = Path.ChangeExtension(filePath, filename);

                    fontPathsToSend.Add(filePath);
                }
            }

            var iconPathsToSend = new List<string>();
            if (OutputFilesTransferSelection.IconLibraries)
            {
                // Every icon is sent when IconLibraries is set, with no tree-window check, and
                // each is named by id plus extension in the same way as fonts.
                foreach (var resource in project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Icon))
                {
                    var filename = Path.GetExtension(resource.FileName);
                    var idString = resource.Id.ToString();
                    var filePath = Path.Combine(outputFolderPath, idString);
                    filePath = Path.ChangeExtension(filePath, filename);
                    iconPathsToSend.Add(filePath);
                }
            }

            // The OS file is kept in its own list, so it lands after all resources in the returned
            // order.
            var osPathsToSend = new List<string>
            {
                OutputFilesTransferSelection.FileOs23 ? Path.Combine(outputFolderPath, GlobalApplicationVariables.FileNameOs + GlobalApplicationVariables.ExtensionOsFile) : null
            }.Where(x => x != null).ToList();

            var allPathsToSend = new List<string>();
            allPathsToSend.AddRange(taggedPathsToSend);
            allPathsToSend.AddRange(picturePathsToSend);
            allPathsToSend.AddRange(fontPathsToSend);
            allPathsToSend.AddRange(iconPathsToSend);
            allPathsToSend.AddRange(osPathsToSend);
            return allPathsToSend;
        }
    }
}
