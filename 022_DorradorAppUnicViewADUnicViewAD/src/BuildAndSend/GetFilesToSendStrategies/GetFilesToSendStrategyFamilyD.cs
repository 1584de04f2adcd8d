/*
 * Builds, for family D devices, the list of output-folder file paths to transfer, driven by the
 * static OutputFilesTransferSelection flags. Fixed configuration files come first, then checked
 * images renamed to .bmp, then the chosen fonts, then every icon. Each group is gathered into its
 * own list, and the lists are joined in that order. A missing project, tree window or output
 * folder yields null rather than an empty list, so callers must tell the two apart. This method
 * only composes the paths and does not check that each file exists.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;

namespace Dorrador.App.UnicView.AD.UnicViewAD.BuildAndSend.GetFilesToSendStrategies
{
    public class GetFilesToSendStrategyFamilyD : IGetFilesToSendStrategy
    {
        /// <summary>
        /// Returns null when any precondition below fails; otherwise it returns a list, which is
        /// empty when no flag is set.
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

            // Each entry is a path when its flag is set and null otherwise, and the Where then
            // drops the nulls. With only FileConfigTxt and FileOs23 set, the list holds those two
            // paths in that order.
            var taggedPathsToSend = new List<string>
            {
                OutputFilesTransferSelection.FileConfigTxt ? Path.Combine(outputFolderPath, GlobalApplicationVariables.FileConfigTxt + GlobalApplicationVariables.ExtensionConfigTxt) : null,
                OutputFilesTransferSelection.FileQrCodeLibrary ? Path.Combine(outputFolderPath, GlobalApplicationVariables.QrCodeLibrary) : null,
                OutputFilesTransferSelection.FileControls13 ? Path.Combine(outputFolderPath, @"13Touch_Control_Config.bin") : null,
                OutputFilesTransferSelection.FileDisplayVariables14 ? Path.Combine(outputFolderPath, @"14Variable_Config.bin") : null,
                OutputFilesTransferSelection.FileRamInitialization22 ? Path.Combine(outputFolderPath, @"22_Config.bin") : null,
                OutputFilesTransferSelection.FileOs23 ? Path.Combine(outputFolderPath, GlobalApplicationVariables.FileNameOs + GlobalApplicationVariables.ExtensionOsFile) : null
            }.Where(x => x != null).ToList();

            var picturePathsToSend = new List<string>();
            if (OutputFilesTransferSelection.Pictures)
            {
                // Only images whose id is checked in the project tree window are sent; unchecked
                // images are left out even when Pictures is set.
                foreach (var resource in project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Image))
                {
                    if (projectTreeWindow.IsItemChecked(resource.Id))
                    {
                        var filePath = resource.GetOutputFilePath(outputFolderPath);
                        filePath = Path.ChangeExtension(filePath, "bmp"); // for family D the file has to be .bmp
                        picturePathsToSend.Add(filePath);
                    }
                }
            }

            var fontPathsToSend = new List<string>();
            // Fonts are scanned when either flag is set, and the two checks below then separate id
            // 0, which is governed by DefaultFont0, from every other font id.
            if (OutputFilesTransferSelection.FontLibraries || OutputFilesTransferSelection.DefaultFont0)
            {
                foreach (var resource in project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Font))
                {
                    // Trace: DefaultFont0 true and FontLibraries false sends only id 0;
                    // DefaultFont0 false and FontLibraries true sends every font except id 0; both
                    // true sends all fonts.
                    if (resource.Id == 0 && !OutputFilesTransferSelection.DefaultFont0) continue;
                    if (resource.Id == 0 || OutputFilesTransferSelection.FontLibraries)
                    {
                        var filePath = resource.GetOutputFilePath(outputFolderPath);
                        fontPathsToSend.Add(filePath);
                    }
                }
            }

            var iconPathsToSend = new List<string>();
            if (OutputFilesTransferSelection.IconLibraries)
            {
                // Icons are not filtered by the tree window: with IconLibraries set, every icon
                // resource is included.
                foreach (var resource in project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Icon))
                {
                    var filePath = resource.GetOutputFilePath(outputFolderPath);
                    iconPathsToSend.Add(filePath);
                }
            }

            // Group order is fixed as tagged files, pictures, fonts, icons, and paths are not
            // deduplicated.
            var allPathsToSend = new List<string>();
            // do not include dll and master config file for family D
            allPathsToSend.AddRange(taggedPathsToSend);
            allPathsToSend.AddRange(picturePathsToSend);
            allPathsToSend.AddRange(fontPathsToSend);
            allPathsToSend.AddRange(iconPathsToSend);
            return allPathsToSend;
        }
    }
}
