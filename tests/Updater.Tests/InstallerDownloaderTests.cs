/*
 * Checks that InstallerDownloader.ExtractInstaller unpacks a RAR archive into a folder beside it,
 * named after the archive without its extension, and returns that folder's name.
 */
using System;
using System.IO;
using Dorrador.App.UnicView.AD.Updater;
using Xunit;

namespace Updater.Tests
{
    public class InstallerDownloaderTests
    {
        // A RAR 4 archive holding setup.exe, stored uncompressed, whose content is "installer".
        private const string SetupRar = "UmFyIRoHAM+QcwAADQAAAAAAAABzU3QAgCkACQAAAAkAAAACSb91rAAAIVgUMAkAIAAAAHNldHVwLmV4ZWluc3RhbGxlcsQ9ewBABwA=";

        [Fact]
        public void DownloadedArchiveIsExtractedIntoAFolderNamedAfterIt()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // The space in the name shows that the returned folder name keeps the name whole and
            // drops only ".rar".
            var archive = Path.Combine(folder, "Setup Pack.rar");
            File.WriteAllBytes(archive, Convert.FromBase64String(SetupRar));

            var extracted = InstallerDownloader.ExtractInstaller(archive, folder);

            Assert.Equal("Setup Pack", extracted);
            // Combining folder, the returned name and setup.exe shows that the returned value is
            // relative to folder, not a full path.
            Assert.Equal("installer", File.ReadAllText(Path.Combine(folder, extracted, "setup.exe")));
        }
    }
}
