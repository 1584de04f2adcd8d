using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Convert = System.Convert;
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;

namespace Dorrador.App.UnicView.AD.UnicViewAD.InternetUpdates
{
    public static class SoftwareInfo
    {
        public static LatestSoftwareVersionInfo LatestSoftwareVersionInfo { get; set; }

        public static List<FirmwareInfo> FirmwareInfos { get; set; }

        public static bool UpdateIsComplete { get; set; }

        public static event EventHandler UpdateCompleted;

        /// <summary>
        /// Runs the full update: resources index, version and database lists, then the document
        /// list. Each failure adds a flag to the result instead of stopping.
        /// </summary>
        public static UpdateResults UpdateInfo()
        {
            UpdateResults overallResult = UpdateResults.Success;
            LatestSoftwareVersionInfo latestSoftwareVersionInfo;

            bool areResourceFilesDownloaded = XmlDownloader.DownloadSoftwareResources();

            if (areResourceFilesDownloaded)
            {
                // ParseSoftwareResources returns null when the file is missing or cannot be
                // parsed; that counts as an index with no entries (corrupt files below).
                List<Tuple<string, string>> urls = XmlParser.ParseSoftwareResources(GlobalApplicationVariables.XmlSoftwareResourcesFilePath) ?? new List<Tuple<string, string>>();
                Logger.WriteToDebugLogFile($"parsedUrls:{string.Join(Environment.NewLine, urls.Select(x => x.Item1 + "<><><>" + x.Item2))}", false);

                if (urls.Any())
                {
                    // A name missing from the index gives an empty address, and
                    // DownloadFileBlocking turns that into a failed download.
                    XmlDownloader.SoftwareVersionAddress = urls.Find(x => x.Item1 == GlobalApplicationVariables.XmlSoftwareVersionFileName)?.Item2 ?? "";
                    XmlDownloader.DatabaseListAddress = urls.Find(x => x.Item1 == GlobalApplicationVariables.XmlDatabaseListFileName)?.Item2 ?? "";
                    XmlDownloader.DocumentListAddress = urls.Find(x => x.Item1 == GlobalApplicationVariables.XmlDocumentListFileName)?.Item2 ?? "";

                    if (!XmlDownloader.DownloadSoftwareVersion() || !XmlDownloader.DownloadDatabaseList())
                    {
                        // The || short-circuits, so the database list is not fetched if the
                        // version download fails.
                        overallResult |= UpdateResults.NoConnection;
                    }

                    // we will allow the project to open regardless of whether we get new documents or not
                    XmlDownloader.DownloadDocuments();
                }
                else // something is wrong with the XML resources file
                {
                    overallResult |= UpdateResults.CorruptFiles;
                }
            }
            else // no xml resources files available because there is no connection 
            {
                overallResult |= UpdateResults.NoConnection;
            }

            // Parsed even when the downloads failed, so a version file left from an earlier run is
            // still used.
            latestSoftwareVersionInfo = XmlParser.ParseSoftwareVersion(GlobalApplicationVariables.XmlSoftwareVersionFilePath);

            // there is something wrong with the xml files
            if (latestSoftwareVersionInfo == null)
            {
                overallResult |= UpdateResults.CorruptFiles;
                Logger.WriteToDebugLogFile($"result (latestSoftwareVersionInfo == null): {overallResult}", false);
                return overallResult;
            }

            LatestSoftwareVersionInfo = latestSoftwareVersionInfo;

            Thread.Sleep(1000);

            // Set only when the version parse succeeds. The early return above leaves it unchanged
            // and raises no event.
            UpdateIsComplete = true;

            UpdateCompleted?.Invoke(null, EventArgs.Empty);

            Logger.WriteToDebugLogFile($"result = UpdateInfo() : {overallResult}", false);

            return overallResult;
        }

        /// <summary>
        /// Compares dotted numeric versions part by part, treating missing parts as 0. For example,
        /// "1.2" against "1.2.0" gives 0, and "1.10" against "1.9" gives 1. A part that is not a
        /// number throws FormatException.
        /// </summary>
        public static int CompareSoftwareVersion(string versionString1, string versionString2)
        {
            // two arrays are instantiated to contain version numbers
            int[] versionArray1 = versionString1.Split('.').Select(x => Convert.ToInt32(x)).ToArray();
            int[] versionArray2 = versionString2.Split('.').Select(x => Convert.ToInt32(x)).ToArray();

            // if software version is later than the one on the server we return 1
            for (int i = 0; i < Math.Max(versionArray1.Length, versionArray2.Length); i++)
            {
                int part1 = i < versionArray1.Length ? versionArray1[i] : 0;
                int part2 = i < versionArray2.Length ? versionArray2[i] : 0;
                if (part1 > part2)
                {
                    return 1;
                }
                if (part1 < part2)
                {
                    return -1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Success is 1, not 0, so a result such as NoConnection | CorruptFiles never looks like
        /// zero. Success stays set alongside failure flags, so test for failure bits, not for
        /// equality with Success.
        /// </summary>
        [Flags]
        public enum UpdateResults
        {
            Success = 0b00001,
            NoConnection = 0b00010,
            CorruptFiles = 0b00100,
            OpenFiles = 0b01000,
            GeneralFailure = 0b10000
        }
    }
}
