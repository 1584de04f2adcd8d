/*
 * Builds the list of output-folder file paths to transfer for JClassL devices from the static
 * OutputFilesTransferSelection flags. Fixed configuration files, checked images, selected fonts
 * and all icons are collected into separate lists and joined in that order. Images are always
 * named by id with a .jpg extension, while fonts and icons use each resource's GetOutputFilePath
 * result unchanged. A null project or tree window, or a missing output folder, returns null rather
 * than an empty list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;

namespace Dorrador.App.UnicView.AD.UnicViewAD.BuildAndSend.GetFilesToSendStrategies
{
    public class GetFilesToSendStrategyFamilyJClassL : IGetFilesToSendStrategy
    {
        /// <summary>
        /// Callers must handle null separately from an empty list, which is what they get when no
        /// flag is set.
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

            // Each flag yields either its path or null; the trailing Where drops the nulls and
            // keeps the listed order.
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
                foreach (var resource in project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Image))
                {
                    // Only images checked in the project tree window are sent.
                    if (projectTreeWindow.IsItemChecked(resource.Id))
                    {
                        // Example: Id 7 becomes <outputFolderPath>\7.jpg, so the image's own file
                        // name plays no part in the path.
                        var filePath = Path.Combine(outputFolderPath, resource.Id.ToString());
                        filePath = Path.ChangeExtension(filePath, "jpg"); // for JClassC the filename must be simple and it must be .jpg
                        picturePathsToSend.Add(filePath);
                    }
                }
            }

            var fontPathsToSend = new List<string>();
            if (OutputFilesTransferSelection.FontLibraries || OutputFilesTransferSelection.DefaultFont0)
            {
                foreach (var resource in project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Font))
                {
                    // Id 0 needs DefaultFont0, and all other ids need FontLibraries. With both
                    // flags set every font is sent; with only FontLibraries set, every font except
                    // id 0 is sent.
                    if (resource.Id == 0 && !OutputFilesTransferSelection.DefaultFont0) continue;
                    if (resource.Id != 0 && !OutputFilesTransferSelection.FontLibraries) continue;
                    var filePath = resource.GetOutputFilePath(outputFolderPath);
                    fontPathsToSend.Add(filePath);
                }
            }

            var iconPathsToSend = new List<string>();
            if (OutputFilesTransferSelection.IconLibraries)
            {
                // Icons bypass the tree-window check, so all icon resources are sent once
                // IconLibraries is set.
                foreach (var resource in project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Icon))
                {
                    var filePath = resource.GetOutputFilePath(outputFolderPath);
                    iconPathsToSend.Add(filePath);
                }
            }

            // Groups are appended in a fixed order, and duplicates are not removed.
            var allPathsToSend = new List<string>();
            // do not include dll for JClassL
            allPathsToSend.AddRange(taggedPathsToSend);
            allPathsToSend.AddRange(picturePathsToSend);
            allPathsToSend.AddRange(fontPathsToSend);
            allPathsToSend.AddRange(iconPathsToSend);
            return allPathsToSend;
        }
    }
}
