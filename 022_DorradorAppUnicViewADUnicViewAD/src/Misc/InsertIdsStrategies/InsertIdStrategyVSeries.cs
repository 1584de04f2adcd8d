/*
 * Places V-series resources in an output directory, up to four at a time. After emptying
 * rgb565Folder, each report is handled on its own. Icon and font IDs above lastFreeLibId throw
 * MemoryOverflowException, and other non-image files are copied under a shortened name. Images are
 * passed to FormatChanger.ConvertToJpg with their ID, resolution and a rotation angle. A missing
 * native library shows a message box and is logged at once, while other failures are retried up to
 * 50 times and logged on the last one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.ImageManipulation;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc.InsertIdsStrategies
{
    public class InsertIdStrategyVSeries : IInsertIdStrategy
    {
        public void InsertIds(List<ResourceAllocationReport> resourceAllocationReports, string outputDirectory, string rgb565Folder, SystemConfiguration.Rotations rotation, int lastFreeLibId, bool highQuality)
        {
            #region delete all files that are stored inside outputFolderPath
            var files = Directory.GetFiles(rgb565Folder);
            foreach (var file in files)
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception) { }
            }
            #endregion

            var parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = 4 };

            // An exception escaping the body, such as the overflow below, ends the loop, and
            // Parallel.ForEach rethrows it inside an AggregateException.
            Parallel.ForEach(resourceAllocationReports, parallelOptions, resourceAllocationReport =>
            {
                string loadFileName = resourceAllocationReport.FilePath;
                short id = resourceAllocationReport.Id;

                if (resourceAllocationReport is IconResourceAllocationReport || resourceAllocationReport is FontResourceAllocationReport)
                {
                    if (id > lastFreeLibId)
                    {
                        throw new MemoryOverflowException("FlashLibrary memory overflow. Tried to access ID " + id);
                    }
                }

                int tries = 0;
                ImageResourceAllocationReport imageResourceAllocationReport = resourceAllocationReport as ImageResourceAllocationReport;
                while (tries < 50)
                {
                    try
                    {
                        if (imageResourceAllocationReport == null)
                        {
                                string fullSaveFileName = resourceAllocationReport.GetOutputFilePath(outputDirectory);
                                var extension = Path.GetExtension(fullSaveFileName);
                                // The file name is cut at its first underscore, e.g. abc_3.bin
                                // becomes abc.bin. Reports with the same prefix write to one file,
                                // and one copy replaces the other.
                                var newName = Path.GetFileName(fullSaveFileName).Split('_')[0];
                                fullSaveFileName = Path.ChangeExtension(Path.Combine(outputDirectory, newName), extension);
                                File.Copy(loadFileName, fullSaveFileName, true);
                        }
                        else
                        {


                            int width = imageResourceAllocationReport.Resolution.Width;
                            int height = imageResourceAllocationReport.Resolution.Height;
                            // Rotation value 0 is passed as -1 and any other value as that value
                            // times 90, e.g. 1 gives 90 and 3 gives 270.
                            double rot = rotation.ToInt32() == 0 ? -1 : rotation.ToInt32() * 90;

                            FormatChanger.ConvertToJpg(loadFileName, imageResourceAllocationReport.Id, outputDirectory,
                                width, height, rot);
                        }
                    }
                    catch (DllNotFoundException ex)
                    {
                        MessageBox.Show("Exception: " + ex.Message + Environment.NewLine + "Please contact our technical support.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        // Setting tries to 50 ends the loop after the continue, so this report is
                        // not retried.
                        tries = 50;
                        ErrorLogger.WriteToLogFile(ex, false);
                        // InnerException may be null, in which case WriteToLogFile returns without
                        // writing.
                        ErrorLogger.WriteToLogFile(ex.InnerException, false);
                        continue;
                    }
                    catch (Exception ex)
                    {
                        // Any other failure counts as one of 50 attempts; after the last one the
                        // report is dropped and the error is logged.
                        tries++;
                        // Only the last failure is logged.
                        if (tries >= 50)
                        {
                            ErrorLogger.WriteToLogFile(ex, false);
                        }
                        continue;
                    }
                    // Success leaves the retry loop for this report.
                    break;
                }
            });
        }
    }
}
