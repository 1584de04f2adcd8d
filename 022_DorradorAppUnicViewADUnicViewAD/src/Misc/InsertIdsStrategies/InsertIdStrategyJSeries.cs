/*
 * Copies and converts J-series resource files into an output directory. After emptying
 * rgb565Folder it walks the reports in order, and icon or font IDs above lastFreeLibId abort with
 * MemoryOverflowException. Every source file is copied to its report's output path. Image reports
 * are turned into 24-bit bitmaps at their resolution, colorized, rotated back for 90 or 270 degree
 * mountings and written out again. A report whose steps throw is retried up to 50 times from the
 * copy, then skipped silently.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.ImageManipulation;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc.InsertIdsStrategies
{
    public class InsertIdStrategyJSeries : IInsertIdStrategy
    {
        public void InsertIds(List<ResourceAllocationReport> resourceAllocationReports, string outputDirectory, string rgb565Folder, SystemConfiguration.Rotations rotation, int lastFreeLibId, bool highQuality)
        {
            #region delete all files that are stored inside outputFolderPath
            // Only files directly in rgb565Folder are removed, and a file that cannot be deleted
            // is left.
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

            // Only the 90 and 270 degree values swap width and height; every other value keeps the
            // resolution as given.
            var isRotated = rotation == SystemConfiguration.Rotations.Clockwise90 || rotation == SystemConfiguration.Rotations.Clockwise270;

            foreach (var resourceAllocationReport in resourceAllocationReports)
            {
                string saveFileName = resourceAllocationReport.FileName;
                string loadFileName = resourceAllocationReport.FilePath;
                short id = resourceAllocationReport.Id;

                if (resourceAllocationReport is IconResourceAllocationReport || resourceAllocationReport is FontResourceAllocationReport)
                {
                    // IDs up to lastFreeLibId are allowed: with a limit of 30, ID 30 passes and ID
                    // 31 throws. The throw ends the whole method with earlier files already
                    // written.
                    if (id > lastFreeLibId)
                    {
                        throw new MemoryOverflowException("FlashLibrary memory overflow. Tried to access ID " + id);
                    }
                }
                var tries = 0;
                var imageResourceAllocationReport = resourceAllocationReport as ImageResourceAllocationReport;
                while (tries < 50)
                {
                    try
                    {
                        string fullSaveFileName = resourceAllocationReport.GetOutputFilePath(outputDirectory);
                        // The third argument overwrites a copy left by an earlier attempt or run.
                        File.Copy(loadFileName, fullSaveFileName, true);

                        if (resourceAllocationReport is ImageResourceAllocationReport)
                        {
                            // Converts the copy to a bitmap at the report's width and height; the
                            // returned path is the file every later step works on.
                            var jpgFile = FormatChanger.SaveAsBitmap(fullSaveFileName, outputDirectory,
                                imageResourceAllocationReport.Resolution.Width,
                                imageResourceAllocationReport.Resolution.Height, PixelFormat.Format24bppRgb);

                            Bitmap bitmap = BitmapOverlapper.Colorize(jpgFile,
                                imageResourceAllocationReport.ColorizingColor, imageResourceAllocationReport.ColorizingAlpha);
                            if (isRotated)
                            {
                                // For 90 and 270 degree rotation the image is turned back by the
                                // mounting (270 for 90, 90 for 270), then resized with width and height swapped, e.g.
                                // 800x480 becomes 480x800.
                                bitmap.RotateFlip(rotation == SystemConfiguration.Rotations.Clockwise270 ? RotateFlipType.Rotate90FlipNone : RotateFlipType.Rotate270FlipNone);
                                // Saving before the next conversion makes it read the rotated
                                // image.
                                bitmap.Save(jpgFile); 
                                
                                FormatChanger.SaveAsBitmap(jpgFile, outputDirectory,
                                    imageResourceAllocationReport.Resolution.Height,
                                    imageResourceAllocationReport.Resolution.Width, PixelFormat.Format24bppRgb);
                            }
                            else
                            {
                                bitmap.Save(jpgFile);
                                FormatChanger.SaveAsBitmap(jpgFile, outputDirectory,
                                    imageResourceAllocationReport.Resolution.Width,
                                    imageResourceAllocationReport.Resolution.Height, PixelFormat.Format24bppRgb);
                            }

                            // Skipping the delete when both paths match keeps the converted file.
                            if (fullSaveFileName != jpgFile)
                            {
                                File.Delete(fullSaveFileName);
                            }
                        }
                        break;
                    }
                    catch (Exception)
                    {
                        // Any exception counts as one attempt, and the loop starts again at the
                        // copy.
                        tries++;
                    }
                }
            }
        }
    }
}
