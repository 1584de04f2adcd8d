/*
 * Copies a built project's output files onto a device volume. CopyFiles resolves the manufacturer
 * by code to find the destination folder on the device, asks GetFilesToSend for the file list, and
 * passes both to FileManipulation.CopyFiles with a forceDelete flag. GetFilesToSend picks a
 * strategy object for the display family, based on the firmware series and class, and returns that
 * strategy's list.
 */
using Dorrador.App.UnicView.AD.UnicViewAD.BuildAndSend.GetFilesToSendStrategies;
using Dorrador.App.UnicView.AD.UnicViewAD.ManufacturersInfo;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Dorrador.App.UnicView.AD.UnicViewAD.BuildAndSend
{
    public static class ProjectSender
    {
        public static bool SuppressLongOperationWarning { get; set; }
        
        public static void CopyFiles(string selectedVolumePath, string sourceOutputFolder, Project project, ProjectTreeWindow projectTreeWindow, string manufacturerCode, bool highQualityImages)
        {
            ManufacturerInfo manufacturerInfo;
            // An unknown manufacturerCode makes First throw, and that is rethrown as an
            // ArgumentException with no message or inner exception.
            try
            {
                manufacturerInfo = Manufacturers.ManufacturerInfos.First(x => x.Code == manufacturerCode);
            }
            catch (Exception)
            {
                throw new ArgumentException();
            }

            string destinationFolderOnDevice = manufacturerInfo.DestinationFolderOnDevice;

            string destinationFolder = Path.Combine(selectedVolumePath, destinationFolderOnDevice);

            // The display family and class come from the project's firmware series and class; the
            // Size is left empty.
            string[] filePaths = GetFilesToSend(sourceOutputFolder, project, projectTreeWindow, new DisplayInformation(project.SystemConfiguration.FirmwareSeries, project.SystemConfiguration.FirmwareClass, Size.Empty), highQualityImages).ToArray();

            bool forceDelete = true;

            // forceDelete stays true except for manufacturer V when any of the five transfer
            // selection flags is off, that is, when only part of the output was chosen.
            if (manufacturerCode == "V")
            {
                if (!OutputFilesTransferSelection.FileConfigTxt ||
                    !OutputFilesTransferSelection.FileMergedFile ||
                    !OutputFilesTransferSelection.Pictures ||
                    !OutputFilesTransferSelection.FontLibraries ||
                    !OutputFilesTransferSelection.IconLibraries)
                {
                    forceDelete = false;
                }
            }

            FileManipulation.CopyFiles(filePaths, destinationFolder, forceDelete);
        }


        /// <summary>
        /// Families D, V and J each map to their own strategy. J is split by class: L versus any
        /// other class. An unrecognised family falls back to the D strategy.
        /// </summary>
        public static List<string> GetFilesToSend(string outputFolderPath, Project project, ProjectTreeWindow projectTreeWindow, DisplayInformation displayInformation, bool highQualityImages)
        {
            IGetFilesToSendStrategy strategy;

            switch (displayInformation.DisplayFamily)
            {
                case "D":
                    strategy = new GetFilesToSendStrategyFamilyD();
                    break;
                case "V":
                    strategy = new GetFilesToSendStrategyFamilyV();
                    break;
                case "J":
                    if (displayInformation.DisplayClass == "L")
                    {
                        strategy = new GetFilesToSendStrategyFamilyJClassL();
                    }
                    else
                    {
                        strategy = new GetFilesToSendStrategyFamilyJClassC();
                    }
                    break;
                default:
                    strategy = new GetFilesToSendStrategyFamilyD();
                    break;
            }
            return strategy.GetFilesToSend(outputFolderPath, project, projectTreeWindow, highQualityImages);
        }
    }
}
