using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;
using Dorrador.App.UnicView.AD.UnicViewAD.Properties;

namespace Dorrador.App.UnicView.AD.UnicViewAD.AutoBackup
{
    /// <summary>
    /// Runs one-shot timed backups of the open project and trims old backup files down to a set
    /// count.
    /// </summary>
    public static class Backupper
    {
        /// <summary>
        /// The hh in this format is a 12-hour clock with no AM/PM marker, so morning and afternoon
        /// backups at the same clock time format alike.
        /// </summary>
        private const string DateSuffixFormat = "_{0:dd_MM_yyyy_hh_mm_ss}"; //Name suffix when saving backups
        private static Timer _timer; // A timer object to track when to run the backup algorithm

        /// <summary>
        /// The filename to the current storagefile associated with the current open window
        /// </summary>
        public static string CurrentStoragespaceFilepath { get; private set; }

        /// <summary>
        /// Where backups are made
        /// </summary>
        public static string BackupDirectory { get; private set; }

        /// <summary>
        /// How often backups should be made
        /// </summary>
        public static int BackupPeriod { get; set; }

        /// <summary>
        /// How many old backup files (filenames matching the desired pattern with the time 
        /// made appended to the filenames) to hold on to
        /// </summary>
        public static int BackupsToKeep { get; set; }

        /// <summary>
        /// True while performing a backup
        /// </summary>
        public static bool PerformingBackup { get; set; }

        /// <summary>
        /// The current backup period converted to seconds.
        /// </summary>
        private static long BackupPeriodInSeconds
        {
            get
            {
                // Reads the period from saved settings, not from BackupPeriod; e.g. 1 h 30 min
                // gives 5400 s.
                return Settings.Default.BackupPeriodHour * 3600L + Settings.Default.BackupPeriodMinute * 60L;
            }
        }

        public static void StartTimer(string currentStoragespaceFilepath, string backupDirectory, Regex backupFilenameRegex, Action backupAlgorithm)
        {
            CurrentStoragespaceFilepath = currentStoragespaceFilepath;
            BackupDirectory = backupDirectory;
            var backupPeriodInMilliseconds = BackupPeriodInSeconds * 1000;
            // Period -1 makes the timer fire once; SaveProjectBackup re-arms it after each
            // backup algorithm run, whether or not it succeeds.
            _timer = new Timer(state => SaveProjectBackup(backupDirectory, backupFilenameRegex, backupAlgorithm), null, backupPeriodInMilliseconds, -1);
        }

        public static void StopTimer()
        {
            CurrentStoragespaceFilepath = null;
            // A new never-firing timer replaces the field and the previous timer object is
            // disposed. Clearing the path makes any pending callback return at once.
            var previousTimer = _timer;
            _timer = new Timer(state => SaveProjectBackup(BackupDirectory, null, null), null, -1, -1);
            if (previousTimer != null)
            {
                previousTimer.Dispose();
            }
        }

        /// <summary>
        /// Make a backup and delete previous backups if there are more backups than allowed.
        /// </summary>
        private static void SaveProjectBackup(string backupDirectory, Regex backupFilenameRegex, Action backupAlgorithm)
        {
            PerformingBackup = true;
            // No open project means nothing to back up, so the timer is not re-armed either.
            if (CurrentStoragespaceFilepath == null)
            {
                PerformingBackup = false;
                return;
            }

            try
            {
                if (backupAlgorithm != null)
                {
                    backupAlgorithm.Invoke();
                }

                // Remove the least new backup files matching our pattern if there are more backups than allowed to be stored
                RemoveOldBackups(backupDirectory, backupFilenameRegex);
            }
            catch (Exception e)
            {
                Logger.WriteToDebugLogFile(e.Message, true);
                Logger.WriteToLogFile(e, false);
            }
            finally
            {
                var backupPeriodInMilliseconds = BackupPeriodInSeconds * 1000;
                // Re-armed once the backup ran, whether or not it succeeded.
                _timer.Change(backupPeriodInMilliseconds, -1);
                PerformingBackup = false;
            }
        }

        /// <summary>
        /// Remove old backups until there are the appropriate amount of backups
        /// </summary>
        private static void RemoveOldBackups(string backupDirectory, Regex backupFilenameRegex)
        {
            if (CurrentStoragespaceFilepath == null)
            {
                return;
            }

            if (!Directory.Exists(backupDirectory))
            {
                Directory.CreateDirectory(backupDirectory);
            }

            var fileCollection = Directory.GetFiles(backupDirectory)
                .Where(x => backupFilenameRegex.IsMatch(new FileInfo(x).Name))
                .ToList();

            // The limit comes from Settings.Default.BackupPointsToKeep, not from BackupsToKeep;
            // oldest by creation time go first, e.g. 12 matches with a limit of 10 deletes the two
            // oldest.
            while (fileCollection.Count > Settings.Default.BackupPointsToKeep)
            {                
                var fileToDelete = fileCollection.OrderBy(x => new FileInfo(x).CreationTime).First();
                try
                {
                    File.Delete(fileToDelete);
                    fileCollection.Remove(fileToDelete);
                }
                catch (Exception)
                {
                    // Stops trimming on the first failed delete, since retrying would pick the
                    // same oldest file forever.
                    break;
                }
            }
        }
    }
}
