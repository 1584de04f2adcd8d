/*
 * Checks the project lock and the automatic backup through PersistenceManager. Each test instance
 * gets its own temporary folder. The constructor creates a project file there and opens it in
 * _persistence. Dispose closes the project if a test has not already done so, then deletes the
 * folder. The backup test drives Backupper's timer using the process-wide Settings values, then
 * checks the files that match the manager's backup-name regex.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Dorrador.App.UnicView.AD.UnicViewAD.AutoBackup;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.Properties;
using Xunit;

namespace Designer.Tests
{
    /// <summary>A project file created and opened through PersistenceManager, as the main window does.</summary>
    public class ProjectFileTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per test instance keeps tests from sharing a project folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "Designer.Tests", Guid.NewGuid().ToString());
        private readonly string _file;
        private readonly PersistenceManager _persistence = new PersistenceManager();

        public ProjectFileTests()
        {
            Directory.CreateDirectory(_dir);
            _file = Path.Combine(_dir, "Panel" + PersistenceManager.StorageSpaceFileExtension);
            _persistence.CreateProject(_file, workspace => Project.CreateFolderStructure(workspace), false);
            _persistence.LoadProject(_file);
        }

        public void Dispose()
        {
            if (_persistence.IsProjectOpen)
                _persistence.CloseProject();
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void AProjectAnotherLiveInstanceHolds_IsRefused_UntilItIsClosed()
        {
            var other = new PersistenceManager();
            // A second PersistenceManager in the same process counts as another live instance,
            // while the manager that already holds the file throws a different exception.
            Assert.Throws<ProjectOpenInAnotherInstanceException>(() => other.LoadProject(_file));
            Assert.Throws<ProjectAlreadyOpenException>(() => _persistence.LoadProject(_file));

            _persistence.CloseProject();
            other.LoadProject(_file);
            Assert.True(other.IsProjectOpen);
            other.CloseProject();
        }

        [Fact]
        public void BackupOfTheOpenProject_AppearsInTheBackupFolder_AndOldOnesArePruned()
        {
            var folder = PersistenceManager.GetBackupDirectory();
            var regex = _persistence.GetBackupFilenameRegex();
            // Lists only the files in the backup folder whose names match the regex, and returns
            // nothing until the folder exists.
            string[] Backups() => Directory.Exists(folder) ? Directory.GetFiles(folder).Where(x => regex.IsMatch(Path.GetFileName(x))).ToArray() : new string[0];

            // Started as the main window starts it; the first backup is due at once, the next in an hour.
            void RunBackup()
            {
                Settings.Default.BackupPeriodMinute = 0;
                var done = new ManualResetEventSlim();
                Backupper.StartTimer(_persistence.CurrentStoragespaceFilepath, folder, regex, () =>
                {
                    Settings.Default.BackupPeriodMinute = 60;
                    _persistence.BackupProject();
                    done.Set();
                });
                // Fails the test if the callback has not run within 20 seconds.
                Assert.True(done.Wait(20000));
                while (Backupper.PerformingBackup) Thread.Sleep(50);
                Backupper.StopTimer();
            }

            RunBackup();
            var first = Assert.Single(Backups());

            // Older backups of the same project beyond the number kept go, oldest first.
            Settings.Default.BackupPointsToKeep = 3;
            // The copies are named after the first backup, with old1 to old3 inserted before the
            // extension, so the regex still counts them.
            var old = Enumerable.Range(1, 3).Select(i => first.Replace(".uvadprj", "old" + i + ".uvadprj")).ToArray();
            for (var i = 0; i < old.Length; i++)
            {
                File.Copy(first, old[i]);
                // The copies are dated 10, 9 and 8 days back, all older than the first backup at
                // one day back. After the next run the folder holds five backups, so keeping 3
                // removes old[0] and old[1] and leaves old[2], first and the new one.
                File.SetLastWriteTime(old[i], DateTime.Now.AddDays(i - 10));
            }
            File.SetLastWriteTime(first, DateTime.Now.AddDays(-1));
            Thread.Sleep(1100);
            RunBackup();

            Assert.Equal(3, Backups().Length);
            Assert.DoesNotContain(old[0], Backups());
            Assert.DoesNotContain(old[1], Backups());
            // The one file that is neither an old copy nor the first backup is the new backup, and
            // it must read back as a backup descriptor.
            Assert.NotNull(PersistenceManager.GetBackupspaceDescriptor(Backups().Except(old).Except(new[] { first }).Single()));
            // Settings.Default is shared by the whole process, so the values changed here are set
            // again before every matching backup is deleted.
            Settings.Default.BackupPeriodMinute = 10;
            Settings.Default.BackupPointsToKeep = 10;
            Array.ForEach(Backups(), File.Delete);
            // The program makes the folder on its first backup: left empty, it goes.
            if (!Directory.EnumerateFileSystemEntries(folder).Any()) Directory.Delete(folder);
        }
    }
}
