/*
 * Reads and writes backup archives as zip files. Writing serializes the descriptor to JSON in a
 * fresh temporary folder and forces the .uvadprj extension on the destination. It then zips the
 * given files and directories plus descriptor.json at the archive root, and deletes the temporary
 * folder. Reading extracts that root descriptor.json into a temporary directory and deserializes
 * it. It returns null when the archive cannot be opened or has no such entry. Both directions use
 * UTF-8 for entry names, so names written by one are found by the other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zip;
using Newtonsoft.Json;
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{
    public class BackupspaceHelper
    {
        /// <summary>
        /// Entry name of the descriptor at the archive root; ArchiveProjectFile puts it there and
        /// ReadDescriptor looks for exactly this name.
        /// </summary>
        private const string BackupspaceDescriptorFilenameWithExtension = "descriptor.json";

        private readonly string _backupspaceFilepath;
        public static string FileExtension { get; } = ".uvadprj";
        /// <summary>
        /// Each write works in its own GUID-named subfolder under this folder, so two writes never
        /// share a descriptor file.
        /// </summary>
        public string BackupspaceTempFolder { get; private set; } = GlobalApplicationVariables.StoragespaceTempFolder;

        public BackupspaceHelper(string filepath)
        {
            _backupspaceFilepath = filepath;
        }

        public IBackupspaceDescriptor ReadDescriptor()
        {
            // Extraction target for the descriptor; it is removed recursively once the JSON has
            // been read.
            string tempDirectory = FileManipulation.GetTempDirectory();
            string tempFilepath = Path.Combine(tempDirectory, BackupspaceDescriptorFilenameWithExtension);

            try
            {
                using (ZipFile zip = ZipFile.Read(_backupspaceFilepath))
                {
                    zip.AlternateEncoding = System.Text.Encoding.UTF8;
                    zip.AlternateEncodingUsage = ZipOption.Always;

                    // ZipEntry.FileName includes the entry's folder path and Equals is
                    // case-sensitive, so only a root-level entry named exactly descriptor.json
                    // matches.
                    ZipEntry descriptor = zip.Entries.FirstOrDefault(x => x.FileName.Equals(BackupspaceDescriptorFilenameWithExtension));

                    // Returning inside the using block still disposes the archive.
                    if (descriptor == null) return null;

                    descriptor.Extract(tempDirectory, ExtractExistingFileAction.OverwriteSilently);
                }
            }
            catch (Exception)
            {
                // Any failure while opening or extracting, such as a missing file or a non-zip
                // file, gives the same null result as a missing descriptor.
                return null;
            }

            // Reading and deserializing happen outside the try block, so an exception here reaches
            // the caller instead of becoming null.
            BackupspaceDescriptor backupspaceDescriptor = JsonConvert.DeserializeObject<BackupspaceDescriptor>(File.ReadAllText(tempFilepath));
            Directory.Delete(tempDirectory, true);

            return backupspaceDescriptor;
        }

        public void WriteBackupspaceFileToDisk(IBackupspaceDescriptor backupspaceDescriptor, string destinationFilepath, IEnumerable<ZippableEntry> externalEntriesToInclude, string comments = "")
        {
            // A new GUID per call keeps concurrent or repeated writes from overwriting each
            // other's descriptor file.
            string tempStorageDirectory = Path.Combine(BackupspaceTempFolder, Guid.NewGuid().ToString());
            Directory.CreateDirectory(tempStorageDirectory);

            string tempDescriptorFilepath = Path.Combine(tempStorageDirectory, BackupspaceDescriptorFilenameWithExtension);

            string backupspaceDescriptorJson = JsonConvert.SerializeObject(backupspaceDescriptor);
            File.WriteAllText(tempDescriptorFilepath, backupspaceDescriptorJson);

            // ChangeExtension replaces the last extension or appends one, e.g. "backups\a_b.zip"
            // becomes "backups\a_b.uvadprj", whatever extension the caller passed.
            destinationFilepath = Path.ChangeExtension(destinationFilepath, FileExtension);
            ArchiveProjectFile(destinationFilepath, externalEntriesToInclude, tempDescriptorFilepath, comments);

            // The temporary folder is deleted only after ArchiveProjectFile returns, because the
            // archive reads the descriptor file when it is saved.
            Directory.Delete(tempStorageDirectory, true);
        }

        /// <summary>
        /// Each entry is added as a directory or a file. A failure on one entry is logged and
        /// skipped, so a missing folder does not stop the archive from being written. The
        /// descriptor is added last, then the archive is saved.
        /// </summary>
        private void ArchiveProjectFile(string destinationFilepath, IEnumerable<ZippableEntry> externalEntriesToInclude, string tempDescriptorFilepath, string comments = "")
        {
            using (ZipFile storagespace = new ZipFile())
            {
                storagespace.AlternateEncoding = System.Text.Encoding.UTF8;
                storagespace.AlternateEncodingUsage = ZipOption.Always;
                // Stored as the zip archive's own comment, e.g. the backup text with the origin
                // project path.
                storagespace.Comment = comments;

                foreach (ZippableEntry entry in externalEntriesToInclude)
                {
                    try
                    {
                        if (entry.IsDirectory)
                        {
                            try
                            {
                                // Adds the directory's contents under the folder named by ZipPath
                                // inside the archive.
                                storagespace.AddDirectory(entry.SourcePath, entry.ZipPath);
                            }
                            catch (Exception ex)
                            {
                                Logger.WriteToLogFile(ex, false);
                            }
                        }

                        if (!entry.IsDirectory)
                        {
                            try
                            {
                                storagespace.AddFile(entry.SourcePath, entry.ZipPath);
                            }
                            catch (Exception ex)
                            {
                                Logger.WriteToLogFile(ex, false);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches anything thrown outside the two add calls, such as reading
                        // properties of a null entry.
                        Logger.WriteToLogFile(ex, false);
                    }
                }

                // An empty archive folder path places the file at the root as descriptor.json,
                // where ReadDescriptor expects it.
                storagespace.AddFile(tempDescriptorFilepath, "");
                storagespace.Save(destinationFilepath);
            }
        }
    }
}
