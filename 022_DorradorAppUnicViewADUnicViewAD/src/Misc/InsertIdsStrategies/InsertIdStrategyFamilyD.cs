/*
 * Prepares resource files for D-family displays one report at a time. It first empties the rgb565
 * folder, then copies each report's file into the output directory; image reports are also
 * converted to 24-bit bitmaps, colorized and, for 90 or 270 degree mountings, rotated before being
 * saved again. Icon and font reports whose id lies past the last library id are left out. Each
 * report is retried on any exception, and a report that still fails is logged and skipped without
 * stopping the others.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.ImageManipulation;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc.InsertIdsStrategies
{
    public class InsertIdStrategyFamilyD : IInsertIdStrategy
    {
        public void InsertIds(List<ResourceAllocationReport> resourceAllocationReports, string outputDirectory,
            string rgb565Folder,
            SystemConfiguration.Rotations rotation, int lastFreeLibId, bool highQuality)
        {
            // Files that cannot be deleted are left in place; the loop carries on with the rest.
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
            // Only quarter turns swap width and height, so only these two mountings need the
            // rotate step.
            var rotationRequired = rotation == SystemConfiguration.Rotations.Clockwise90 ||
                                   rotation == SystemConfiguration.Rotations.Clockwise270;
            foreach (var resourceAllocationReport in resourceAllocationReports)
            {
                var fileName = resourceAllocationReport.FileName;
                var filePath = resourceAllocationReport.FilePath;
                var id = resourceAllocationReport.Id;

                // The id limit applies only to icon and font reports; image reports are processed
                // whatever their id.
                if (resourceAllocationReport is IconResourceAllocationReport ||
                    resourceAllocationReport is FontResourceAllocationReport)
                    if (id > lastFreeLibId)
                    {
                        continue; // Without FlashLib fonts and icons are not used.
                    }

                // Up to 50 attempts per report. After the last failure the report is skipped
                // and the error is logged.
                const int maxTries = 50;
                var tries = 0;

                while (tries < maxTries)
                {
                    try
                    {
                        var imageInfo = resourceAllocationReport as ImageResourceAllocationReport;
                        var destinationFilePath = resourceAllocationReport.GetOutputFilePath(outputDirectory);
                        // Overwrite is allowed, so a retry or an earlier run's file at the same
                        // path does not make the copy fail.
                        File.Copy(filePath,destinationFilePath, true);
                        if (resourceAllocationReport is ImageResourceAllocationReport)
                        {
                            // The copied file is re-saved as a 24-bit bitmap at the report's
                            // resolution; the returned path is where the colorized and rotated
                            // image is written next.
                            var bmpFilePath = FormatChanger.SaveAsBitmap(destinationFilePath, outputDirectory, imageInfo.Resolution.Width,
                                imageInfo.Resolution.Height, PixelFormat.Format24bppRgb);
                            var bmpBitmap = BitmapOverlapper.Colorize(bmpFilePath, imageInfo.ColorizingColor,
                                imageInfo.ColorizingAlpha);
                            if (rotationRequired)
                            {
                                // The picture is turned back by the display's clockwise mounting:
                                // 270 degrees for 90, 90 for 270.
                                bmpBitmap.RotateFlip(rotation == SystemConfiguration.Rotations.Clockwise270
                                    ? RotateFlipType.Rotate90FlipNone
                                    : RotateFlipType.Rotate270FlipNone); //Aqui temos que otar o bitmap
                                bmpBitmap.Save(bmpFilePath); //Como so vamos usar o bitmap depois de ter origem na memoria, escrevemos por cima do output dele.
                                // After a quarter turn an 800 by 480 image is 480 by 800, so
                                // height and width are passed in swapped order.
                                FormatChanger.SaveAsBitmap(bmpFilePath, outputDirectory, imageInfo.Resolution.Height,
                                    imageInfo.Resolution.Width, PixelFormat.Format24bppRgb);
                            }
                            else
                            {
                                bmpBitmap.Save(bmpFilePath);
                                FormatChanger.SaveAsBitmap(bmpFilePath, outputDirectory, imageInfo.Resolution.Width,
                                    imageInfo.Resolution.Height, PixelFormat.Format24bppRgb);
                            }
                            if (destinationFilePath != bmpFilePath) //Pode acontecer ser igual e no caso de duplicar as ids, apagamos o bmp inicial
                                File.Delete(destinationFilePath);
                        }
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Any exception restarts the whole step from the File.Copy, so the next
                        // attempt starts again from the source file.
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
