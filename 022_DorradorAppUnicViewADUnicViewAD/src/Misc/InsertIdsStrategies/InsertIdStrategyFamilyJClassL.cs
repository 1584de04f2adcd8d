/*
 * Prepares resource files for J-family class L displays, handling all reports in parallel after
 * emptying the rgb565 folder. Non-image reports within the library id limit are copied to their
 * output path unchanged, while image reports are converted to JPEG at their resolution, with an
 * angle derived from the rotation and the highQuality flag. A missing native library ends that
 * report's retries at once, with a message box and log entries; other exceptions are retried.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.ImageManipulation;
using System.Windows.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc.InsertIdsStrategies
{
    public class InsertIdStrategyFamilyJClassL : IInsertIdStrategy
    {
        public void InsertIds(List<ResourceAllocationReport> resourceAllocationReports, string outputDirectory,
            string rgb565Folder,
            SystemConfiguration.Rotations rotation, int lastFreeLibId, bool highQuality)
        {
            // Deletion failures are ignored, so a locked file is simply left behind.
            foreach (var file in Directory.GetFiles(rgb565Folder))
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception)
                {
                }
            }
            // Reports run concurrently in no set order; each InsertId call catches its own
            // exceptions.
            Parallel.ForEach(resourceAllocationReports, resourceAllocationReport =>
            {
                InsertId(resourceAllocationReport, lastFreeLibId, outputDirectory, rotation, highQuality);
            });
        }

        private static void InsertId(ResourceAllocationReport resourceAllocationReport, int lastFreeLibId,
            string outputDirectory, SystemConfiguration.Rotations rotation, bool highQuality)
        {
            var fileName = resourceAllocationReport.FileName;
            var filePath = resourceAllocationReport.FilePath;
            var id = resourceAllocationReport.Id;

            // The id limit is checked only for icon and font reports.
            if (resourceAllocationReport is IconResourceAllocationReport ||
                resourceAllocationReport is FontResourceAllocationReport)
                if (id > lastFreeLibId)
                {
                    return; // Without FlashLib fonts and icons are not used.
                }

            // Up to 50 attempts per report. After the last failure the report is skipped and the
            // error is logged.
            const int maxTries = 50;
            var tries = 0;

            while (tries < maxTries)
            {
                try
                {
                    var imageInfo = resourceAllocationReport as ImageResourceAllocationReport;
                    // Non-image reports keep the file name GetOutputFilePath gives; unlike the V
                    // family, no underscore-based renaming is done.
                    if (imageInfo == null)
                    {
                        var destinationFilePath = resourceAllocationReport.GetOutputFilePath(outputDirectory);
                        File.Copy(filePath, destinationFilePath, true);
                    }
                    else
                    {
                        var width = imageInfo.Resolution.Width;
                        var height = imageInfo.Resolution.Height;
                        // Rotation value 0 maps to -1 and any other value n maps to n times 90, so
                        // 3 gives 270.
                        var angle = rotation.ToInt32() == 0 ? -1 : rotation.ToInt32() * 90;

                        FormatChanger.ConvertToJpg(filePath, (int)imageInfo.Id, outputDirectory, width, height, angle, highQuality);
                    }

                    break;
                }
                catch (DllNotFoundException ex)
                {
                    MessageBox.Show("Exception: " + ex.Message + Environment.NewLine + "Please contact our technical support.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Setting tries to the limit ends the loop after this pass, since retrying
                    // cannot help while the library is missing. Because reports run in parallel,
                    // each report that hits this shows its own message box.
                    tries = maxTries;
                    Logger.WriteToLogFile(ex, false);
                    Logger.WriteToLogFile(ex.InnerException, false);
                }
                catch (Exception ex)
                {
                    tries++;
                    if (tries >= maxTries)
                    {
                        Logger.WriteToLogFile(ex, false);
                    }
                }
            }
        }
    }
}
