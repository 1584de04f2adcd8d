/*
 * Imports a compiled display project from a folder into an open project. Process reads the folder
 * into a model, copies each screen image, font and icon library file into a temporary folder made
 * for that run, and imports them, creating a screen for each image whose PicId has no screen yet.
 * It then gathers the model's controls and display variables, calls compileResourcesMethod, sets
 * each element's LibId to the ID found in the project's resource allocation reports, and places
 * each element on the screen with its PicId. Failures inside the per-item loops go into the
 * returned EventLog instead of being thrown, and the temporary folder is removed at the end.
 */
using System;
using System.Linq;
using System.IO;
using Dorrador.App.UnicView.AD.UnicViewAD;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectFontResources;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectIconResources;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;
using System.Collections.Generic;
using Dorrador.Lib.AdCompiler;
using Dorrador.Lib.AdCompiler.Decompiler;
using Dorrador.Lib.AdCompiler.DisplayVariables;
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectImport
{
    /// <summary>
    /// Reads the folder with the DFileReader held in _fileReader; one instance can run Process more
    /// than once, since each run makes its own temporary folder.
    /// </summary>
    public class CompiledProjectImporterD : ICompiledProjectImporter
    {
        #region Members

        /// <summary>
        ///  Stores information on compiled AD files.
        /// </summary>
        ICompiledAdFileReader _fileReader = new DFileReader();

        #endregion

        #region Constructors
       
        #endregion

        #region Events

        /// <summary>
        /// Raised once for each screen this importer creates, carrying the new screen's PicId and
        /// the name of the image resource set as its background.
        /// </summary>
        public event EventHandler<ProjectTreeScreenBackgroundImageChangedEventArgs> OnScreenBackgroundImageChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Returns a log of every step and every caught exception. addScreenMethod is called with a
        /// PicId and an image key to create a screen. compileResourcesMethod must fill
        /// project.ResourceAllocationReports, because the LibId remapping below reads them straight
        /// after that call.
        /// </summary>
        public EventLog Process(
            string folderPath,
            MainDockingWindow mainDockingWindow,
            Project project,
            Action<short, string> addScreenMethod,
            Action compileResourcesMethod)
        {
            var eventLog = new EventLog();

            eventLog.Add($"Reading folder: \"{folderPath}\"");

            var compiledProjectModel = _fileReader.ReadFolder(folderPath);

            var temporaryFolder = CreateTemporaryFolder();

            eventLog.Add($"Temp folder created: \"{temporaryFolder}\"");

            foreach (var screenImageInfo in compiledProjectModel.ScreenImageInfos)
            {
                try
                {
                    var picId = screenImageInfo.PicId;

                    // An existing screen with this PicId is kept as it is, and its background is
                    // not replaced. A negative PicId with no matching screen is skipped without a
                    // log entry.
                    var screen = project.Screens.FirstOrDefault(x => x.PicId == picId);

                    if (screen == null)
                    {
                        if (picId >= 0)
                        {
                            var sourceFilePath = screenImageInfo.SourceFilePath;

                            var resourceName = screenImageInfo.CleanFileName;

                            // The copy is named by CleanFileName, so the resource name used below
                            // for the key lookup and the event matches the name of the imported
                            // file.
                            var temporaryFile = CreateTemporaryFile(temporaryFolder, sourceFilePath, resourceName);

                            project.ProjectImageResourcesManager.AddImage(temporaryFile, mainDockingWindow);

                            eventLog.Add($"Image resource added. Source path: {sourceFilePath} | Image resource name: {resourceName}");

                            addScreenMethod((short)picId, project.ProjectImageResourcesManager.GetImageKeyByName(resourceName));

                            OnScreenBackgroundImageChanged?.Invoke(this, new ProjectTreeScreenBackgroundImageChangedEventArgs((short)picId, resourceName));

                            eventLog.Add($@"Screen created at PicId == {picId}");
                        }
                    }
                    else
                    {
                        eventLog.Add($@"Existing screen used at PicId == {picId}");
                    }
                }
                catch (Exception ex)
                {
                    // Each screen image has its own try block, so a failing image is logged and
                    // the loop goes on with the next one.
                    eventLog.Add($"Exception: {ex}");
                }
            }

            foreach (var fontInfo in compiledProjectModel.FontInfos)
            {
                try
                {
                    // The copy takes the font's CleanFileName with its extension replaced by
                    // FileExtension, and it is this copied file's name that is parsed next.
                    var temporaryFile = CreateTemporaryFile(temporaryFolder, fontInfo.SourceFilePath, Path.ChangeExtension(fontInfo.CleanFileName, fontInfo.FileExtension));

                    // For D, the font file name may be malformed
                    var parsedFontInfo = Dorrador.Lib.Font.FontFileCodec.ParseFontFileName(Path.GetFileName(temporaryFile));

                    // A name that ParseFontFileName cannot read gives null, so the font is logged
                    // as not imported and skipped.
                    if (parsedFontInfo == null)
                    {
                        eventLog.Add($"Font not imported. Incorrect file name:\n\n{fontInfo.SourceFilePath}");
                        continue;
                    }

                    var fontLibrariesViewer = new ProjectFontResourcesViewer(project.ProjectFontResourcesManager, ToolForm.DialogControls.Ok);

                    var libraryName = fontLibrariesViewer.ImportLibrary(temporaryFile, parsedFontInfo);

                    eventLog.Add($"Font resource added. Source path: {fontInfo.SourceFilePath} | Font resource name: {libraryName}");
                }
                catch (Exception ex)
                {
                    eventLog.Add($"Exception: {ex}");
                }
            }

            foreach (var iconLibraryInfo in compiledProjectModel.IconLibraryInfos)
            {
                try
                {
                    var temporaryFile = CreateTemporaryFile(temporaryFolder, iconLibraryInfo.SourceFilePath, iconLibraryInfo.CleanFileName);

                    var iconLibrariesViewer = new ProjectIconResourcesViewer(project.ProjectIconResourcesManager, ToolForm.DialogControls.Ok);

                    iconLibrariesViewer.ImportLibrary(new string[] { temporaryFile });

                    eventLog.Add($"Icon library added. Source path: {iconLibraryInfo.SourceFilePath} | Icon library name: {iconLibraryInfo.CleanFileName}");
                }
                catch (Exception ex)
                {
                    eventLog.Add($"Exception: {ex}");
                }
            }

            // Controls come first in elements and display variables after them, which is also the
            // order in which they are added to screens at the end.
            var controls = compiledProjectModel.ConfigurationInfo.Controls;

            var displayVariables = compiledProjectModel.ConfigurationInfo.DisplayVariables;

            var elements = new List<ILcmElement>();

            elements.AddRange(controls);

            elements.AddRange(displayVariables);

            eventLog.Add($"{controls.Count} controls added.");

            eventLog.Add($"{displayVariables.Count} display variables added.");

            // Pairs each project font library with the model's font whose CleanFileName, with its
            // extension changed to ".dzk", equals the library name; for example "f.bin" becomes
            // "f.dzk". This gives the compiled project's old LibId for each library name.
            var joinedFontLibraryNameIds =
                from library in project.ProjectFontResourcesManager.FontLibraries
                join info in compiledProjectModel.FontInfos on library.LibraryName equals Path.ChangeExtension(info.CleanFileName, ".dzk")
                select new
                {
                    LibraryName = library.LibraryName,
                    LibId = info.LibId
                };

            // Matches elements that have a LibId property to a font library by old LibId. ToList
            // evaluates this now, before compileResourcesMethod runs.
            var joinedElementFontLibraryInfos =
                (from element in elements.Where(x => HasProperty(x, "LibId"))
                 join nameId in joinedFontLibraryNameIds on GetProperty(element, "LibId") equals nameId.LibId
                 select new
                 {
                     Element = element,
                     LibraryName = nameId.LibraryName
                 })

                 .ToList();

            // Icon libraries match when the library name equals the model's CleanFileName
            // unchanged.
            var joinedIconLibraryNameIds =
                from library in project.ProjectIconResourcesManager.IconLibraries
                join info in compiledProjectModel.IconLibraryInfos on library.LibraryName equals info.CleanFileName
                select new
                {
                    LibraryName = library.LibraryName,
                    LibId = info.LibId
                };

            // This query is not materialised, so it is evaluated again for each element in the
            // loop below, after compileResourcesMethod has run.
            var joinedElementIconLibraryInfos =
                from element in elements.Where(x => HasProperty(x, "LibId"))
                join nameId in joinedIconLibraryNameIds on GetProperty(element, "LibId") equals nameId.LibId
                select new
                {
                    Element = element,
                    LibraryName = nameId.LibraryName
                };

            // Add resources to project.
            compileResourcesMethod();

            // For each element with a LibId, a font match wins over an icon match, and with
            // neither the element keeps its LibId. For example, an element with LibId 5 that
            // matches icon library "a" but no font gets the Id of the report whose file name is
            // "a" or "a" plus an extension.
            foreach (var element in elements.Where(x => HasProperty(x, "LibId")))
            {
                var fontLibrary = joinedElementFontLibraryInfos.FirstOrDefault(x => x.Element == element);

                var iconLibrary = joinedElementIconLibraryInfos.FirstOrDefault(x => x.Element == element);

                var libName = fontLibrary?.LibraryName;

                if (string.IsNullOrEmpty(libName))
                {
                    libName = iconLibrary?.LibraryName;

                    if (string.IsNullOrEmpty(libName))
                    {
                        continue;
                    }
                }

                // This lookup needs compileResourcesMethod to have run first, so that the reports
                // hold the newly allocated IDs. An icon library's name is its report's file name
                // without the extension, a font library's the whole file name. When no report
                // matches, the old LibId is left in place.
                var libraryId = project.ResourceAllocationReports.FirstOrDefault(x => x.FileName == libName || Path.GetFileNameWithoutExtension(x.FileName) == libName)?.Id;

                if (libraryId != null)
                {
                    SetProperty(element, "LibId", libraryId);
                }
            }

            // Add screen elements.
            foreach (var element in elements)
            {
                try
                {
                    // Elements whose PicId has no screen are skipped without a log entry.
                    var screen = project.Screens.FirstOrDefault(x => x.PicId == element.PicId);
                    if (screen == null) continue;
                    // Each canvas element takes a fresh ID registered with the project's
                    // UniqueIdMngr, along with the element's Area and the project's Resolution.
                    var canvasElement = new CanvasElement(project.UniqueIdMngr.GetAndRegisterId(), screen.PicId, element.Area, project.Resolution, element);
                    screen.AddCanvasElement(canvasElement);
                    eventLog.Add($"{canvasElement.FriendlyType} added to Screen {screen.PicId}.");
                }
                catch (Exception ex)
                {
                    eventLog.Add($"Exception: {ex}");
                }
            }

            DeleteTemporaryFolder(temporaryFolder);

            eventLog.Add($"Temp folder deleted: \"{temporaryFolder}\"");

            return eventLog;
        }

        /// <summary>
        /// True when the object's runtime type has a public instance property of that name, so
        /// elements of any type can be tested for LibId.
        /// </summary>
        private bool HasProperty(object obj, string propertyName)
        {
            return obj.GetType().GetProperty(propertyName) != null;
        }

        /// <summary>
        /// Reads the property by reflection and unboxes it as int; the joins above compare this
        /// value with the model's LibId.
        /// </summary>
        private int GetProperty(object obj, string propertyName)
        {
            return (int)obj.GetType().GetProperty(propertyName).GetValue(obj, null);
        }

        /// <summary>
        /// Writes the value through reflection; the value must be assignable to the property's type
        /// or SetValue throws.
        /// </summary>
        private void SetProperty(object obj, string propertyName, object value)
        {
            obj.GetType().GetProperty(propertyName).SetValue(obj, value, null);
        }

        /// <summary>
        /// The GUID in the folder name keeps separate runs from sharing or clashing with a folder
        /// under the user's temp path.
        /// </summary>
        private string CreateTemporaryFolder()
        {
            var temporaryFolder = Path.Combine(
                    Path.GetTempPath(), $"UnicViewImport{Guid.NewGuid()}");

            Directory.CreateDirectory(temporaryFolder);

            return temporaryFolder;
        }

        /// <remarks>
        /// Copies the original file to a new file within the specified temporary folder. Returns the file path of the copy file.
        /// </remarks>
        private string CreateTemporaryFile(
            string temporaryFolder,
            string sourceFilePath,
            string cleanFileName)
        {
            // With overwrite: true, two sources with the same clean name leave only the later copy
            // in the folder.
            var temporaryFile = Path.Combine(temporaryFolder, cleanFileName);

            File.Copy(sourceFilePath, temporaryFile, overwrite: true);

            return temporaryFile;
        }

        private void DeleteTemporaryFolder(string temporaryFolder)
        {
            Directory.Delete(temporaryFolder, recursive: true);
        }

        #endregion
    }
}
