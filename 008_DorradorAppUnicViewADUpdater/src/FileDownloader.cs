/*
 * Downloads a file over HTTP into a staging folder and copies it to a destination folder only when
 * the staged file is not empty. The file name is the URL's last path segment, so the staged and
 * final copies share one name. The blocking path copies after WebClient.DownloadFile returns. The
 * non-blocking path starts DownloadFileAsync, passes the two paths as an AsyncDownloadTokenInfo
 * user state, and waits on an event that the completion handler sets after the copy. Both paths
 * set ServicePointManager statics, which apply process-wide to later requests. Callers create the
 * staging folder with GetTemporaryDirectory and remove it with DiposeTemporaryDirectory.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

namespace Dorrador.App.UnicView.AD.Updater
{
    public static class FileDownloader
    {
        /// <summary>
        /// Returns the bare file name on success, or null for an empty URL, a WebException or any
        /// other non-IO exception; IOException is rethrown to the caller.
        /// </summary>
        public static string DownloadFileBlocking(string url, string destinationFolder, DirectoryInfo tempFolderDirectoryInfo)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            var downloader = new WebClient();
            downloader.Headers.Add("User-Agent", "UnicView");
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // For example, ".../files/My%20Setup.rar" gives "My Setup.rar"; only "%20" is decoded.
            var fileName = url.Split('/').Last().Replace("%20", " ");

            try
            {
                if (!Directory.Exists(destinationFolder))
                {
                    Directory.CreateDirectory(destinationFolder);
                }

                var destinationFilePath = Path.Combine(destinationFolder, fileName);
                var temporaryDestinationFilePath = Path.Combine(tempFolderDirectoryInfo.FullName, fileName);

                var tokenInfo =
                    new AsyncDownloadTokenInfo
                    {
                        DestinationFilePath = destinationFilePath,
                        TemporaryDestinationFilePath = temporaryDestinationFilePath,
                    };

                // The download goes to the staging path first, so the destination file is replaced
                // only when the code reaches the copy below.
                downloader.DownloadFile(new Uri(url), temporaryDestinationFilePath);

                var fileStream = File.OpenRead(tokenInfo.TemporaryDestinationFilePath);
                var length = fileStream.Length;
                fileStream.Close();

                // A zero-length download leaves any existing destination file untouched, but the
                // method still returns the file name.
                if (length != 0)
                {
                    File.Copy(temporaryDestinationFilePath, destinationFilePath, true);
                }
            }
            catch (WebException webException)
            {
                // The WebException catch comes before the general catch, so network failures
                // return null, while IOException falls to its own handler and is rethrown.
                Console.WriteLine(webException);
                return null;
            }
            catch (IOException ioException)
            {
                Console.WriteLine(ioException);
                throw;
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
                return null;
            }

            return fileName;
        }

        /// <summary>
        /// Same result contract as the blocking version, but every exception, including IO errors,
        /// returns null, and the copy happens inside the completion handler.
        /// </summary>
        public static string DownloadFileNonBlocking(string url, string destinationFolder, DirectoryInfo tempFolderDirectoryInfo)
        {
            var downloader = new WebClient();
            downloader.Headers.Add("User-Agent", "UnicView");
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            var fileName = url.Split('/').Last().Replace("%20", " ");

            try
            {
                if (!Directory.Exists(destinationFolder))
                {
                    Directory.CreateDirectory(destinationFolder);
                }

                Exception downloadError = null;
                // The event lets this method wait until the completion handler has finished its
                // copy; the finally block in the handler sets it even when the copy throws.
                var completed = new ManualResetEvent(false);
                downloader.DownloadFileCompleted += (sender, args) =>
                {
                    try
                    {
                        // Set before the copy so that a download error is recorded, and replaced
                        // by the handler's own exception if the copy throws.
                        downloadError = args.Error;
                        DownloaderOnDownloadFileCompleted(sender, args);
                    }
                    catch (Exception handlerException)
                    {
                        downloadError = handlerException;
                    }
                    finally
                    {
                        completed.Set();
                    }
                };

                var destinationFilePath = Path.Combine(destinationFolder, fileName);
                var temporaryDestinationFilePath = Path.Combine(tempFolderDirectoryInfo.FullName, fileName);

                var tokenInfo =
                    new AsyncDownloadTokenInfo
                    {
                        DestinationFilePath = destinationFilePath,
                        TemporaryDestinationFilePath = temporaryDestinationFilePath,
                    };

                // With no SynchronizationContext, WebClient raises DownloadFileCompleted on a pool
                // thread instead of posting it back to the calling thread. If it were posted back
                // while that thread is blocked in WaitOne below, the handler would never run. The
                // previous context is restored right after the call starts.
                var previousContext = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(null);
                try
                {
                    downloader.DownloadFileAsync(new Uri(url), temporaryDestinationFilePath, tokenInfo);
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(previousContext);
                }

                // Blocks until the completion handler has finished, so downloadError is final when
                // it is read next.
                completed.WaitOne();

                if (downloadError != null)
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                return null;
            }

            return fileName;
        }

        /// <summary>
        /// CreateDirectory returns the existing folder if it is already there, so repeated calls
        /// share one staging folder.
        /// </summary>
        public static DirectoryInfo GetTemporaryDirectory()
        {
            return Directory.CreateDirectory(
                Path.Combine(Path.GetTempPath(), "UnicView AD Download Temporary Files")
            );
        }

        /// <summary>
        /// Deletes the folder recursively and swallows any failure, for example files still locked.
        /// </summary>
        public static void DiposeTemporaryDirectory(DirectoryInfo temporaryDirectoryInfo)
        {
            try
            {
                Directory.Delete(temporaryDirectoryInfo.FullName, true);
            }
            catch (Exception exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Runs on the completion thread and reads both paths from the user state passed to
        /// DownloadFileAsync. An empty staged file is not copied.
        /// </summary>
        private static void DownloaderOnDownloadFileCompleted(object sender, AsyncCompletedEventArgs asyncCompletedEventArgs)
        {
            if (asyncCompletedEventArgs.Error != null)
            {
                Console.WriteLine("### DOWNLOAD ERROR!");
                return;
            }

            var userStatus = asyncCompletedEventArgs.UserState as AsyncDownloadTokenInfo;
            var temporaryDestinationFilePath = userStatus.TemporaryDestinationFilePath;
            var destinationFilePath = userStatus.DestinationFilePath;

            var fileStream = File.OpenRead(userStatus.TemporaryDestinationFilePath);
            var length = fileStream.Length;
            fileStream.Close();

            if (length != 0)
            {
                File.Copy(temporaryDestinationFilePath, destinationFilePath, true);
            }
        }
    }
}
