/*
 * Builds the list of full paths to send to a D-series device from a build output folder. It
 * returns null when the project, the tree window or the folder is missing. Fixed configuration and
 * system files come first, each only when its static OutputFilesTransferSelection flag is set.
 * Images, fonts and icons taken from the project's resource allocation reports follow. Images also
 * need their item checked in the project tree, fonts are split between ID 0 and the rest, and
 * icons are listed whenever their flag is on. The paths are only built, never checked for
 * existence.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;

namespace Dorrador.App.UnicView.AD.UnicViewAD.BuildAndSend.GetFilesToSendStrategies
{
    public class GetFilesToSendStrategyDSeries : IGetFilesToSendStrategy
    {
        // D-series images are always sent as their bmp output, so the image quality flag does
        // not change the list.
        public List<string> GetFilesToSend(string outputFolderPath, Project project, ProjectTreeWindow projectTreeWindow, bool highQualityImages)
        {
            return GetFilesToSend(outputFolderPath, project, projectTreeWindow);
        }

        /// <summary>
        /// Does the work for both overloads. A null return means nothing could be listed, which
        /// callers must tell apart from the empty list they get when every flag is off.
        /// </summary>
        public List<string> GetFilesToSend(string outputFolderPath, Project project, ProjectTreeWindow projectTreeWindow)
        {
            if (project == null)
                return null;

            if (projectTreeWindow == null)
                return null;

            // Directory.Exists is also false for a null or empty path, so those return null too.
            if (!Directory.Exists(outputFolderPath))
                return null;

            // Each entry is a path, or null when its flag is off, and the Where drops the nulls.
            // With only FileConfigTxt and FileOs23 set, the list holds those two paths in that
            // order.
            List<string> filesToTransfer = new List<string>(new[]
                {
                    OutputFilesTransferSelection.FileConfigTxt ? Path.Combine(outputFolderPath, GlobalApplicationVariables.FileConfigTxt + GlobalApplicationVariables.ExtensionConfigTxt) : null,
                    OutputFilesTransferSelection.FileQrCodeLibrary ? Path.Combine(outputFolderPath, GlobalApplicationVariables.QrCodeLibrary) : null,
                    OutputFilesTransferSelection.FileControls13 ? Path.Combine(outputFolderPath, "13Touch_Control_Config.bin") : null,
                    OutputFilesTransferSelection.FileDisplayVariables14 ? Path.Combine(outputFolderPath, "14Variable_Config.bin") : null,
                    OutputFilesTransferSelection.FileRamInitialization22 ? Path.Combine(outputFolderPath, "22_Config.bin") : null,
                    OutputFilesTransferSelection.FileOs23 ? Path.Combine(outputFolderPath, GlobalApplicationVariables.FileNameOs + GlobalApplicationVariables.ExtensionOsFile) : null,
                }.Where(x => !(x == null)));

            #region fill list with 
            List<string> imageOutputPaths = new List<string>();
            if (OutputFilesTransferSelection.Pictures)
            {
                var imageResourceAllocationReports = project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Image);
                foreach (ResourceAllocationReport resourceAllocationReport in imageResourceAllocationReports)
                {
                    // Images left unchecked in the project tree are skipped even when Pictures is
                    // on.
                    if (projectTreeWindow.IsItemChecked(resourceAllocationReport.Id))
                    {
                        var imagePath = resourceAllocationReport.GetOutputFilePath(outputFolderPath);
                        // Only the extension changes, e.g. an output path ending in logo.png
                        // becomes logo.bmp.
                        imagePath = Path.ChangeExtension(imagePath, "bmp");
                        imageOutputPaths.Add(imagePath);
                    }
                }
            }

            List<string> fontOutputPaths = new List<string>();
            // The outer test only skips the loop when neither font flag is set; the two checks
            // below decide for each report.
            if (OutputFilesTransferSelection.FontLibraries || OutputFilesTransferSelection.DefaultFont0)
            {
                var fontResourceAllocationReports = project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Font);
                foreach (ResourceAllocationReport resourceAllocationReport in fontResourceAllocationReports)
                {
                    // ID 0 follows DefaultFont0 and every other ID follows FontLibraries, so with
                    // DefaultFont0 on and FontLibraries off only the ID 0 font is listed.
                    if (resourceAllocationReport.Id == 0 && !OutputFilesTransferSelection.DefaultFont0) continue;
                    if (resourceAllocationReport.Id != 0 && !OutputFilesTransferSelection.FontLibraries) continue;
                    var fontPath = resourceAllocationReport.GetOutputFilePath(outputFolderPath);
                    fontOutputPaths.Add(fontPath);
                }
            }

            List<string> iconOutputPaths = new List<string>();
            if (OutputFilesTransferSelection.IconLibraries)
            {
                // Icons are not filtered by the tree's checked state.
                var iconResourceAllocationReports = project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Icon);
                foreach (ResourceAllocationReport resourceAllocationReport in iconResourceAllocationReports)
                {
                    var iconPath = resourceAllocationReport.GetOutputFilePath(outputFolderPath);
                    iconOutputPaths.Add(iconPath);
                }
            }
            #endregion

            // The order is fixed files, images, fonts, icons, each group in report order.
            List<string> resultList = new List<string>();
            resultList.AddRange(filesToTransfer);
            resultList.AddRange(imageOutputPaths);
            resultList.AddRange(fontOutputPaths);
            resultList.AddRange(iconOutputPaths);
            return resultList;
        }
    }
}
