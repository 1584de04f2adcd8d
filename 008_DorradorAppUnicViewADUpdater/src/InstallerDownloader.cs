/*
 * Fetches an update archive into a download folder and unpacks it for installation.
 * DownloadInstaller builds the target path from the address, asks before downloading again when
 * that file already exists, stages the download through FileDownloader's temporary folder, and
 * then removes that folder. ExtractInstaller opens the result as a RAR archive and writes every
 * entry under a subfolder of the download folder.
 */
using System.IO;
using System.Linq;
using System.Windows;
using SharpCompress.Archives;
using SharpCompress.Archives.Rar;
using SharpCompress.Common;

namespace Dorrador.App.UnicView.AD.Updater
{
    public class InstallerDownloader
    {
        public string DownloadFolder { get; set; }
        public string InstallerAddress { get; set; }

        /// <summary>
        /// Returns the full path of the archive: the existing file if the user declines to download
        /// again, the new file after a successful download, or null if FileDownloader returned
        /// nothing.
        /// </summary>
        public string DownloadInstaller()
        {
            var tempfolderDirectoryInfo = FileDownloader.GetTemporaryDirectory();
            // This uses the same name rule as FileDownloader, so the existence check and the
            // downloaded file point to the same path.
            var downloadedFileName = InstallerAddress.Split('/').Last().Replace("%20", " ");
            var downloadedFilePath = Path.Combine(DownloadFolder, downloadedFileName);

            var result = MessageBoxResult.Yes;

            if (File.Exists(downloadedFilePath))
            {
                result = MessageBox.Show(
                    "The update package already exists. Do you want to download it again anyway?",
                    "Question",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question
                );
            }

            if (result == MessageBoxResult.Yes)
            {
                var path = FileDownloader.DownloadFileBlocking(InstallerAddress, DownloadFolder, tempfolderDirectoryInfo);
                string filePath = null;

                if (string.IsNullOrWhiteSpace(path))
                {
                    filePath = null;
                }
                else
                {
                    // FileDownloader returns only the file name, so it is joined back onto
                    // DownloadFolder to give a full path.
                    filePath = Path.Combine(DownloadFolder, path);
                }

                FileDownloader.DiposeTemporaryDirectory(tempfolderDirectoryInfo);
                return filePath;
            }

            return downloadedFilePath;
        }

        /// <summary>
        /// Extracts the downloaded archive into a folder named after it in the download folder and
        /// returns that folder's name.
        /// </summary>
        public static string ExtractInstaller(string downloadedFileName, string downloadFolder)
        {
            // If the archive has no entries, the loop never runs and "Extracted" is returned even
            // though no folder was created.
            var extractedFolderName = "Extracted";

            using (var fileStream = File.Open(downloadedFileName, FileMode.Open))
            {
                var reader = RarArchive.Open(fileStream);

                foreach (var entry in reader.Entries)
                {
                    var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(downloadedFileName);
                    // For example, ".../Pkg 2.rar" gives "Pkg 2". "Extracted" is used only when
                    // the name without extension is blank.
                    extractedFolderName = string.IsNullOrWhiteSpace(fileNameWithoutExtension)
                        ? extractedFolderName
                        : fileNameWithoutExtension;

                    Directory.CreateDirectory(Path.Combine(downloadFolder, extractedFolderName));
                    // ExtractFullPath keeps the archive's internal subfolders, and Overwrite
                    // replaces files left by an earlier extraction.
                    entry.WriteToDirectory(
                        Path.Combine(downloadFolder, extractedFolderName),
                        new ExtractionOptions
                        {
                            ExtractFullPath = true,
                            Overwrite = true
                        }
                    );
                }
            }

            return extractedFolderName;
        }

        /// <summary>
        /// Unlike FileDownloader's staging folder, this folder is never deleted here; MainWindow
        /// uses it as the download and extraction folder.
        /// </summary>
        public static DirectoryInfo GetTemporaryDirectory()
        {
            return Directory.CreateDirectory(
                Path.Combine(Path.GetTempPath(), "UnicView AD Updater Temporary Files")
            );
        }
    }
}
