/*
 * Manages a workspace folder under OpenProjectsTempFolder: it creates a uniquely named folder,
 * reads and writes a JSON descriptor in it, and keeps a heartbeat.json timestamp current.
 * StartHeartbeat writes the timestamp at once and then every 10 seconds on a timer.
 * IsHeartbeatDead reports true once the stored time is more than 1.5 intervals old. Deletion and
 * heartbeat file access go through PolicyHelper.Retry. WorkspaceDirectory must be set, by the
 * constructor or CreateWorkspace, before the descriptor or heartbeat methods are used.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Timers;
using Newtonsoft.Json;
using Polly;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{
	public class WorkspaceHelper
	{
		public string WorkspaceDirectory { get; private set; }

		public string OpenProjectsTempFolder { get; private set; } = GlobalApplicationVariables.OpenProjectsTempFolder;

		private const string WorkspaceDescriptorFilename = "workspace-descriptor.json";

		private System.Timers.Timer _heartbeatTimer;
		private const int HeartbeatIntervalMilliseconds = 10000;

		public WorkspaceHelper() { }

		/// <summary>
		/// The finalizer stops and disposes the timer if it is still running.
		/// </summary>
		~WorkspaceHelper()
		{
			StopHeartbeat();
		}

		public WorkspaceHelper(string workspaceDirectory)
		{
			WorkspaceDirectory = workspaceDirectory;
		}

		public string CreateWorkspace()
		{
			if (!Directory.Exists(OpenProjectsTempFolder))
			{
				Directory.CreateDirectory(OpenProjectsTempFolder);
			}

			// A GUID name keeps workspaces created at the same time in separate folders.
			var workspaceDirectory = Path.Combine(OpenProjectsTempFolder, Guid.NewGuid().ToString());
			Directory.CreateDirectory(workspaceDirectory);

			WorkspaceDirectory = workspaceDirectory;

			return workspaceDirectory;
		}

		public bool DeleteWorkspace()
		{
			// With no workspace set, there is nothing to delete, which counts as success.
			if (string.IsNullOrWhiteSpace(WorkspaceDirectory)) return true;

			// The heartbeat is stopped first so the timer does not rewrite heartbeat.json inside
			// the folder being deleted.
			StopHeartbeat();

			var succeeded = PolicyHelper.Retry(
				() =>
				{
					Directory.Delete(WorkspaceDirectory, true);
					return true;
				},
				(delegateResult, retrySleep, retryCount, context) => { });

			// The path is cleared only on success, so a failed delete can be tried again.
			if (succeeded) WorkspaceDirectory = null;

			return succeeded;
		}

		public IWorkspaceDescriptor ReadDescriptor()
		{
			var descriptorPath = Path.Combine(WorkspaceDirectory, WorkspaceDescriptorFilename);

			try
			{
				return JsonConvert.DeserializeObject<WorkspaceDescriptor>(File.ReadAllText(descriptorPath));
			}
			catch (Exception)
			{
				// A missing, unreadable or malformed descriptor yields null.
				return null;
			}
		}

		public void WriteDescriptor(IWorkspaceDescriptor workspaceDescriptor)
		{
			var json = JsonConvert.SerializeObject(workspaceDescriptor);
			var descriptorPath = Path.Combine(WorkspaceDirectory, WorkspaceDescriptorFilename);

			File.WriteAllText(descriptorPath, json);
		}

		public void StartHeartbeat()
		{
			// The timer is created once and reused by later calls.
			if (_heartbeatTimer == null)
			{
				_heartbeatTimer = new System.Timers.Timer(HeartbeatIntervalMilliseconds);
				_heartbeatTimer.Elapsed += OnHeartbeatTimerOnElapsed;
			}

			_heartbeatTimer.Start();
			// The first heartbeat is written at once, so the file exists before the first
			// 10-second tick.
			OnHeartbeatTimerOnElapsed(this, null);
		}

		private void OnHeartbeatTimerOnElapsed(object sender, ElapsedEventArgs args)
		{
			WriteHeartbeat();
		}

		public void StopHeartbeat()
		{
			if (_heartbeatTimer == null) return;

			_heartbeatTimer.Stop();
			_heartbeatTimer.Dispose();
			_heartbeatTimer = null;
		}

		private void WriteHeartbeat()
		{
			// Local time is stored, and IsHeartbeatDead compares it with local time as well.
			var json = JsonConvert.SerializeObject(DateTime.Now);

			PolicyHelper.Retry(
				() =>
				{
					File.WriteAllText(Path.Combine(WorkspaceDirectory, "heartbeat.json"), json);
					return true;
				},
				(delegateResult, retrySleep, retryCount, context) => { });
		}

		private DateTime ReadHeartbeat()
		{
			// If control returns here without a successful read, MinValue stays, and the workspace
			// then reads as dead.
			var heartbeat = DateTime.MinValue;

			PolicyHelper.Retry(
				() =>
				{
					var json = File.ReadAllText(Path.Combine(WorkspaceDirectory, "heartbeat.json"));
					heartbeat = JsonConvert.DeserializeObject<DateTime>(json);
					return true;
				},
				(delegateResult, retrySleep, retryCount, context) => { });

			return heartbeat;
		}

		public bool IsHeartbeatDead()
		{
			var timespan = DateTime.Now - ReadHeartbeat();

			// The threshold is 15000 ms: a beat 16 s old counts as dead, and one 12 s old does
			// not.
			return timespan.TotalMilliseconds > HeartbeatIntervalMilliseconds * 1.5;
		}

	}

	/// <summary>
	/// Immutable triple of a source path, its path inside an archive and whether it is a directory.
	/// </summary>
	public class ZippableEntry
	{
		public string SourcePath { get; }
		public string ZipPath { get; }
		public bool IsDirectory { get; }

		public ZippableEntry(string sourcePath, string zipPath, bool isDirectory)
		{
			SourcePath = sourcePath;
			ZipPath = zipPath;
			IsDirectory = isDirectory;
		}
	}
}
