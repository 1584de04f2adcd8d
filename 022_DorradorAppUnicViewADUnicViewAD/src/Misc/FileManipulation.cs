/*
 * Static file helpers that split a file into fixed-size numbered chunks in a shared temp folder,
 * read a file's length, copy directory trees recursively with name-based skip lists, and copy
 * single files or batches into a folder. The single-file copies show the source name through
 * WaitCircularForm.SetStatus and turn any exception into a false result. CopyFiles calls the first
 * CopyFile overload for each path and combines their results, and GetTempDirectory creates a fresh
 * randomly named folder under the system temp path.
 */
using Dorrador.Lib.Forms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;


namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc
{
    public static class FileManipulation
    {
        /// <summary>
        /// Reads the source sequentially and writes each chunk of up to chunkSize bytes to its own
        /// file, so a 600 KB file with a 256 KB chunkSize gives chunks of 256, 256 and 88 KB named
        /// name_0.ext, name_1.ext and name_2.ext. An empty file produces no chunks and an empty
        /// list.
        /// </summary>
        public static List<SplitFileReport> SplitFile(string sourceFilePath, int chunkSize)
        {
            List<SplitFileReport> splitFileReport = new List<SplitFileReport>();
              
            byte[] buffer = new byte[1024 * 256];//256KB

            string bareFileName = Path.GetFileNameWithoutExtension(sourceFilePath);
            string extension = Path.GetExtension(sourceFilePath);
            // The same folder is reused on every call, and File.Create overwrites any chunk left
            // there with the same name.
            DirectoryInfo tempDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "UnicView AD Library Splitting Temporary Files"));
            using (Stream input = File.OpenRead(sourceFilePath))
            {
                int index = 0;
                while (input.Position < input.Length)
                {
                    string fileName = Path.Combine(tempDir.FullName, bareFileName + "_" + index.ToString() + extension);
                    using (Stream output = File.Create(fileName))
                    {
                        int remaining = chunkSize, bytesRead;
                        // Math.Min caps each read so a chunk never passes chunkSize even though
                        // the buffer may be larger. Read can return fewer bytes than asked, so the
                        // loop runs until the chunk is full or the stream ends.
                        while (remaining > 0 && (bytesRead = input.Read(buffer, 0,
                                Math.Min(remaining, buffer.Length))) > 0)
                        {
                            output.Write(buffer, 0, bytesRead);
                            remaining -= bytesRead;
                        }
                    }
                    // The index records each chunk's position so the pieces can be put back in
                    // order.
                    splitFileReport.Add(new SplitFileReport(fileName, index));
                    index++;
                }
            }
            return splitFileReport;
        }
        /// <summary>
        /// Opens the file only to read its length, so a missing or locked file throws.
        /// </summary>
        public static long GetFileLength(string filePath)
        {
            long fileLength;
            using (Stream input = File.OpenRead(filePath))
            {
                fileLength = input.Length;
            };
            return fileLength;
        }
        public static void CopyDirectory(string sourceDirectoryName, string destDirectoryName, bool copySubDirectories, bool overwriteFiles = false, string[] directoryNamesToIgnore = null, string[] fileNamesToIgnore = null)
        {
            if (directoryNamesToIgnore == null)
            {
                directoryNamesToIgnore = new string[] { "" };
            }
            if (fileNamesToIgnore == null)
            {
                fileNamesToIgnore = new string[] { "" };
            }
            DirectoryInfo dir = new DirectoryInfo(sourceDirectoryName);

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirectoryName);
            }
            // This check also applies to the top-level source, so if its name is ignored nothing
            // is copied and the destination is not created.
            if (directoryNamesToIgnore.Contains(dir.Name))
            {
                return;
            }
            // Subdirectories are listed before the destination is created, so a destination nested
            // directly inside the source is not in this list.
            DirectoryInfo[] dirs = dir.GetDirectories();
            // If the destination directory doesn't exist, create it.       
            if (!Directory.Exists(destDirectoryName))
            {
                Directory.CreateDirectory(destDirectoryName);
            }
            

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                if (fileNamesToIgnore.Contains(file.Name))
                {
                    continue;
                }
                string temppath = Path.Combine(destDirectoryName, file.Name);
                // With overwriteFiles false, an existing target makes CopyTo throw, which stops
                // the rest of the copy.
                file.CopyTo(temppath, overwriteFiles);
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirectories)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirectoryName, subdir.Name);
                    // Passing true and the same ignore lists makes every nested level copy fully
                    // and skip the same names.
                    CopyDirectory(subdir.FullName, temppath, true, overwriteFiles, directoryNamesToIgnore, fileNamesToIgnore);
                }
            }
        }
        /// <summary>
        /// Overwrites any existing file of the same name. A null source still creates the folder
        /// and returns true, and any exception returns false.
        /// </summary>
        public static bool CopyFile(string sourceFilePath, string destinationFolderPath)
        {
            try
            {
                // if the destination does not exist, create it.
                if (!Directory.Exists(destinationFolderPath))
                {
                    Directory.CreateDirectory(destinationFolderPath);
                }
                if (sourceFilePath != null)
                {
                    WaitCircularForm.SetStatus(Path.GetFileName(sourceFilePath));
                    File.Copy(sourceFilePath, Path.Combine(destinationFolderPath, Path.GetFileName(sourceFilePath)), true);
                }
            } catch
            {
                return false;
            }
            // if everything gets copied, return true.
            return true;
        }
        /// <summary>
        /// Same as the overload above, but the copy is named newFileName while the status still
        /// shows the source file's name.
        /// </summary>
        public static bool CopyFile(string sourceFilePath, string destinationFolderPath, string newFileName)
        {
            try
            {
                // if the destination does not exist, create it.
                if (!Directory.Exists(destinationFolderPath))
                {
                    Directory.CreateDirectory(destinationFolderPath);
                }
                if (sourceFilePath != null)
                {
                    WaitCircularForm.SetStatus(Path.GetFileName(sourceFilePath));
                    File.Copy(sourceFilePath, Path.Combine(destinationFolderPath, newFileName), true);
                }
            }
            catch
            {
                return false;
            }
            // if everything gets copied, return true.
            return true;
        }
        /// <summary>
        /// Clearing deletes files only, not subfolders. Errors while creating or clearing the
        /// folder are only traced, and copying goes ahead.
        /// </summary>
        public static bool CopyFiles(string[] sourceFilePaths, string destinationFolderPath, bool clearFolder)
        {
            // if the destination folder exists and clearFolder is set, delete all files in it.
            try
            {
                if (!Directory.Exists(destinationFolderPath))
                {
                    Directory.CreateDirectory(destinationFolderPath);
                }
                else if (clearFolder)
                {
                    foreach (string deleteFilePaths in Directory.GetFiles(destinationFolderPath))
                    {
                        File.Delete(deleteFilePaths);
                    }
                }
            } catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
            

            // By default, return a true.
            bool returnGood = true;

            // Every path is attempted even after a failure, so the result is false if any copy
            // failed and true for an empty array.
            foreach (string iSourceFilePath in sourceFilePaths)
            {
                if (!CopyFile(iSourceFilePath, destinationFolderPath))
                {
                    // A source file copy FAILED.
                    returnGood = false;
                }
            }
            return returnGood;
        }
        public static string GetTempDirectory()
        {
            // The folder is created before its path is returned, so callers get a directory that
            // already exists.
            string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(tempDirectory);
            return tempDirectory;
        }
    }
}
