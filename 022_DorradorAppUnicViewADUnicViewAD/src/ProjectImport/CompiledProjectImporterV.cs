/*
 * Imports a V-format compiled project folder into an existing Project. It reads the folder, copies
 * background images, fonts and icon libraries into a per-call temporary folder, and registers them
 * with the project's resource managers, creating screens for new picture IDs. It then matches each
 * control or display variable that has a LibId to the font or icon library it referred to, and
 * runs the caller's compile step. Each such LibId is rewritten to the Id of the matching compiled
 * resource report. Finally every element is wrapped in a CanvasElement on its screen and the
 * temporary folder is deleted. The caller gets an EventLog describing each step.
 */
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectFontResources;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectIconResources;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;
using Dorrador.Lib.AdCompiler;
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.AdCompiler.Decompiler;
using Dorrador.Lib.AdCompiler.DisplayVariables;
using Dorrador.Lib.Font;
using Dorrador.Lib.Forms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectImport
{
    /// <summary>
    /// Implements ICompiledProjectImporter for the V project format.
    /// </summary>
    public class CompiledProjectImporterV : ICompiledProjectImporter
    {
        /// <summary>
        /// The reader is always VFileReader; it turns the folder into the screen, font, icon and
        /// configuration lists used by Process.
        /// </summary>
        private readonly ICompiledAdFileReader _fileReader = new VFileReader();

        /// <summary>
        /// Raised once for each screen created from an imported background, after addScreenMethod
        /// has added it.
        /// </summary>
        public event EventHandler<ProjectTreeScreenBackgroundImageChangedEventArgs> OnScreenBackgroundImageChanged;

        /// <summary>
        /// addScreenMethod receives a PicId and an image resource key. compileResourcesMethod is
        /// called exactly once, after all resources are imported and before
        /// project.ResourceAllocationReports is read to remap LibIds.
        /// </summary>
        public EventLog Process(string folderPath, MainDockingWindow mainDockingWindow, Project project, Action<short, string> addScreenMethod, Action compileResourcesMethod)
        {
            var eventLog = new EventLog();

            // Read V project
            eventLog.Add("Reading folder: \"" + folderPath + "\"");
            // Sits outside any try block, so a read failure propagates to the caller before the
            // temporary folder is created.
            var vProject = _fileReader.ReadFolder(folderPath);

            // Create temporary folder
            string temporaryFolder = CreateTemporaryFolder();
            // The folder holds copies renamed to their clean names. Resources are imported from
            // these copies rather than from the source files.
            eventLog.Add("Temp folder created: \"" + temporaryFolder + "\"");

            // Import background images and create screens
            foreach (var screenImageInfo in vProject.ScreenImageInfos)
            {
                // Each image has its own try block, so one failure is logged and the remaining
                // images still import.
                try
                {
                    // Get the PicID
                    int picId = screenImageInfo.PicId;

                    // Get the matching Screen if exists
                    var screen = project.Screens.FirstOrDefault(x => x.PicId == picId);

                    // If no matching Screen is found
                    if (screen == null)
                    {
                        // Create the Screen if the PicId is non-negative
                        if (picId >= 0)
                        {
                            // Write image to temporary folder
                            var sourceFilePath = screenImageInfo.SourceFilePath;
                            // The clean file name serves as both the temporary copy's name and the
                            // name used to look up the image key below.
                            var imageFileName = screenImageInfo.CleanFileName;
                            // Copies with overwrite, so two sources with the same clean name leave
                            // only the later file in the temporary folder.
                            var imageFilePath = CreateTemporaryFile(temporaryFolder, sourceFilePath, imageFileName);

                            // Add background image
                            project.ProjectImageResourcesManager.AddImage(imageFilePath, mainDockingWindow);
                            // Images whose PicId is negative never reach this point and are
                            // skipped without a log entry.
                            eventLog.Add("Image resource added. Source path: " + sourceFilePath + " | Image resource name: " + imageFileName);

                            // Add screen
                            addScreenMethod((short)picId, project.ProjectImageResourcesManager.GetImageKeyByName(imageFileName));

                            // Raise event
                            OnScreenBackgroundImageChanged?.Invoke(this, new ProjectTreeScreenBackgroundImageChangedEventArgs((short)picId, imageFileName));

                            // Logged only after the screen and event both succeed; an exception
                            // before this records only the exception text.
                            eventLog.Add(string.Format("Screen created at PicId == {0}", picId));
                        }
                    }
                    else
                    {
                        // No image is imported in this branch.
                        eventLog.Add(string.Format("Existing screen used at PicId == {0}", picId));
                    }
                }
                catch (Exception ex)
                {
                    // The whole exception, including its stack trace, goes into the event log.
                    eventLog.Add(string.Format("Exception: {0}", ex));
                }
            }

            // Import fonts
            foreach (var fontInfo in vProject.FontInfos)
            {
                // The font is copied with its clean name and the extension given by its
                // FileExtension field.
                try
                {
                    // Write font to temporary folder
                    var fontFilePath = CreateTemporaryFile(temporaryFolder, fontInfo.SourceFilePath, Path.ChangeExtension(fontInfo.CleanFileName, fontInfo.FileExtension));

                    // Get the font file name
                    var parsedFontFileName = FontFileCodec.ParseFontFileName(Path.GetFileName(fontFilePath));

                    // A null result means FontFileCodec could not parse the name. The font is
                    // skipped, but its copy stays in the temporary folder until that folder is
                    // deleted.
                    if (parsedFontFileName == null)
                    {
                        eventLog.Add("Font not imported. Incorrect file name:\n\n" + fontInfo.SourceFilePath);
                        continue;
                    }

                    // Add font
                    var projectFontResourcesViewer = new ProjectFontResourcesViewer(project.ProjectFontResourcesManager, ToolForm.DialogControls.Ok, ToolForm.DialogControls.Cancel);
                    // A new viewer is built for each font only to call ImportLibrary, which
                    // returns the name the font resource was stored under.
                    var fontResourceName = projectFontResourcesViewer.ImportLibrary(fontFilePath, parsedFontFileName);

                    eventLog.Add("Font resource added. Source path: " + fontInfo.SourceFilePath + " | Font resource name: " + fontResourceName);
                }
                catch (Exception ex)
                {
                    eventLog.Add(string.Format("Exception: {0}", ex));
                }
            }

            // Import icon libraries
            foreach (var iconLibraryInfo in vProject.IconLibraryInfos)
            {
                // Icon libraries are copied under their clean file name unchanged.
                try
                {
                    // Write icon library to temporary folder
                    var iconLibraryFilePath = CreateTemporaryFile(temporaryFolder, iconLibraryInfo.SourceFilePath, iconLibraryInfo.CleanFileName);

                    // Import icon library
                    var projectIconResourcesViewer = new ProjectIconResourcesViewer(project.ProjectIconResourcesManager, ToolForm.DialogControls.Ok, ToolForm.DialogControls.Cancel);
                    // ImportLibrary takes an array, but here it is given a single path per
                    // library.
                    projectIconResourcesViewer.ImportLibrary(new string[] { iconLibraryFilePath });

                    eventLog.Add("Icon library added. Source path: " + iconLibraryInfo.SourceFilePath + " | Icon library name: " + iconLibraryInfo.CleanFileName);
                }
                catch (Exception ex)
                {
                    eventLog.Add(string.Format("Exception: {0}", ex));
                }
            }

            // Gather controls and display variables
            var vControls = vProject.ConfigurationInfo.Controls;
            // Controls and display variables are merged into one list, controls first, and this
            // list is used for both LibId remapping and screen placement.
            var vDisplayVariables = vProject.ConfigurationInfo.DisplayVariables;
            var vLcmElements = new List<ILcmElement>();
            vLcmElements.AddRange(vControls);
            vLcmElements.AddRange(vDisplayVariables);

            // These are the counts read from the configuration. Elements later skipped for lack of
            // a screen are still included.
            eventLog.Add(string.Format("{0} controls added.", vControls.Count));
            eventLog.Add(string.Format("{0} display variables added.", vDisplayVariables.Count));

            // Compile resources
            var vFontComponents =
                project.ProjectFontResourcesManager.FontLibraries
                .Join(
                    vProject.FontInfos,
                    fontLibrary => fontLibrary.LibraryName,
                    fontInfo => Path.ChangeExtension(fontInfo.CleanFileName, ".dzk"),
                    (fontLibrary, fontInfo) => new { fontLibrary.LibraryName, fontInfo.LibId });
            // A font library is matched to its source when its name equals the clean file name
            // with a .dzk extension. For example, clean name "Big.fnt" with LibId 3 matches
            // library "Big.dzk", so every element whose LibId is 3 pairs with "Big.dzk". ToList
            // fixes these pairs before the loop below rewrites LibId; a deferred query would
            // re-read the rewritten values.
            var vLcmElementFontResourceInfo =
                vLcmElements
                .Where(x => HasProperty(x, "LibId"))
                .Join(
                    vFontComponents,
                    x => GetProperty(x, "LibId"),
                    y => y.LibId,
                    (x, y) => new { x, y.LibraryName })
                .ToList();

            // Icon libraries match when the library name equals the clean file name exactly,
            // without any extension change.
            var vIconComponents =
                project.ProjectIconResourcesManager.IconLibraries
                .Join(
                    vProject.IconLibraryInfos,
                    iconLibrary => iconLibrary.LibraryName,
                    iconLibraryInfo => iconLibraryInfo.CleanFileName,
                    (iconLibrary, iconLibraryInfo) => new { iconLibrary.LibraryName, iconLibraryInfo.LibId });
            // Pairs elements with icon libraries by original LibId. This result is also made into
            // a list before LibIds change.
            var vLcmElementIconResourceInfo =
                vLcmElements
                .Where(x => HasProperty(x, "LibId"))
                .Join(
                    vIconComponents,
                    x => GetProperty(x, "LibId"),
                    y => y.LibId,
                    (x, y) => new { x, y.LibraryName })
                .ToList();

            // Must run after every resource is imported and after the pairs are gathered, because
            // the loop below looks up the compiled Ids it produces.
            compileResourcesMethod();

            // Only elements that expose a public LibId property are remapped.
            foreach (var lcmElement in vLcmElements.Where(x => HasProperty(x, "LibId")))
            {
                // The element is matched by reference, since == on an interface type compares
                // references.
                var fontComponent = vLcmElementFontResourceInfo.FirstOrDefault(x => x.x == lcmElement);
                var fontLibName = fontComponent?.LibraryName;

                // A font match takes precedence; the icon pairs are consulted only when no font
                // library name was found.
                if (string.IsNullOrEmpty(fontLibName))
                {
                    var iconComponent = vLcmElementIconResourceInfo.FirstOrDefault(x => x.x == lcmElement);
                    fontLibName = iconComponent?.LibraryName;
                    if (string.IsNullOrEmpty(fontLibName))
                    {
                        // An element whose LibId matches no imported library keeps its original
                        // LibId.
                        continue;
                    }
                }

                // A font library's name is its report's whole file name, an icon library's the file name
                // without the extension.
                var compiledResourceInfo = project.ResourceAllocationReports.FirstOrDefault(x => x.FileName == fontLibName || Path.GetFileNameWithoutExtension(x.FileName) == fontLibName);

                // Stays null when no resource report matches the library name; LibId is then left
                // unchanged.
                var compiledResourceId = compiledResourceInfo?.Id;
                if (compiledResourceId != null)
                {
                    // Set by reflection as an object, so the report's Id must be assignable to the
                    // element's LibId type.
                    SetProperty(lcmElement, "LibId", compiledResourceId);
                }
            }

            // Add elements to screens
            foreach (var lcmElement in vLcmElements)
            {
                // Each element has its own try block, so a failed placement is logged and the rest
                // still go onto their screens.
                try
                {
                    // Get screen
                    var screen = project.Screens.FirstOrDefault(x => x.PicId == lcmElement.PicId);
                    // Elements whose PicId has no screen are skipped without any log entry.
                    if (screen == null) continue;

                    // Add Canvas object to screen
                    var canvasElement = new CanvasElement(project.UniqueIdMngr.GetAndRegisterId(), screen.PicId, lcmElement.Area, project.Resolution, lcmElement);
                    // Each element gets a fresh id registered with the project's unique id
                    // manager.
                    screen.AddCanvasElement(canvasElement);

                    // FriendlyType names the element's kind in the log.
                    eventLog.Add(string.Format("{0} added to Screen {1}.", canvasElement.FriendlyType, screen.PicId));
                }
                catch (Exception ex)
                {
                    eventLog.Add(string.Format("Exception: {0}", ex));
                }
            }

            // Delete temporary folder
            DeleteTemporaryFolder(temporaryFolder);
            // Deletion happens only when Process reaches this point; an exception escaping earlier
            // ends the method before it.
            eventLog.Add("Temp folder deleted: \"" + temporaryFolder + "\"");

            // Done
            return eventLog;
        }

        /// <summary>
        /// Type.GetProperty without binding flags finds only public properties.
        /// </summary>
        private bool HasProperty(object obj, string propertyName)
        {
            return obj.GetType().GetProperty(propertyName) != null;
        }

        /// <summary>
        /// The unboxing cast succeeds only if the property holds an int; any other type throws
        /// InvalidCastException.
        /// </summary>
        private int GetProperty(object obj, string propertyName)
        {
            var prop = obj.GetType().GetProperty(propertyName);
            return (int)prop.GetValue(obj, null);
        }

        /// <summary>
        /// Throws if the property is missing or the value's type cannot be assigned to it.
        /// </summary>
        private void SetProperty(object obj, string propertyName, object value)
        {
            var prop = obj.GetType().GetProperty(propertyName);
            prop.SetValue(obj, value, null);
        }

        /// <summary>
        /// A GUID in the folder name gives each call its own folder under the user's temp path.
        /// </summary>
        private string CreateTemporaryFolder()
        {
            // For example, a folder named UnicViewImport followed by a new GUID.
            var temporaryFolder = Path.Combine(Path.GetTempPath(), string.Format("UnicViewImport{0}", Guid.NewGuid()));
            Directory.CreateDirectory(temporaryFolder);
            return temporaryFolder;
        }

        /// <summary>
        /// Returns the path of the copy so the caller imports from the temporary folder.
        /// </summary>
        private string CreateTemporaryFile(string temporaryFolder, string sourceFilePath, string cleanFileName)
        {
            // Create file name
            var temporaryFilePath = Path.Combine(temporaryFolder, cleanFileName);

            // Write file to temporary folder
            File.Copy(sourceFilePath, temporaryFilePath, true);

            // Done
            return temporaryFilePath;
        }

        /// <summary>
        /// Recursive, so all copied images, fonts and icon libraries are removed with the folder.
        /// </summary>
        private void DeleteTemporaryFolder(string temporaryFolder)
        {
            // Delete temporary folder
            Directory.Delete(temporaryFolder, true);
        }
    }
}
