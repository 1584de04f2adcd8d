/*
 * Loads the list once in the constructor, skipping blank lines. Insert moves a path to the front,
 * trims the list to ten entries and saves; Remove saves only when the path was present.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{
    /// <summary>
    /// The recently opened project paths, newest first, kept in a text file (one path a line) so
    /// the list survives a restart.
    /// </summary>
    internal class RecentProjectsManager
    {
        private const int MaximumRecentProjects = 10;
        private readonly string _listFilePath;

        public List<string> RecentProjects { get; }

        public RecentProjectsManager(string listFilePath)
        {
            _listFilePath = listFilePath;
            RecentProjects = File.Exists(listFilePath)
                ? File.ReadAllLines(listFilePath).Where(x => !string.IsNullOrWhiteSpace(x)).ToList()
                : new List<string>();
        }

        public void Insert(string projectPath)
        {
            // Removing first avoids duplicates: inserting B into [A, B, C] gives [B, A, C].
            RecentProjects.Remove(projectPath);
            RecentProjects.Insert(0, projectPath);
            // An eleventh entry drops the oldest, the one at the end.
            if (RecentProjects.Count > MaximumRecentProjects)
                RecentProjects.RemoveRange(MaximumRecentProjects, RecentProjects.Count - MaximumRecentProjects);
            Save();
        }

        public void Remove(string projectPath)
        {
            if (RecentProjects.Remove(projectPath))
                Save();
        }

        public bool CheckProjectPathExists(string projectPath)
        {
            return File.Exists(projectPath) || Directory.Exists(projectPath);
        }

        private void Save()
        {
            // The list file's folder may not exist yet; creating an existing folder does nothing.
            Directory.CreateDirectory(Path.GetDirectoryName(_listFilePath));
            File.WriteAllLines(_listFilePath, RecentProjects);
        }
    }
}
