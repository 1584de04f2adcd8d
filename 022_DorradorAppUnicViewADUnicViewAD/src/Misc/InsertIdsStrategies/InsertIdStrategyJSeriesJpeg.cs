/*
 * Prepares resource files for J-series JPEG output one report at a time after emptying the rgb565
 * folder. Non-image reports are copied to the output directory under a base name, and image
 * reports are converted to JPEG with the report's resolution and an angle derived from the
 * rotation. Unlike the other strategies, an icon or font report past the last library id throws
 * MemoryOverflowException, which stops the whole run. A missing native library ends that report's
 * retries, with a message box and log entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.ImageManipulation;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc.InsertIdsStrategies
{
    public class InsertIdStrategyJSeriesJpeg : IInsertIdStrategy
    {
        public void InsertIds(List<ResourceAllocationReport> resourceAllocationReports, string outputDirectory,
            string rgb565Folder,
            SystemConfiguration.Rotations rotation, int lastFreeLibId, bool highQuality)
        {
            // Files that cannot be deleted are left in place; the loop carries on.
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

            var rotationRequired = rotation == SystemConfiguration.Rotations.Clockwise90 ||
                                   rotation == SystemConfiguration.Rotations.Clockwise270;
            foreach (var resourceAllocationReport in resourceAllocationReports)
            {
                var fileName = resourceAllocationReport.FileName;
                var filePath = resourceAllocationReport.FilePath;
                var id = resourceAllocationReport.Id;

                // The check covers only icon and font reports; reports before the failing one have
                // already been written when it throws.
                if (resourceAllocationReport is IconResourceAllocationReport ||
                    resourceAllocationReport is FontResourceAllocationReport)
                    if (id > lastFreeLibId)
                    {
                        throw new MemoryOverflowException("FlashLibrary memory overflow. Tried to access ID " + id);
                    }

                // Each report is retried up to 50 times to ride out transient file locks. After
                // the last failure it is skipped and the error is logged.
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
                            // For example, a path ending in arrows_32x32.ico becomes arrows.ico in
                            // the output directory, so reports sharing that first part overwrite
                            // each other in list order.
                            destinationFilePath = Path.ChangeExtension(Path.Combine(outputDirectory, fileNameWithoutSize), extension);
                            File.Copy(filePath,destinationFilePath, true);
                        }
                        else
                        {
                            var width = imageInfo.Resolution.Width;
                            var height = imageInfo.Resolution.Height;
                            // Value 0 gives -1; any other value n gives n times 90, so 1 gives 90.
                            var angle = rotation.ToInt32() == 0 ? -1 : rotation.ToInt32() * 90;

                            // The last argument is fixed at false; the highQuality parameter does
                            // not reach this call.
                            FormatChanger.ConvertToJpg(filePath, (int)imageInfo.Id, outputDirectory, width, height, angle, false);
                        }

                        break;
                    }
                    catch (DllNotFoundException ex)
                    {
                        MessageBox.Show("Exception: " + ex.Message + Environment.NewLine + "Please contact our technical support.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Setting tries to the limit ends this report's loop after the pass; the
                        // next report is still attempted.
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
}
