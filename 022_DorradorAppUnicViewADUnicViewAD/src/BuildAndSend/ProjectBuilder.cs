/*
 * Turns a project into the files the display needs and writes them under the project's output
 * folder: the system configuration, a controls file, a display variables file, and resource files
 * for background images, icon libraries and fonts. CompileResources deletes old resource files,
 * allocates ids to images, then icon libraries, then fonts, and writes their bytes. It then
 * replaces the project's allocation reports, remaps each canvas element's LibId where a resource's
 * id moved, and refreshes the static icon and font selector lists. CompileControls13 and
 * CompileDisplayVariables14 read those stored font reports to copy glyph sizes from a font's file
 * name into each element, so running them after CompileResources gives them the current font ids.
 * Elements are reached by reflection through properties named LibId, FontHorizontalSize and
 * FontVerticalSize rather than through a shared type.
 */
using Dorrador.App.UnicView.AD.UnicViewAD.ManufacturersInfo;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.AdCompiler;
using Dorrador.Lib.AdCompiler.Compiler;
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.AdCompiler.DisplayVariables;
using Dorrador.Lib.Modbus;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Dorrador.App.UnicView.AD.UnicViewAD.BuildAndSend
{
    /// <summary>
    /// Holds no state of its own; shared state lives in the Project passed to each method and in
    /// the static selector lists that CompileResources overwrites.
    /// </summary>
    public static class ProjectBuilder
    {
        /// <summary>
        /// Passes the project root to the system configuration's own Compile and returns its report
        /// unchanged.
        /// </summary>
        public static CompilationReportSystemConfiguration CompileSystemConfiguration(Project project)
        {
            return project.SystemConfiguration.Compile(project.FolderProjectRoot);    
        }


        /// <summary>
        /// Gathers every Control placed on any screen, in screen order then canvas order, and fills
        /// in font sizes from its font's file name. It then hands the array to FileGenerator with
        /// the output folder, the firmware series and Program.PLACEHOLDER_FIRMWARE_VERSION.
        /// </summary>
        public static CompilationReportControls13 CompileControls13(Project project)
        {
            var mergedControls = project.Screens
                                    .SelectMany(screen => screen.GetCanvasElements(), (screen, canvasElement) => new { screen, canvasElement })
                                    .Where(c => c.canvasElement.LcmElement is Control)
                                    .Select(c => c.canvasElement.LcmElement)
                                    .Cast<Control>()
                                    .ToArray();

            foreach (Control control in mergedControls)
            {
                foreach (PropertyInfo property in control.GetType().GetProperties())
                {
                    // Only a control type that exposes a LibId property takes part; its value is
                    // cast to int and looked up among the font reports by Id, so an id that
                    // belongs to no font report leaves the sizes untouched.
                    if (property.Name.Equals("LibId"))
                    {
                        int libId = (int)property.GetValue(control, null);

                        string fontPath = project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Font)
                                                                           .FirstOrDefault(x => x.Id == libId)?.FileName;
                        if (fontPath != null)
                        {
                            // The font file name must carry the size as _WIDTHxHEIGHT_. For
                            // font_16x24_a.dzk the match is _16x24_; stripping underscores gives
                            // 16x24, and splitting on x gives width 16 and height 24. Names
                            // without that pattern are skipped.
                            Match match = Regex.Match(fontPath, @"_\d+x\d+_");
                            if (match.Success)
                            {
                                string[] fontHeightWidth = match.Value.Replace("_", "")
                                                                      .Split('x');

                                int fontWidth = int.Parse(fontHeightWidth[0]);
                                int fontHeight = int.Parse(fontHeightWidth[1]);

                                // Each setter is looked up by name, so a control lacking either
                                // property keeps its old value for that axis.
                                control.GetType().GetProperties().FirstOrDefault(x => x.Name.Equals("FontHorizontalSize"))?.SetValue(control, fontWidth);
                                control.GetType().GetProperties().FirstOrDefault(x => x.Name.Equals("FontVerticalSize"))?.SetValue(control, fontHeight);
                            }
                        }
                    }
                }
            }

            return FileGenerator.CompileControls(mergedControls, Path.Combine(project.FolderProjectRoot, GlobalApplicationVariables.FolderOutput), project.SystemConfiguration.FirmwareSeries, Program.PLACEHOLDER_FIRMWARE_VERSION);

        }

        /// <summary>
        /// Runs the same font-size pass as CompileControls13, but for DisplayVariable elements, and
        /// may pad the list before FileGenerator writes the file. fillWithZeros and modbusSettings
        /// are passed straight through, together with the page descriptor, firmware series and
        /// firmware class.
        /// </summary>
        public static CompilationReportDisplayVariables14 CompileDisplayVariables14(Project project, bool fillWithZeros = false, ModbusSettings modbusSettings = null)
        {    
            var displayVariables = project.Screens
                                        .SelectMany(screen => screen.GetCanvasElements(), (screen, canvasElement) => new { screen, canvasElement })
                                        .Where(c => c.canvasElement.LcmElement is DisplayVariable)
                                        .Select(c => c.canvasElement.LcmElement)
                                        .Cast<DisplayVariable>()
                                        .ToList();
            foreach (DisplayVariable displayVariable in displayVariables)
            {
                foreach (PropertyInfo property in displayVariable.GetType().GetProperties())
                {
                    if (property.Name.Equals("LibId"))
                    {
                        int libId = (int)property.GetValue(displayVariable, null);

                        string fontPath = project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Font)
                                                                           .FirstOrDefault(x => x.Id == libId)?.FileName;
                        if (fontPath != null)
                        {
                            Match match = Regex.Match(fontPath, @"_\d+x\d+_");
                            if (match.Success)
                            {
                                string[] fontHeightWidth2 = match.Value.Replace("_", "")
                                                                       .Split('x');

                                int fontWidth = int.Parse(fontHeightWidth2[0]);
                                int fontHeight = int.Parse(fontHeightWidth2[1]);

                                displayVariable.GetType().GetProperties().FirstOrDefault(x => x.Name.Equals("FontHorizontalSize"))?.SetValue(displayVariable, fontWidth);
                                displayVariable.GetType().GetProperties().FirstOrDefault(x => x.Name.Equals("FontVerticalSize"))?.SetValue(displayVariable, fontHeight);
                            }
                        }
                    }
                }
            }

            // Each side uses -1 when it is empty. Screens with PicId up to 5 and variables only up
            // to 3 give 3 < 5, so an EmptyDisplayVariable with PicId 5 is appended. No variables
            // and one screen at PicId 0 give -1 < 0, which also appends one. With no screens
            // nothing is added.
            int maxPictureUsedByScreenInProject = project.Screens.Any() ? project.Screens.Max(x => x.PicId) : -1;
            if ((displayVariables.Any() ? displayVariables.Max(x => x.PicId) : -1) < maxPictureUsedByScreenInProject )
            {
                displayVariables.Add(new EmptyDisplayVariable() { PicId = maxPictureUsedByScreenInProject });
            }            

            return FileGenerator.CompileDisplayVariables(displayVariables.ToArray(), Path.Combine(project.FolderProjectRoot,
                                                         GlobalApplicationVariables.FolderOutput), project.SystemConfiguration.FirmwareSeries,
                                                         project.SystemConfiguration.FirmwareClass, modbusSettings, project.SystemConfiguration.PageDescriptor, fillWithZeros);
        }

        /// <summary>
        /// Rebuilds every resource from scratch and makes the project's stored reports and element
        /// LibIds match the new allocation. highQuality goes to the byte writer and
        /// useLegacyStartAddress goes to icon file generation.
        /// </summary>
        public static void CompileResources(Project project, bool highQuality, bool useLegacyStartAddress)
        {
            CleanResources(project); //cleans previously build resources.

            List<ResourceAllocationReport> resourceAllocationReports = new List<ResourceAllocationReport>();
            string outputFolder = Path.Combine(project.FolderProjectRoot, GlobalApplicationVariables.FolderOutput);
            string rgb565Folder = Path.Combine(project.FolderProjectRoot, GlobalApplicationVariables.FolderRgb565);

            // One entry per screen: its PicId as the image id, the image file in the background
            // images folder, the project resolution (the same for every screen), and the screen's
            // colorizing color and alpha.
            List<Tuple<short, string, Size, Color, int>> idPathResolutions = new List<Tuple<short, string, Size, Color, int>>();

            //BACKGROUND IMGs:
            foreach (Screen screen in project.Screens)
            {
                short backgroundImageID = screen.PicId;
                

                string fileName = screen.ImageName;
                string fullPath = Path.Combine(project.FolderProjectRoot, GlobalApplicationVariables.FolderBackgroundImages, fileName);
                Size backgroundImageResolution = project.Resolution;
                Color screenColorizingColor = screen.ColorizingColor;
                int screenColorizingAlpha = screen.ColorizingAlpha;
                Tuple<short, string, Size, Color, int> newTuple = new Tuple<short, string, Size, Color, int>(
                    backgroundImageID, fullPath, backgroundImageResolution, screenColorizingColor, screenColorizingAlpha);

                idPathResolutions.Add(newTuple);
            }

            resourceAllocationReports = resourceAllocationReports.Concat(ResourceIdAllocator.AllocateImages(idPathResolutions)).ToList();

            //ICONS:
            List<string> icoFiles = project.ProjectIconResourcesManager.GenerateIcoFiles(useLegacyStartAddress);
            // This argument slot later receives the id just past the last icon library, so icon
            // libraries here begin at 24.
            resourceAllocationReports = resourceAllocationReports.Concat(ResourceIdAllocator.AllocateIconLibrariesAndFonts(icoFiles.ToArray(), 24)).ToList();

            var iconResources = resourceAllocationReports.Where(x => x is IconResourceAllocationReport);

            short latestIconLibId = 0;
            ResourceAllocationReport[] iconResourceAllocationReports = iconResources as ResourceAllocationReport[] ?? iconResources.ToArray();
            if (iconResourceAllocationReports.Any())
            {
                // Id plus Length is the first id after a library's block, and the largest such
                // value becomes the start for fonts. Libraries at 24 with length 2 and at 26 with
                // length 1 give max(26, 27) = 27.
                latestIconLibId = (short) iconResourceAllocationReports.Max(x => x.Id+((IconResourceAllocationReport)x).Length);
            }

            //FONTS:
            List<string> fontFiles = project.ProjectFontResourcesManager.GenerateFontFiles();

            // The default font is added last, so it is allocated after every project font.
            fontFiles.Add(GlobalApplicationVariables.DefaultFontPath); //Add Default font file

            // With no icon libraries the fonts start at 24, where icons would have begun.
            resourceAllocationReports = iconResourceAllocationReports.Any()
                ? resourceAllocationReports.Concat(ResourceIdAllocator.AllocateIconLibrariesAndFonts(fontFiles.ToArray(), latestIconLibId)).ToList()
                : resourceAllocationReports.Concat(ResourceIdAllocator.AllocateIconLibrariesAndFonts(fontFiles.ToArray(), 24)).ToList();

            //INSERT BYTES
            ResourceIdAllocator.InsertIds(resourceAllocationReports, outputFolder, rgb565Folder, project.SystemConfiguration.Rotation, new DisplayInformation(project.SystemConfiguration.FirmwareSeries, project.SystemConfiguration.FirmwareClass, Size.Empty), highQuality);

            // Must run before the next line replaces project.ResourceAllocationReports, because it
            // compares the previous reports with the new ones.
            IdChanges resourceReallocationChanges = GetResourceReallocationChanges(project.ResourceAllocationReports, resourceAllocationReports);

            project.ResourceAllocationReports = resourceAllocationReports;


            foreach (Screen screen in project.Screens)
            {
                // Any element type with a LibId property is remapped here, whether it is a control
                // or a display variable.
                var mergedControls = screen.CanvasElements.Where(x => x.LcmElement.GetType().GetProperty("LibId") != null);

                foreach (CanvasElement mergedControl in mergedControls)
                {
                    var libIdProperty = mergedControl.LcmElement.GetType().GetProperty("LibId");
                    int libId = (int) libIdProperty.GetValue(mergedControl.LcmElement, null);

                    // Each element is looked up once by its old id. When ids shift in a chain, 30
                    // to 31 and 31 to 32, an element at 30 ends at 31 and is not carried on to 32.
                    // Only the first pair for a given previous id is used.
                    IdChangedPair idChangedPair = resourceReallocationChanges.IdChangedPairs.FirstOrDefault(x => x.PreviousId.Equals(libId));
                    if (idChangedPair != null)
                    {
                        int newId = idChangedPair.NewId;

                        libIdProperty.SetValue(mergedControl.LcmElement, newId);
                    }
                }
            }

            // The static selectors get fresh lists filtered by type from the new reports, so
            // anything reading them sees the ids just allocated.
            IconLibrarySelector.ResourceAllocationReports = new List<IResourceAllocationReport>(project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Icon));
            FontLibrarySelector.ResourceAllocationReports = new List<IResourceAllocationReport>(project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Font));
        }

        /// <summary>
        /// Splits a file into pieces no larger than maximumFileSize and pairs each piece's path
        /// with id plus its Index. Pieces with Index 0, 1 and 2 under id 40 get 40, 41 and 42.
        /// </summary>
        public static List<Tuple<string, int>> GetSplitResourceAllocationReportFiles(string filePath, int maximumFileSize, short id)
        {
            List<Tuple<string, int>> result = new List<Tuple<string, int>>();
            List<SplitFileReport> splitFileReports = FileManipulation.SplitFile(filePath, maximumFileSize);

            foreach (SplitFileReport splitFileReport in splitFileReports)
            {
                result.Add(new Tuple<string, int>(splitFileReport.FilePath, id + splitFileReport.Index));
            }

            return result;
        }

        /// <summary>
        /// Builds old-to-new id pairs for resources that appear in both lists under the same
        /// FileName but with a different Id.
        /// </summary>
        private static IdChanges GetResourceReallocationChanges(List<ResourceAllocationReport> previousAllocationReports, List<ResourceAllocationReport> newAllocationReports)
        {
            IdChanges idChanges = new IdChanges();

            foreach (ResourceAllocationReport resourceAllocationReport in newAllocationReports)
            {
                // Image ids are taken from screen PicIds and are not referenced through LibId, so
                // only non-image reports are compared.
                if (resourceAllocationReport.ResourceType != ResourceAllocationReport.ResourceTypes.Image)
                {
                    // Matching is by exact file name and takes the first previous report with that
                    // name; a resource new to this build has no match and yields no pair.
                    var previousReport = previousAllocationReports.Find(x => x.FileName == resourceAllocationReport.FileName);

                    if (previousReport != null && previousReport.Id != resourceAllocationReport.Id)
                    {
                        idChanges.Add(previousReport.Id, resourceAllocationReport.Id);
                    }
                }
            }

            return idChanges;
        }
        
        /// <summary>
        /// Deletes top-level files in the output folder whose extension, compared
        /// case-insensitively, is in this list; other files and subfolders stay.
        /// </summary>
        private static void CleanResources(Project project)
        {
            string[] resourceExtensions =
            {
                ".ICO", ".dzk", ".dzk", GlobalApplicationVariables.ExtensionBackgroundImageD,
                GlobalApplicationVariables.ExtensionBackgroundImageV, ".hzk",
                GlobalApplicationVariables.ExtensionBackgroundImageRawRgb565
            };

            string outputFolder = Path.Combine(project.FolderProjectRoot, GlobalApplicationVariables.FolderOutput);

            // Directory.GetFiles throws if the output folder is missing, and that exception is not
            // caught here.
            var filesToDelete = Directory.GetFiles(outputFolder).Where(x => resourceExtensions.Select(y => y.ToLowerInvariant()).Contains(Path.GetExtension(x).ToLowerInvariant())).ToList();
            foreach (string filePath in filesToDelete)
            {
                // A file that cannot be deleted is left in place and the loop goes on with the
                // rest.
                try
                {
                    File.Delete(filePath);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
