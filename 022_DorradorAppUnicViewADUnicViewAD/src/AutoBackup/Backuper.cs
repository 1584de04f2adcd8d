/*
 * Takes timed compressed backups of the current project's root folder into its backup subfolder,
 * leaving out the backup and screenshot folders. StartTimer arms a one-shot Timer. Each
 * SaveProjectBackup run re-arms that timer for the next period and then prunes the oldest backups,
 * so backups keep coming only while this chain continues. StopTimer clears the project, and
 * SaveProjectBackup then returns before rescheduling, which ends the chain.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Dorrador.App.UnicView.AD.UnicViewAD.Compression;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.Properties;


namespace Dorrador.App.UnicView.AD.UnicViewAD.AutoBackup
{
	public static class Backuper
	{
		/// <summary>
		/// Appended to the backup name as underscore-separated day, month, year, hour, minute and
		/// second, so each backup point gets a time-stamped name.
		/// </summary>
		private const string DateSufixFormat = "_{0:dd_MM_yyyy_hh_mm_ss}";

		public static Project CurrentProject { get; set; }
		public static bool EnableAutoBackup { get; set; }
		public static int BackupPeriod { get; set; }
		public static int BackupsToKeep { get; set; }
		public static bool PerformingBackup { get; set; }
		private static Timer _timer;

		public static void StartTimer(Project project)
		{
			if (Settings.Default.EnableAutoBackup == false)
				return;

			CurrentProject = project;
			// Period in seconds from the hour and minute settings: 1 h 30 min gives 3600 + 1800 =
			// 5400 s, passed as 5,400,000 ms. Period Infinite makes the timer fire once.
			var timerInterval = Settings.Default.BackupPeriodHour * 3600L + Settings.Default.BackupPeriodMinute * 60L;
			_timer = new Timer(state =>
			{
				SaveProjectBackup();
			}, null, timerInterval * 1000, Timeout.Infinite);
		}

		public static void StopTimer()
		{
			CurrentProject = null;
			if (_timer != null)
				_timer.Dispose();
			// Replaces the timer with one that never fires, so _timer stays non-null for the
			// Change call in SaveProjectBackup.
			_timer = new Timer(state =>
			{
				SaveProjectBackup();
			}, null, Timeout.Infinite, Timeout.Infinite);
		}

		public static void SaveProjectBackup()
		{
			if (Settings.Default.EnableAutoBackup == false)
				return;

			PerformingBackup = true;

			if (CurrentProject == null)
				return;

			var backupFileName = string.Format(CultureInfo.InvariantCulture, DateSufixFormat, DateTime.Now);
			var compressionSource = CurrentProject.FolderProjectRoot;
			var compressionDestination = Path.Combine(CurrentProject.FolderProjectRoot, GlobalApplicationVariables.FolderBackup);

			try
			{
				CompressionTools.CompressDirectory(compressionSource, compressionDestination
					, "", backupFileName, new[] { GlobalApplicationVariables.FolderBackup, GlobalApplicationVariables.FolderScreenshots });
			}
			catch (Exception)
			{
				// This backup point is skipped; the next one is still scheduled below.
			}

			var timerInterval = Settings.Default.BackupPeriodHour * 3600L + Settings.Default.BackupPeriodMinute * 60L;
			// Re-arms the one-shot timer after every attempt, including one whose compression
			// threw, so the next backup is still scheduled.
			_timer.Change(timerInterval * 1000, Timeout.Infinite);
			RemoveOldBackups();
			PerformingBackup = false;
		}

		public static void RemoveOldBackups()
		{
			if (CurrentProject == null)
				return;

			var files = Directory.GetFiles(Path.Combine(CurrentProject.FolderProjectRoot, GlobalApplicationVariables.FolderBackup)).ToList();
			while (files.Count > Settings.Default.BackupPointsToKeep)
			{
				// The oldest file by creation time is deleted first, until the count reaches
				// BackupPointsToKeep.
				var lastFile = files.OrderBy(x => new FileInfo(x).CreationTime).First();
				try
				{
					File.Delete(lastFile);
					files.Remove(lastFile);
				}
				catch (Exception)
				{
					// Stops at the first failed delete; without this, the same undeletable file
					// would be picked again on every pass and the loop would never end.
					break;
				}
			}
		}
	}
}
