/*
 * Prepares resource files for V-family displays, handling up to four reports at once after
 * emptying the rgb565 folder. Non-image reports within the library id limit are copied to the
 * output directory under a base name, and image reports are converted to JPEG with their
 * resolution, an angle derived from the rotation and the highQuality flag. A missing native
 * library ends that report's retries at once, with a message box and log entries; other exceptions
 * are retried up to the limit.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Threading.Tasks;
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.ImageManipulation;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc.InsertIdsStrategies
{
    public class InsertIdStrategyFamilyV : IInsertIdStrategy
    {
        public void InsertIds(List<ResourceAllocationReport> resourceAllocationReports, string outputDirectory,
            string rgb565Folder,
            SystemConfiguration.Rotations rotation, int lastFreeLibId, bool highQuality)
        {
            // A file that cannot be deleted stays; the loop moves on.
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

            // Caps the run at four reports being converted at the same time.
            var parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = 4 };
            Parallel.ForEach(resourceAllocationReports, parallelOptions, resourceAllocationReport =>
            {
                InsertId(resourceAllocationReport, lastFreeLibId, outputDirectory, rotation, highQuality);
            });
        }

        private static void InsertId(ResourceAllocationReport resourceAllocationReport, int lastFreeLibId,
            string outputDirectory, SystemConfiguration.Rotations rotation, bool highQuality)
        {
            var filePath = resourceAllocationReport.FilePath;
            var id = resourceAllocationReport.Id;

            // Only icon and font reports are held to the id limit.
            if (resourceAllocationReport is IconResourceAllocationReport ||
                resourceAllocationReport is FontResourceAllocationReport)
                if (id > lastFreeLibId)
                {
                    return; // Without FlashLib fonts and icons are not used.
                }

            // Up to 50 attempts per report. After the last failure the report is skipped and the error is logged.
            const int maxTries = 50;
            var tries = 0;

            var imageInfo = resourceAllocationReport as ImageResourceAllocationReport;
            while (tries < maxTries)
            {
                try
                {
                    if (imageInfo == null)
                    {
                        var destinationFilePath = resourceAllocationReport.GetOutputFilePath(outputDirectory);
                        var extension = Path.GetExtension(destinationFilePath);
                        //split to deal with multiple icons with same "base" name
                        var fileNameWithoutSize = Path.GetFileName(destinationFilePath).Split('_')[0];
                        destinationFilePath = Path.ChangeExtension(Path.Combine(outputDirectory, fileNameWithoutSize), extension);
                        File.Copy(filePath,destinationFilePath, true);
                    }
                    else
                    {
                        var width = imageInfo.Resolution.Width;
                        var height = imageInfo.Resolution.Height;
                        // Rotation value 0 gives -1; any other value n gives n times 90, so 2
                        // gives 180.
                        var angle = rotation.ToInt32() == 0 ? -1 : rotation.ToInt32() * 90;

                        FormatChanger.ConvertToJpg(filePath, (int)imageInfo.Id, outputDirectory, width, height, angle, highQuality);
                    }

                    break;
                }
                catch (DllNotFoundException ex)
                {
                    MessageBox.Show("Exception: " + ex.Message + Environment.NewLine + "Please contact our technical support.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Jumping tries to the limit ends the loop after this pass instead of retrying
                    // 50 times; each affected report shows its own message box.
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
