#region

using System;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;

#endregion

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectImport
{
    /// <summary>
    /// Imports a compiled project folder into the open project. Warnings and errors come back in
    /// the returned event log.
    /// </summary>
    public interface ICompiledProjectImporter
    {
        /// <summary>
        /// Raised during import when a screen's background image changes.
        /// </summary>
        event EventHandler<ProjectTreeScreenBackgroundImageChangedEventArgs> OnScreenBackgroundImageChanged;

        /// <summary>
        ///     The main function that does the heart of the import
        /// </summary>
        /// <returns>An eventlog with any warnings or errors in it</returns>
        /// <param name="folderPath">The path to the root folder of the compiled project</param>
        /// <param name="addScreenMethod">The method used to add a screen to the UnicView-AD workplace</param>
        /// <param name="compileResources">The method used to compile the new resources</param>
        EventLog Process(string folderPath, MainDockingWindow mainDockingWindow, Project project,
            Action<short, string> addScreenMethod, Action compileResources);
    }
}
