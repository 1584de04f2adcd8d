using System;
using System.IO;
using System.Diagnostics;
using Ionic.Zip;
using Ionic.Zlib;
using System.Text;
using System.Linq;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Compression
{
    /// <summary>
    /// Zips a directory with DotNetZip, optionally skipping named subdirectories.
    /// </summary>
    public static class CompressionTools
    {
        // Use DotNetZip library for compression
        // https://dotnetzip.codeplex.com/
        // Adapted from https://stackoverflow.com/a/19929025
        public static bool CompressDirectory(
            string directoryToCompress,
            string destinationFolder = "", string destinationFilePath = "", string textToAppend = "",
            string[] directoryNamesToIgnore = null,
            CompressionLevel compressionLevel = CompressionLevel.BestCompression)
        {
            // Init return value
            var returnValue = false;

            // If directory to compress is empty
            if (String.IsNullOrWhiteSpace(directoryToCompress)) return returnValue;

            // Get name of directory to compress (without path)
            var directoryToCompressName = new DirectoryInfo(directoryToCompress).Name;

            // An explicit destination path wins; otherwise the zip sits beside the source, e.g.
            // "C:\p\Proj" with "_bak" gives "C:\p\Proj_bak.zip".
            if (String.IsNullOrWhiteSpace(destinationFilePath))
            {
                // If destination folder is empty
                if (String.IsNullOrWhiteSpace(destinationFolder))
                    destinationFilePath = directoryToCompress + textToAppend + ".zip";
                // If destination folder is provided
                else
                    destinationFilePath = Path.Combine(destinationFolder, directoryToCompressName + textToAppend) + ".zip";
            }

            // If list of directories to ignore is empty
            if (directoryNamesToIgnore == null) directoryNamesToIgnore = new string[] { "" };

            // If file already exist, then delete it to prevent error
            if (File.Exists(destinationFilePath))
            {
                // A failed delete is only traced; the following Save then overwrites or fails and
                // returns false.
                try
                {
                    File.Delete(destinationFilePath);
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.Message);
                }
            }

            // Create instance of ZipFile class
            using (ZipFile zipFile = new ZipFile())
            {
                // Forces UTF-8 entry names so non-ASCII file names survive the archive.
                zipFile.AlternateEncoding = Encoding.UTF8;
                zipFile.AlternateEncodingUsage = ZipOption.Always;
                // Maps the local enum: BestCompression is 0 and keeps best compression, any other
                // value selects BestSpeed.
                zipFile.CompressionLevel = compressionLevel == 0 ? Ionic.Zlib.CompressionLevel.BestCompression : Ionic.Zlib.CompressionLevel.BestSpeed;

                // Files are gathered before Save; an unreadable source directory throws out of
                // this method instead of returning false.
                CompressionSubRoutine(zipFile, directoryToCompress, directoryNamesToIgnore);

                try
                {
                    // Add directory to compress to archive
                    zipFile.Save(destinationFilePath);
                    // True only when Save completes.
                    returnValue = true;
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.Message);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Top-level files go to the archive root; each subdirectory is added whole under its own
        /// name, so ignore names match only first-level folders.
        /// </summary>
        private static void CompressionSubRoutine(ZipFile zipFile, string directoryToCompress, string[] directoryNamesToIgnore)
        {
            // Process the list of files found in the directory.
            foreach (var fileName in Directory.GetFiles(directoryToCompress))
                zipFile.AddFile(fileName, "");

            // Recurse into subdirectories of this directory.
            foreach (var subDirectory in Directory.GetDirectories(directoryToCompress))
            {
                // Get name of directory to compress (without path)
                var subDirectoryName = new DirectoryInfo(subDirectory).Name;

                // If we can't already find an element in the collection (.Enumerable.Contains), then add the directory
                if (!directoryNamesToIgnore.Contains(subDirectoryName))
                    zipFile.AddDirectory(subDirectory, subDirectoryName);
            }
        }

        // Override because [Enum CompressionLevel] is ineherited in class [CompressionTools] above
        public enum CompressionLevel
        {
            /// <summary>
            /// Order matters: the value 0 is tested directly when mapping to the zlib level.
            /// </summary>
            BestCompression,
            BestSpeed
        }
    }
}
