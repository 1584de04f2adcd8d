/*
 * Shows the result of the last update check and lets the user install what it found. Both
 * UpdateWelcomePage and CheckLatestVersion read SoftwareInfo.LatestSoftwareVersionInfo and use
 * IsNewerVersionOffered as the same test, so the welcome page and the install prompt agree on
 * whether an update is offered. The news page lists the offered release first, if there is one,
 * and then the downloaded documents. Installing is left to a separate updater executable, which
 * gets its details as command-line arguments.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.InternetUpdates;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    public partial class MainDockingWindow
    {
        /// <summary>
        /// Shows what the last update check found: the version line under the welcome buttons, and
        /// the latest release and the downloaded document list on the news page.
        /// </summary>
        private void UpdateWelcomePage()
        {
            var latest = SoftwareInfo.LatestSoftwareVersionInfo;
            // Each entry is (display name, version, download address).
            var entries = new List<Tuple<string, string, string>>();
            welcomeButtons.StatusText = $"Version {Application.ProductVersion}";
            if (IsNewerVersionOffered(latest))
            {
                welcomeButtons.StatusText += $" (version {latest.Version} available)";
                entries.Add(Tuple.Create($"{Application.ProductName} {latest.Version}", latest.Version, latest.DownloadUrl));
            }

            // If the parser returns null, an empty list is used instead, so the page still gets
            // the release entry.
            var documents = XmlParser.ParseDocuments(GlobalApplicationVariables.XmlDocumentListFilePath) ?? new List<DocumentInfo>();
            entries.AddRange(documents.Select(x => Tuple.Create(x.DocumentName, x.DocumentVersion, x.DocumentUrl)));
            _newsPageHostForWinForms.SetEntries(entries);
        }

        /// <summary>
        /// Offers a newer version found by the update check and, when accepted, starts the updater,
        /// which downloads and installs it and closes this program.
        /// </summary>
        private void CheckLatestVersion()
        {
            var latest = SoftwareInfo.LatestSoftwareVersionInfo;
            if (!IsNewerVersionOffered(latest))
                return;

            if (MessageBox.Show(this, $"{Application.ProductName} {latest.Version} is available.\n\nDownload and install it now?",
                    "Update available", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            if (!File.Exists(GlobalApplicationVariables.UpdaterExecutablePath))
            {
                MessageBox.Show(this, "Error while starting the updater.\n\nReason: executable file not found. Please reinstall UnicView AD or contact our technical support.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The updater gets this program's process name, the product name, the new version and
            // the download address. They are passed as quoted name/value pairs, so a value that
            // contains spaces stays a single argument.
            Process.Start(GlobalApplicationVariables.UpdaterExecutablePath,
                $"processName \"{Path.GetFileNameWithoutExtension(Application.ExecutablePath)}\" productName \"{Application.ProductName}\" " +
                $"productVersion \"{latest.Version}\" downloadUri \"{latest.DownloadUrl}\"");
        }

        private static bool IsNewerVersionOffered(LatestSoftwareVersionInfo latest)
        {
            // A null info object or an empty download address means no offer. Beyond that, only a
            // comparison result of exactly 1 counts as an offer.
            return !string.IsNullOrEmpty(latest?.DownloadUrl) &&
                   SoftwareInfo.CompareSoftwareVersion(latest.Version, Application.ProductVersion) == 1;
        }
    }
}
