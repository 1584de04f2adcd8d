using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;

namespace Dorrador.App.UnicView.AD.UnicViewAD.InternetUpdates
{
    /// <summary>
    /// Downloads each file into a temporary folder first, then copies it to the destination only if
    /// it is not empty, so a zero-byte response never overwrites a good copy.
    /// </summary>
    public static class FileDownloader
    {
        /// <summary>
        /// Returns a string containing the file name of the file being downloaded if the file is downloaded successfully, else returns null.
        /// </summary>
        /// <param name="url"/>
        /// <param name="destinationFolder"/>
        /// <param name="tempFolderDirectoryInfo"/>
        /// <returns></returns>
        public static string DownloadFileBlocking(string url, string destinationFolder, DirectoryInfo tempFolderDirectoryInfo)
        {
            // A null or empty address, for example one not found in the resources index, counts as
            // a failed download.
            if (string.IsNullOrEmpty(url)) { return null; }

            WebClient client = new WebClient();
            client.Headers.Add("User-Agent", "UnicView");
            ServicePointManager.Expect100Continue = true;
            // These are process-wide settings, so they also affect every other request the
            // application makes afterwards.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            string[] urlArray = url.Split('/');
            // The file name is the last URL segment with only "%20" decoded. A URL ending in "/"
            // gives an empty name.
            string fileName = urlArray.Last().Replace("%20", " ");

            try
            {
                // create the destination directory if it doesn't exist
                if (Directory.Exists(destinationFolder) == false) { Directory.CreateDirectory(destinationFolder); }

                // create the destination path by appending the file name to the destination folder
                string destinationPath = Path.Combine(destinationFolder, fileName);
                string destinationFilePathTemporary = Path.Combine(tempFolderDirectoryInfo.FullName, fileName);

                // Both targets must stay inside their folders, so a crafted segment such as "..\x"
                // cannot write elsewhere.
                if (!IsPathInsideFolder(destinationPath, destinationFolder) || !IsPathInsideFolder(destinationFilePathTemporary, tempFolderDirectoryInfo.FullName))
                {
                    Logger.WriteToDebugLogFile("File name outside destination folder: " + fileName, false);
                    return null;
                }

                // create an instance of AsyncDownloadTokenInfo to store info on our current download
                AsyncDownloadTokenInfo asyncDownloadToken = new AsyncDownloadTokenInfo();
                asyncDownloadToken.DestinationFilePath = destinationPath; // the file path of the file to be stored
                asyncDownloadToken.TemporaryDestinationFilePath = destinationFilePathTemporary;

                client.DownloadFile(new Uri(url), destinationFilePathTemporary);

                FileStream fileStream = File.OpenRead(asyncDownloadToken.TemporaryDestinationFilePath);
                long fileSize = fileStream.Length;
                fileStream.Close();
                // An empty download leaves the existing destination file untouched. The method
                // still returns the file name, so callers see success.
                if (fileSize != 0)
                {
                    File.Copy(destinationFilePathTemporary, destinationPath, true);
                }
            }
            catch (WebException x)
            {
                Logger.WriteToDebugLogFile(x.Message, false);
                Console.WriteLine(x);
                return null;
            }
            catch (IOException x)
            {
                Logger.WriteToDebugLogFile(x.Message, false);
                Console.WriteLine(x);
                // IOException is rethrown, unlike the other errors, so callers can report files
                // that are locked or open.
                throw;
            }
            catch (Exception x)
            {
                Logger.WriteToDebugLogFile(x.Message, false);
                Console.WriteLine(x);
                return null;
            }

            return fileName;
        }

        /// <summary>
        /// Returns a string containing the file name of the file being downloaded if the file is downloaded successfully, else returns null.
        /// </summary>
        /// <param name="url"/>
        /// <param name="destinationFolder"/>
        /// <param name="tempFolderDirectoryInfo"/>
        /// <returns></returns>
        public static string DownloadFileNonBlocking(string url, string destinationFolder, DirectoryInfo tempFolderDirectoryInfo)
        {
            WebClient client = new WebClient();
            client.Headers.Add("User-Agent", "UnicView");
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            string[] urlArray = url.Split('/');
            string fileName = urlArray.Last().Replace("%20", " ");

            try
            {
                // create the destination directory if it doesn't exist
                if (Directory.Exists(destinationFolder) == false) { Directory.CreateDirectory(destinationFolder); }

                // tell client which method to use when the download is completed
                client.DownloadFileCompleted += DownloaderOnDownloadFileCompleted;
                bool downloadFailed = false;
                bool downloadCompleted = false;
                client.DownloadFileCompleted += (sender, e) =>
                {
                    downloadFailed = e.Error != null || e.Cancelled;
                    Volatile.Write(ref downloadCompleted, true);
                };

                // create the destination path by appending the file name to the destination folder
                string destinationPath = Path.Combine(destinationFolder, fileName);
                string destinationFilePathTemporary = Path.Combine(tempFolderDirectoryInfo.FullName, fileName);

                if (!IsPathInsideFolder(destinationPath, destinationFolder) || !IsPathInsideFolder(destinationFilePathTemporary, tempFolderDirectoryInfo.FullName))
                {
                    return null;
                }

                // create an instance of AsyncDownloadTokenInfo to store info on our current download
                AsyncDownloadTokenInfo asyncDownloadToken = new AsyncDownloadTokenInfo();
                asyncDownloadToken.DestinationFilePath = destinationPath; // the file path of the file to be stored
                asyncDownloadToken.TemporaryDestinationFilePath = destinationFilePathTemporary;

                // Without a synchronization context the completion runs on the thread pool, so the
                // wait below cannot hold it back on a UI thread.
                var previousContext = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(null);
                try
                {
                    client.DownloadFileAsync(
                        new Uri(url), // URI of the file to download
                        destinationFilePathTemporary, // temporary full path and name of the file
                        asyncDownloadToken // an instance of AsyncDownloadTokenInfo
                    );
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(previousContext);
                }

                // block program from carrying on while there are HTTP requests being made
                do
                {
                } while (client.IsBusy || !Volatile.Read(ref downloadCompleted));

                if (downloadFailed) { return null; }
            }
            catch (Exception)
            {
                // Any failure, including one in the completed handler, only yields null here.
                // Nothing is logged.
                return null;
            }

            return fileName;
        }

        private static bool IsPathInsideFolder(string path, string folder)
        {
            string folderFullPath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(folderFullPath, StringComparison.OrdinalIgnoreCase);
        }

        public static DirectoryInfo GetTemporaryDirectory()
        {
            // A fixed folder name is used, so every call shares the same directory and disposing
            // it removes files from concurrent downloads.
            string tempFolderFullPath = Path.Combine(Path.GetTempPath(), "UnicView AD Download Temporary Files");

            return Directory.CreateDirectory(tempFolderFullPath);
        }

        public static void DiposeTemporaryDirectory(DirectoryInfo temporaryDirectoryInfo)
        {
            try
            {
                // Failures are ignored, so a locked temporary file never stops an update.
                Directory.Delete(temporaryDirectoryInfo.FullName, true);
            }
            catch (Exception)
            {
                // directory could not be deleted
            }
        }

        /// <summary>
        /// Runs on completion of DownloadFileAsync. The user state must be the
        /// AsyncDownloadTokenInfo passed in there.
        /// </summary>
        private static void DownloaderOnDownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs asyncCompletedEventArgs)
        {
            if (asyncCompletedEventArgs.Error != null)
            {
                Console.WriteLine("### DOWNLOAD ERROR!");
                return;
            }

            // get the data out of the UserState object in the AsyncCompletedEventArgs object
            AsyncDownloadTokenInfo asyncDownloadToken = asyncCompletedEventArgs.UserState as AsyncDownloadTokenInfo;

            string receivedFileFullTemporaryPath = asyncDownloadToken.TemporaryDestinationFilePath;
            string receivedFileFullDestinationPath = asyncDownloadToken.DestinationFilePath;

            FileStream fileStream = File.OpenRead(asyncDownloadToken.TemporaryDestinationFilePath);
            long fileSize = fileStream.Length;
            fileStream.Close();
            if (fileSize != 0)
            {
                File.Copy(receivedFileFullTemporaryPath, receivedFileFullDestinationPath, true);
            }
        }
    }
}
