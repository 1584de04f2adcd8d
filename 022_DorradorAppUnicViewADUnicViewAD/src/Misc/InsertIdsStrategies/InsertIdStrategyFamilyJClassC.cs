/*
 * Prepares resource files for J-family displays of any class other than L, handling all reports in
 * parallel. After the rgb565 folder is emptied, each report's file is copied to the output
 * directory; image reports then go either to a JPEG conversion or, when highQuality is set, to a
 * colorized, possibly rotated bitmap that is also written as RGB565 raw data. Icon and font
 * reports whose id lies past the last library id are skipped. Every report has its own retry loop,
 * so one failing report does not stop the others.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Threading.Tasks;
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.ImageManipulation;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc.InsertIdsStrategies
{
    public class InsertIdStrategyFamilyJClassC : IInsertIdStrategy
    {
        public void InsertIds(List<ResourceAllocationReport> resourceAllocationReports, string outputDirectory,
            string rgb565Folder,
            SystemConfiguration.Rotations rotation, int lastFreeLibId, bool highQuality)
        {
            // Deletion failures are ignored, so a locked file stays and the run goes on.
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
            // Reports run concurrently on the thread pool in no fixed order, so reports sharing an
            // output path can collide; a collision shows up as an exception that uses up a retry.
            // The call returns once every report has finished.
            Parallel.ForEach(resourceAllocationReports, resourceAllocationReport =>
            {
                InsertId(resourceAllocationReport, lastFreeLibId, outputDirectory, rotation, rotationRequired, highQuality);
            });
        }

        /// <summary>
        /// Handles one report: the id check, then up to 50 attempts of copy plus conversion,
        /// stopping at the first success.
        /// </summary>
        private static void InsertId(ResourceAllocationReport resourceAllocationReport, int lastFreeLibId,
            string outputDirectory, SystemConfiguration.Rotations rotation, bool rotationRequired, bool highQuality)
        {
            var fileName = resourceAllocationReport.FileName;
            var filePath = resourceAllocationReport.FilePath;
            var id = resourceAllocationReport.Id;

            // Only icon and font reports are held to the id limit; images pass whatever their id.
            if (resourceAllocationReport is IconResourceAllocationReport ||
                resourceAllocationReport is FontResourceAllocationReport)
                if (id > lastFreeLibId)
                {
                    return; // Without FlashLib fonts and icons are not used.
                }

            // Up to 50 attempts per report. Failures, including a missing native library, only
            // consume retries; the last one is logged.
            const int maxTries = 50;
            var tries = 0;

            // Null for non-image reports, which stop after the copy below.
            var imageInfo = resourceAllocationReport as ImageResourceAllocationReport;
            while (tries < maxTries)
            {
                try
                {
                    var destinationFilePath = resourceAllocationReport.GetOutputFilePath(outputDirectory);
                    // The copy overwrites, so each retry starts again from the source file.
                    File.Copy(filePath,destinationFilePath, true);
                    if (resourceAllocationReport is ImageResourceAllocationReport)
                    {
                        if (!highQuality)
                        {
                            CompileAsJPEG(imageInfo, outputDirectory, rotation);
                        }
                        else
                        {                            
                            CompileAsBMP(imageInfo, outputDirectory, destinationFilePath, rotation, rotationRequired);
                        }
                    }

                    break;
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

        /// <summary>
        /// Turns the copied file into a 24-bit bitmap, colorizes it, rotates it for quarter-turn
        /// mountings and then also saves it as RGB565 raw data in the output directory.
        /// </summary>
        private static void CompileAsBMP(ImageResourceAllocationReport imageInfo, string outputDirectory, string destinationFilePath, SystemConfiguration.Rotations rotation, bool rotationRequired)
        {
            var bmpFilePath = FormatChanger.SaveAsBitmap(destinationFilePath, outputDirectory, imageInfo.Resolution.Width,
            imageInfo.Resolution.Height, PixelFormat.Format24bppRgb);
            var bmpBitmap = BitmapOverlapper.Colorize(bmpFilePath, imageInfo.ColorizingColor, 
                imageInfo.ColorizingAlpha);
            if (rotationRequired)
            {
                // The picture is turned back by the display's clockwise mounting: 270 degrees for
                // 90, 90 for 270.
                bmpBitmap.RotateFlip(rotation == SystemConfiguration.Rotations.Clockwise270 ? RotateFlipType.Rotate90FlipNone : RotateFlipType.Rotate270FlipNone); //Aqui temos que otar o bitmap
                bmpBitmap.Save(bmpFilePath); //Como so vamos usar o bitmap depois de ter origem na memoria, escrevemos por cima do output dele.
                // A quarter turn swaps the sides, so an 800 by 480 image is saved as 480 by 800 by
                // passing height before width.
                FormatChanger.SaveAsBitmap(bmpFilePath, outputDirectory, imageInfo.Resolution.Height,
                    imageInfo.Resolution.Width, PixelFormat.Format24bppRgb);
            }
            else
            {
                bmpBitmap.Save(bmpFilePath);
                FormatChanger.SaveAsBitmap(bmpFilePath, outputDirectory, imageInfo.Resolution.Width,
                    imageInfo.Resolution.Height, PixelFormat.Format24bppRgb);
            }
            // Runs after the final bitmap is saved, so the raw data is taken from the colorized
            // and rotated image.
            FormatChanger.SaveAsRgb565Raw(bmpFilePath, outputDirectory, null);
            if (destinationFilePath != bmpFilePath) //Pode acontecer ser igual e no caso de duplicar as ids, apagamos o bmp inicial
                File.Delete(destinationFilePath);
        }

        /// <summary>
        /// Non-image reports are copied under a base name; image reports are converted to JPEG by
        /// FormatChanger.ConvertToJpg with the report's id, resolution and an angle derived from
        /// the rotation.
        /// </summary>
        private static void CompileAsJPEG(ResourceAllocationReport resourceAllocationReport, string outputDirectory, SystemConfiguration.Rotations rotation)
        {
            var filePath = resourceAllocationReport.FilePath;
            var imageInfo = resourceAllocationReport as ImageResourceAllocationReport;

            if (imageInfo == null)
            {
                var destinationFilePath = resourceAllocationReport.GetOutputFilePath(outputDirectory);
                var extension = Path.GetExtension(destinationFilePath);
                //split to deal with multiple icons with same "base" name
                var fileNameWithoutSize = Path.GetFileName(destinationFilePath).Split('_')[0];
                // For example, a path ending in arrows_32x32.ico becomes arrows.ico in the output
                // directory, and a name without an underscore keeps its name; reports sharing the
                // part before the first underscore write the same file, and the last copy to
                // finish is kept.
                destinationFilePath = Path.ChangeExtension(Path.Combine(outputDirectory, fileNameWithoutSize), extension);
                File.Copy(filePath,destinationFilePath, true);
            }
            else
            {
                var width = imageInfo.Resolution.Width;
                var height = imageInfo.Resolution.Height;
                // A rotation whose integer value is 0 gives -1; any other value n gives n times
                // 90, so 1 gives 90.
                var angle = rotation.ToInt32() == 0 ? -1 : rotation.ToInt32() * 90;

                FormatChanger.ConvertToJpg(filePath, (int)imageInfo.Id, outputDirectory, width, height, angle, true);
            }
        }
    }
}
