/*
 * Manages one open project. A zipped project file is unpacked into a temporary workspace
 * directory, edited there, and zipped back on save or into a timestamped backup archive. The
 * single WorkspaceHelper field holds the open workspace, and IsProjectOpen is derived from its
 * directory. Creating or loading requires that no project is open; saving or backing up requires
 * that one is. LoadProject inspects every workspace in the shared open-projects folder. Workspaces
 * for the same file with a dead heartbeat are deleted, and a live one blocks the load.
 * CreateProject builds, saves and then closes its workspace, so no project is open when it
 * returns.
 */
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;
using Dorrador.Lib.ControlLibrary1;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{
    public class PersistenceManager
    {
        /// <summary>
        /// Name of the data subfolder inside each workspace, and also the folder name used for
        /// project data inside the archives.
        /// </summary>
        private const string ProjectDataFolder = "project";

        private WorkspaceHelper _workspaceHelper;

        /// <summary>
        /// Starts empty, is set by LoadProject and CreateProject, and is set to null by
        /// CloseProject.
        /// </summary>
        public string CurrentStoragespaceFilepath { get; private set; } = "";
        public string CurrentWorkspaceDirectory => _workspaceHelper?.WorkspaceDirectory;
        public string CurrentWorkspaceProjectDataDirectory => Path.Combine(CurrentWorkspaceDirectory, ProjectDataFolder);
        public string CurrentWorkspaceProjectDataProjectFile => Path.Combine(CurrentWorkspaceProjectDataDirectory, GlobalApplicationVariables.FileProject + GlobalApplicationVariables.ExtensionProject);
        /// <summary>
        /// The null-conditional in CurrentWorkspaceDirectory makes this false, rather than
        /// throwing, when no workspace helper was ever created.
        /// </summary>
        public bool IsProjectOpen => !string.IsNullOrWhiteSpace(CurrentWorkspaceDirectory);
        public static string StorageSpaceFileExtension => StoragespaceHelper.FileExtensionWithPeriod;


        /// <summary>
        /// Creates a new workspace and lets the caller fill its project data folder. It then writes
        /// a descriptor whose creation and modification times share one timestamp, archives
        /// everything to newProjectFilepath, and closes the workspace again.
        /// </summary>
        public void CreateProject(string newProjectFilepath, Action<string> projectDataPopulatingAction, bool isImportingFromLegacy)
        {
            if (IsProjectOpen) throw new ProjectAlreadyOpenException();

            _workspaceHelper = new WorkspaceHelper();
            _workspaceHelper.CreateWorkspace();

            // The callback receives the workspace's project data path and must write its files
            // before the archive is built in the next steps.
            projectDataPopulatingAction.Invoke(Path.Combine(CurrentWorkspaceDirectory, ProjectDataFolder));

            DateTime timeStamp = DateTime.Now;

            WorkspaceDescriptor workspaceDescriptor = new WorkspaceDescriptor(new BaseProjectFileDescriptor()
            {
                ApplicationVersion = System.Windows.Forms.Application.ProductVersion,
                CreatedOn = timeStamp,
                LastModifiedOn = timeStamp,
            }, newProjectFilepath);

            _workspaceHelper.WriteDescriptor(workspaceDescriptor);

            // The archive comment records whether the project was imported from a legacy project
            // or newly created.
            string comments = isImportingFromLegacy
                ? $"{GlobalApplicationVariables.ApplicationName} {Application.ProductVersion} project.\nImported from legacy project on {DateTime.Now}."
                : $"{GlobalApplicationVariables.ApplicationName} {Application.ProductVersion} project.\nCreated on {DateTime.Now}.";

            SaveProjectAlgorithm(newProjectFilepath, comments);

            CurrentStoragespaceFilepath = newProjectFilepath;
            // Closing right after saving stops the heartbeat and deletes the workspace, so
            // IsProjectOpen checks see no open project afterwards.
            CloseProject();
        }

        public void SaveProject()
        {
            // Saves back to the project file that is currently loaded.
            SaveProject(CurrentStoragespaceFilepath);
        }

        public void SaveProject(string projectFilepath, string comments = null)
        {
            if (!IsProjectOpen) throw new NoProjectOpenException();

            // Only a null comment is replaced by the default "Saved on" text; an empty string is
            // kept as given.
            comments = comments ?? $"{GlobalApplicationVariables.ApplicationName} {Application.ProductVersion} project.\nSaved on {DateTime.Now}.";

            SaveProjectAlgorithm(projectFilepath, comments);
        }

        /// <summary>
        /// Builds the storage descriptor from the workspace descriptor and collects the seven fixed
        /// data folders as directory entries. Each maps workspace/project/&lt;folder&gt; to
        /// project/&lt;folder&gt; in the archive. It adds the Project.AdProj file and writes the
        /// archive to projectFilepath.
        /// </summary>
        private void SaveProjectAlgorithm(string projectFilepath, string comments)
        {
            StoragespaceDescriptor storagespaceDescriptor = StoragespaceDescriptor.FromIWorkspaceDescriptor(_workspaceHelper.ReadDescriptor());
            StoragespaceHelper storagespaceHelper = new StoragespaceHelper(projectFilepath);

            List<ZippableEntry> externalEntriesToInclude = new List<ZippableEntry>();

            externalEntriesToInclude.AddRange(new List<string>()
            {
                GlobalApplicationVariables.FolderBackgroundImages,
                GlobalApplicationVariables.FolderIcons,
                GlobalApplicationVariables.FolderFonts,
                GlobalApplicationVariables.FolderData,
                GlobalApplicationVariables.FolderAudio,
                GlobalApplicationVariables.FolderRgb565,
                GlobalApplicationVariables.FolderLog,
            }
                .Select(directory => new ZippableEntry
                (
                    Path.Combine(CurrentWorkspaceDirectory, ProjectDataFolder, directory),
                    Path.Combine(ProjectDataFolder, directory),
                    isDirectory: true
                ))
                .ToList());

            // Path.Combine("project", "") evaluates to "project", so Project.AdProj lands in the
            // project folder inside the archive.
            externalEntriesToInclude.Add(new ZippableEntry(Path.Combine(CurrentWorkspaceDirectory, ProjectDataFolder, "Project.AdProj"), Path.Combine(ProjectDataFolder, ""), isDirectory: false));

            storagespaceHelper.WriteStoragespaceFileToDisk(storagespaceDescriptor, projectFilepath, externalEntriesToInclude, comments);
        }

        public void BackupProject()
        {
            BackupProject(CurrentStoragespaceFilepath);
        }

        /// <summary>
        /// The backup file name is built from three parts joined by underscores. The first is 20
        /// uppercase hex characters from the first 10 bytes of the SHA-1 of the full project path.
        /// The second is the file name without extension, and the third is a dd_MM_yyyy_hh_mm_ss
        /// timestamp. Hashing the full path keeps projects with the same name in different folders
        /// apart inside the shared backup directory.
        /// </summary>
        private void BackupProject(string projectFilepath)
        {
            if (!IsProjectOpen) throw new NoProjectOpenException();

            string comments = $"{GlobalApplicationVariables.ApplicationName} {Application.ProductVersion} project backup.\n" +
                              $"Saved on {DateTime.Now}.\n" +
                              $"Origin project path: {projectFilepath}";

            string backupDirectory = GetBackupDirectory();
            Directory.CreateDirectory(backupDirectory);
            string cleanProjectName = Path.GetFileNameWithoutExtension(projectFilepath);
            string hashedProjectFilepath =
                string.Join("", System.Security.Cryptography.SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(projectFilepath))
                    .Take(10).Select(x => x.ToString("X2")));
            string timestamp = $"{DateTime.Now:dd_MM_yyyy_hh_mm_ss}";
            // The extension given here is replaced by BackupspaceHelper.FileExtension, because
            // WriteBackupspaceFileToDisk calls Path.ChangeExtension.
            string destinationFilepath = Path.Combine(backupDirectory, hashedProjectFilepath + "_" + cleanProjectName + "_" + timestamp + "." + StoragespaceHelper.FileExtensionWithoutPeriod);

            BackupProjectAlgorithm(destinationFilepath, comments);
        }

        public static string GetBackupDirectory()
        {
            // Backups for all projects share this one folder under AppData and are told apart by
            // their file name prefix.
            return Path.Combine(GlobalApplicationVariables.AppData, GlobalApplicationVariables.FolderBackup);
        }

        /// <summary>
        /// Recomputes the hash prefix and name from the current project path in the same way
        /// BackupProject does. The pattern is hash, underscore, the escaped project name,
        /// underscore, any text, then an escaped period and the storage extension. The pattern is
        /// not anchored, so it can match inside a longer string.
        /// </summary>
        public Regex GetBackupFilenameRegex()
        {
            string projectFilepath = CurrentStoragespaceFilepath;

            string cleanProjectName = Path.GetFileNameWithoutExtension(projectFilepath);
            string hashedProjectFilepath =
                string.Join("", System.Security.Cryptography.SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(projectFilepath))
                    .Take(10).Select(x => x.ToString("X2")));

            return new Regex($"{hashedProjectFilepath}_{Regex.Escape(cleanProjectName)}_.*\\{StoragespaceHelper.FileExtensionWithPeriod}");
        }

        /// <summary>
        /// Collects the same folder and file entries as SaveProjectAlgorithm. It differs in two
        /// ways: the descriptor's LastModifiedOn is the backup time, and the result goes through
        /// BackupspaceHelper.
        /// </summary>
        private void BackupProjectAlgorithm(string projectFilepath, string comments)
        {
            BackupspaceDescriptor backupspaceDescriptor = BackupspaceDescriptor.FromIWorkspaceDescriptor(_workspaceHelper.ReadDescriptor());
            BackupspaceHelper backupspaceHelper = new BackupspaceHelper(projectFilepath);

            List<ZippableEntry> externalEntriesToInclude = new List<ZippableEntry>();

            externalEntriesToInclude.AddRange(new List<string>()
                {
                    GlobalApplicationVariables.FolderBackgroundImages,
                    GlobalApplicationVariables.FolderIcons,
                    GlobalApplicationVariables.FolderFonts,
                    GlobalApplicationVariables.FolderData,
                    GlobalApplicationVariables.FolderAudio,
                    GlobalApplicationVariables.FolderRgb565,
                    GlobalApplicationVariables.FolderLog,
                }
                .Select(directory => new ZippableEntry
                (
                    Path.Combine(CurrentWorkspaceDirectory, ProjectDataFolder, directory),
                    Path.Combine(ProjectDataFolder, directory),
                    isDirectory: true
                ))
                .ToList());

            externalEntriesToInclude.Add(new ZippableEntry(Path.Combine(CurrentWorkspaceDirectory, ProjectDataFolder, "Project.AdProj"), Path.Combine(ProjectDataFolder, ""), isDirectory: false));

            backupspaceHelper.WriteBackupspaceFileToDisk(backupspaceDescriptor, projectFilepath, externalEntriesToInclude, comments);
        }

        /// <summary>
        /// Reads a project file's descriptor without opening the project or creating a workspace.
        /// </summary>
        public static IStoragespaceDescriptor GetStoragespaceDescriptor(string projectFilepath)
        {
            StoragespaceHelper storagespaceHelper = new StoragespaceHelper(projectFilepath);
            return storagespaceHelper.ReadDescriptor();
        }

        /// <summary>
        /// Reads a backup's descriptor; null when the archive is unreadable or has no
        /// descriptor.json.
        /// </summary>
        public static IBackupspaceDescriptor GetBackupspaceDescriptor(string projectFilepath)
        {
            BackupspaceHelper backupspaceHelper = new BackupspaceHelper(projectFilepath);
            return backupspaceHelper.ReadDescriptor();
        }

        /// <summary>
        /// Returns null without creating a workspace when the project file has no readable
        /// descriptor. Throws ProjectOpenInAnotherInstanceException when a live workspace already
        /// holds the same path.
        /// </summary>
        public IWorkspaceDescriptor LoadProject(string projectFilepath)
        {
            if (IsProjectOpen) throw new ProjectAlreadyOpenException();

            StoragespaceHelper storagespaceHelper = new StoragespaceHelper(projectFilepath);
            IStoragespaceDescriptor storagespaceDescriptor = storagespaceHelper.ReadDescriptor();

            if (storagespaceDescriptor == null) return null;

            // The path comparison is an exact, case-sensitive string match against each
            // workspace's recorded origin path. Workspaces without a readable descriptor are
            // excluded first.
            IEnumerable<WorkspaceHelper> filteredWorkspaces = GetExistingWorkspaceHelpers()
                .Where(x => x.ReadDescriptor() != null)
                .Where(x => x.ReadDescriptor().ProjectFileOriginPath.Equals(projectFilepath));

            if (filteredWorkspaces.Any())
            {
                var deadWorkspaces = filteredWorkspaces.Where(x => x.IsHeartbeatDead()).ToList();
                // Both lists are built before any deletion, so deleting dead workspaces cannot
                // change which ones are counted as live.
                var liveWorkspaces = filteredWorkspaces.Where(x => !x.IsHeartbeatDead()).ToList();

                foreach (var deadWorkspace in deadWorkspaces)
                {
                    deadWorkspace.DeleteWorkspace();
                }

                if (liveWorkspaces.Any())
                {
                    throw new ProjectOpenInAnotherInstanceException();
                }
            }

            // The order matters. The workspace and its descriptor are created first, then the
            // archive is unpacked into it and the path recorded. The heartbeat starts last, and
            // other instances use it to judge whether this workspace is still in use.
            _workspaceHelper = new WorkspaceHelper();

            _workspaceHelper.CreateWorkspace();

            // Records projectFilepath as the workspace's origin path, which the filter above
            // compares against in later loads.
            WorkspaceDescriptor workspaceDescriptor = new WorkspaceDescriptor(storagespaceDescriptor, projectFilepath);
            _workspaceHelper.WriteDescriptor(workspaceDescriptor);

            storagespaceHelper.DecompressProjectFileData(CurrentWorkspaceDirectory);
            CurrentStoragespaceFilepath = projectFilepath;

            _workspaceHelper.StartHeartbeat();

            return workspaceDescriptor;
        }

        /// <summary>
        /// Creates the open-projects folder if needed so GetDirectories does not throw, then wraps
        /// every subfolder in a WorkspaceHelper.
        /// </summary>
        private IEnumerable<WorkspaceHelper> GetExistingWorkspaceHelpers()
        {
            WorkspaceHelper helper = new WorkspaceHelper();
            if (!Directory.Exists(helper.OpenProjectsTempFolder))
            {
                Directory.CreateDirectory(helper.OpenProjectsTempFolder);
            }

            string[] workspaceDirectories = Directory.GetDirectories(helper.OpenProjectsTempFolder);

            return workspaceDirectories.Select(directory => new WorkspaceHelper(directory));
        }

        /// <summary>
        /// Requires a workspace helper from an earlier create or load; calling it first
        /// dereferences a null field and throws.
        /// </summary>
        public void CloseProject()
        {
            _workspaceHelper.StopHeartbeat();
            _workspaceHelper.DeleteWorkspace();

            CurrentStoragespaceFilepath = null;
        }
    }
}
