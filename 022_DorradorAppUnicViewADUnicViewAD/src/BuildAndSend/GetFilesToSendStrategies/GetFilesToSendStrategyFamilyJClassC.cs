/*
 * Builds the list of output-folder file paths to transfer for JClassC devices, following the
 * static OutputFilesTransferSelection flags. It gathers fixed configuration files, checked images,
 * selected fonts and all icons into separate lists and joins them in that order. The
 * highQualityImages argument picks how images are named: id-named .jpg files when false, or the
 * resource's own output path with a .bmp extension when true. A missing project, tree window or
 * output folder yields null instead of a list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;

namespace Dorrador.App.UnicView.AD.UnicViewAD.BuildAndSend.GetFilesToSendStrategies
{
    public class GetFilesToSendStrategyFamilyJClassC : IGetFilesToSendStrategy
    {
        /// <summary>
        /// Null means a precondition failed, while an empty list means nothing was selected.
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

            // Unselected entries become null and are removed by the Where, so only flagged files
            // remain, in the order written here.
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
                    // Unchecked images in the project tree window are skipped even when Pictures
                    // is set.
                    if (projectTreeWindow.IsItemChecked(resource.Id))
                    {
                        string filePath;
                        // Example: an image with Id 12 gives <outputFolderPath>\12.jpg when
                        // highQualityImages is false. When it is true, the path is the image's
                        // GetOutputFilePath result with its extension replaced by .bmp.
                        if (!highQualityImages)
                        {
                            filePath = Path.Combine(outputFolderPath, resource.Id.ToString());
                            filePath = Path.ChangeExtension(filePath, "jpg"); // for JClassC the filename must be simple and it must be .jpg
                        }
                        else
                        {
                            filePath = resource.GetOutputFilePath(outputFolderPath);
                            filePath = Path.ChangeExtension(filePath, "bmp"); // for family D the file has to be .bmp
                        }
                        picturePathsToSend.Add(filePath);
                    }
                }
            }

            var fontPathsToSend = new List<string>();
            if (OutputFilesTransferSelection.FontLibraries || OutputFilesTransferSelection.DefaultFont0)
            {
                foreach (var resource in project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Font))
                {
                    // These two skips split fonts by id: id 0 passes only with DefaultFont0, and
                    // any other id passes only with FontLibraries. Setting just DefaultFont0
                    // therefore sends only id 0.
                    if (resource.Id == 0 && !OutputFilesTransferSelection.DefaultFont0) continue;
                    if (resource.Id != 0 && !OutputFilesTransferSelection.FontLibraries) continue;
                    var filePath = resource.GetOutputFilePath(outputFolderPath);
                    fontPathsToSend.Add(filePath);
                }
            }

            var iconPathsToSend = new List<string>();
            if (OutputFilesTransferSelection.IconLibraries)
            {
                // Every icon is included when IconLibraries is set, and no tree-window check
                // applies.
                foreach (var resource in project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Icon))
                {
                    var filePath = resource.GetOutputFilePath(outputFolderPath);
                    iconPathsToSend.Add(filePath);
                }
            }

            // Paths are appended group by group and are not deduplicated.
            var allPathsToSend = new List<string>();
            // do not include dll for JClass
            allPathsToSend.AddRange(taggedPathsToSend);
            allPathsToSend.AddRange(picturePathsToSend);
            allPathsToSend.AddRange(fontPathsToSend);
            allPathsToSend.AddRange(iconPathsToSend);
            return allPathsToSend;
        }
    }
}
