/*
 * Downloads the update index files into the XML download folder. Each Download method works the
 * same way: it creates the shared temporary folder, fetches one address with
 * FileDownloader.DownloadFileBlocking, deletes the folder, and reports true only when a file name
 * came back. SoftwareInfo.UpdateInfo downloads the resources index first and fills three of the
 * other addresses from it, so those downloads must run after that.
 */
using System.IO;

namespace Dorrador.App.UnicView.AD.UnicViewAD.InternetUpdates
{
    public static class XmlDownloader
    {
        /// <summary>
        /// The only address taken from the settings. All the others are filled in from the
        /// resources index this file lists.
        /// </summary>
        private static string SoftwareResourcesAddress => Properties.Settings.Default.SoftwareResourcesAddress;

        /// <summary>
        /// If this is empty, DownloadSoftwareVersion returns false without making a request,
        /// because DownloadFileBlocking returns null for an empty URL.
        /// </summary>
        public static string SoftwareVersionAddress { get; set; }

        public static string FirmwareListAddress { get; set; }

        public static string DatabaseListAddress { get; set; }

        public static string NewsListAddress { get; set; }

        public static string ReleaseNotesListAddress { get; set; }

        public static string TutorialsListAddress { get; set; }

        public static string DocumentListAddress { get; set; }

        /// <summary>
        /// The saved file is named after the URL's last segment, with %20 turned into spaces. For
        /// example, ".../Software%20Resources.xml" is saved as "Software Resources.xml".
        /// </summary>
        public static bool DownloadSoftwareResources()
        {
            DirectoryInfo temporaryDirectoryInfo = FileDownloader.GetTemporaryDirectory();

            // An IOException from the download reaches the caller before DiposeTemporaryDirectory
            // runs. Web failures and other failures come back as null instead.
            string downloadedFileName = FileDownloader.DownloadFileBlocking(SoftwareResourcesAddress, GlobalApplicationVariables.DownloadedXmlFilesFolder, temporaryDirectoryInfo);

            FileDownloader.DiposeTemporaryDirectory(temporaryDirectoryInfo);

            // Only the returned name is checked, so a zero-byte download counts as true even
            // though DownloadFileBlocking copies nothing into the destination folder.
            return string.IsNullOrWhiteSpace(downloadedFileName) == false;
        }

        /// <summary>
        /// UpdateInfo adds NoConnection to its result when this method or DownloadDatabaseList
        /// returns false.
        /// </summary>
        public static bool DownloadSoftwareVersion()
        {
            DirectoryInfo temporaryDirectoryInfo = FileDownloader.GetTemporaryDirectory();

            string downloadedFileName = FileDownloader.DownloadFileBlocking(SoftwareVersionAddress, GlobalApplicationVariables.DownloadedXmlFilesFolder, temporaryDirectoryInfo);

            FileDownloader.DiposeTemporaryDirectory(temporaryDirectoryInfo);

            return string.IsNullOrWhiteSpace(downloadedFileName) == false;
        }

        public static bool DownloadFirmwareList()
        {
            DirectoryInfo temporaryDirectoryInfo = FileDownloader.GetTemporaryDirectory();

            string downloadedFileName = FileDownloader.DownloadFileBlocking(FirmwareListAddress, GlobalApplicationVariables.DownloadedXmlFilesFolder, temporaryDirectoryInfo);

            FileDownloader.DiposeTemporaryDirectory(temporaryDirectoryInfo);

            return string.IsNullOrWhiteSpace(downloadedFileName) == false;
        }

        /// <summary>
        /// UpdateInfo calls this only after DownloadSoftwareVersion returns true, because the two
        /// are joined with a short-circuit "or".
        /// </summary>
        public static bool DownloadDatabaseList()
        {
            DirectoryInfo temporaryDirectoryInfo = FileDownloader.GetTemporaryDirectory();

            string downloadedFileName = FileDownloader.DownloadFileBlocking(DatabaseListAddress, GlobalApplicationVariables.DownloadedXmlFilesFolder, temporaryDirectoryInfo);

            FileDownloader.DiposeTemporaryDirectory(temporaryDirectoryInfo);

            return string.IsNullOrWhiteSpace(downloadedFileName) == false;
        }

        public static bool DownloadNews()
        {
            DirectoryInfo temporaryDirectoryInfo = FileDownloader.GetTemporaryDirectory();

            string downloadedFileName = FileDownloader.DownloadFileBlocking(NewsListAddress, GlobalApplicationVariables.DownloadedXmlFilesFolder, temporaryDirectoryInfo);

            FileDownloader.DiposeTemporaryDirectory(temporaryDirectoryInfo);

            return string.IsNullOrWhiteSpace(downloadedFileName) == false;
        }

        public static bool DownloadReleaseNotes()
        {
            DirectoryInfo temporaryDirectoryInfo = FileDownloader.GetTemporaryDirectory();

            string downloadedFileName = FileDownloader.DownloadFileBlocking(ReleaseNotesListAddress, GlobalApplicationVariables.DownloadedXmlFilesFolder, temporaryDirectoryInfo);

            FileDownloader.DiposeTemporaryDirectory(temporaryDirectoryInfo);

            return string.IsNullOrWhiteSpace(downloadedFileName) == false;
        }

        public static bool DownloadTutorials()
        {
            DirectoryInfo temporaryDirectoryInfo = FileDownloader.GetTemporaryDirectory();

            string downloadedFileName = FileDownloader.DownloadFileBlocking(TutorialsListAddress, GlobalApplicationVariables.DownloadedXmlFilesFolder, temporaryDirectoryInfo);

            FileDownloader.DiposeTemporaryDirectory(temporaryDirectoryInfo);

            return string.IsNullOrWhiteSpace(downloadedFileName) == false;
        }

        /// <summary>
        /// UpdateInfo ignores this result, so a failed document-list download leaves its overall
        /// result unchanged.
        /// </summary>
        public static bool DownloadDocuments()
        {
            DirectoryInfo temporaryDirectoryInfo = FileDownloader.GetTemporaryDirectory();

            string downloadedFileName = FileDownloader.DownloadFileBlocking(DocumentListAddress, GlobalApplicationVariables.DownloadedXmlFilesFolder, temporaryDirectoryInfo);

            FileDownloader.DiposeTemporaryDirectory(temporaryDirectoryInfo);

            return string.IsNullOrWhiteSpace(downloadedFileName) == false;
        }
    }
}
