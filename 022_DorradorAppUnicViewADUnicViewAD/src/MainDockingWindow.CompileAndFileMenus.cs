/*
 * Sets which firmware-dependent toolbar buttons and menu items are visible, compiles project parts
 * and handles the File, Welcome, Recent Projects, layout and color commands for the main window.
 * Compilation runs each requested part through ProjectBuilder and shows each report in
 * _outputWindow. It then merges the output .bin files and copies the QR code library into the
 * project's output folder, and rolls all four reports into one result that picks the closing
 * notice. Each handler that replaces or closes the open project first calls
 * CheckSaveBeforeClosing. Compilation writes RamMap and IdLengthUsedByCustomIconAndFontLibraries
 * back into _project, so it ends by saving the project or flagging it as needing a save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.BuildAndSend;
using Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.StatusReporting;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.AdCompiler.Compiler;
using Dorrador.Lib.Forms;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    /// <summary>
    /// This window contains the base visual for the entire program. 
    /// </summary>
    public partial class MainDockingWindow
    {
        /// <summary>
        /// Determines whether the Interface should be changed based on the Firmware Revision
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="systemConfigurationChangedEventArgs">Passes <see cref="SystemConfigurationChangedEventArgs"/> that contains all the info on the <see cref="ProjectManagement.Project.SystemConfiguration"/></param>
        public void UpdateFirmwareDependentUI(object sender,
            SystemConfigurationChangedEventArgs systemConfigurationChangedEventArgs)
        {
            // FirmwareSeries is compared as an exact string, so case matters: a lowercase "d" or
            // any unlisted series matches no case, takes both default branches and so behaves like
            // "D".
            var firmwareRevision = systemConfigurationChangedEventArgs.SystemConfiguration.FirmwareSeries;

            // Buttons and menu items are merged into one object list per series so that a single
            // loop can handle both. The loops below set Visible only on ToolStripButton,
            // ToolStripMenuItem and ToolStripSeparator and skip any other object.
            var dSeriesControls = new List<object>();
            dSeriesControls.AddRange(_buttonsForDSeries);
            dSeriesControls.AddRange(_menuItemsForDSeries);

            var vSeriesControls = new List<object>();
            vSeriesControls.AddRange(_buttonsForVSeries);
            vSeriesControls.AddRange(_menuItemsForVSeries);

            // Re-enabled on every call so that switching away from "V" restores it; only the "V"
            // branch of the second switch disables it again.
            fillConfigurationFilesWithZerosToolStripMenuItem.Enabled = true;

            // First pass hides the other series: "V" hides the D-series controls, while "D", "X",
            // "J" and any other value hide the V-series ones. Hiding runs before showing, so a
            // control held in both lists ends up visible.
            switch (firmwareRevision)
            {
                case "D":
                {
                    foreach (var control in vSeriesControls)
                    {
                        if (control is ToolStripButton toolStripButton)
                        {
                            toolStripButton.Visible = false;
                        }
                        else if (control is ToolStripMenuItem toolStripMenuItem)
                        {
                            toolStripMenuItem.Visible = false;
                        }
                        else if (control is ToolStripSeparator toolStripSeparator)
                        {
                            toolStripSeparator.Visible = false;
                        }
                    }

                    break;
                }
                case "X":
                {
                    foreach (var control in vSeriesControls)
                    {
                        if (control is ToolStripButton toolStripButton)
                        {
                            toolStripButton.Visible = false;
                        }
                        else if (control is ToolStripMenuItem toolStripMenuItem)
                        {
                            toolStripMenuItem.Visible = false;
                        }
                        else if (control is ToolStripSeparator toolStripSeparator)
                        {
                            toolStripSeparator.Visible = false;
                        }
                    }

                    break;
                }
                case "J":
                {
                    foreach (var control in vSeriesControls)
                    {
                        if (control is ToolStripButton toolStripButton)
                        {
                            toolStripButton.Visible = false;
                        }
                        else if (control is ToolStripMenuItem toolStripMenuItem)
                        {
                            toolStripMenuItem.Visible = false;
                        }
                        else if (control is ToolStripSeparator toolStripSeparator)
                        {
                            toolStripSeparator.Visible = false;
                        }
                    }

                    break;
                }
                case "V":
                {
                    foreach (var control in dSeriesControls)
                    {
                        if (control is ToolStripButton toolStripButton)
                        {
                            toolStripButton.Visible = false;
                        }
                        else if (control is ToolStripMenuItem toolStripMenuItem)
                        {
                            toolStripMenuItem.Visible = false;
                        }
                        else if (control is ToolStripSeparator toolStripSeparator)
                        {
                            toolStripSeparator.Visible = false;
                        }
                    }

                    break;
                }
                default:
                {
                    foreach (var control in vSeriesControls)
                    {
                        if (control is ToolStripButton toolStripButton)
                        {
                            toolStripButton.Visible = false;
                        }
                        else if (control is ToolStripMenuItem toolStripMenuItem)
                        {
                            toolStripMenuItem.Visible = false;
                        }
                        else if (control is ToolStripSeparator toolStripSeparator)
                        {
                            toolStripSeparator.Visible = false;
                        }
                    }

                    break;
                }
            }

            // Second pass shows the set that pairs with the first pass. For "J" the V-series
            // controls end hidden and the D-series ones visible; for "V" it is the reverse.
            switch (firmwareRevision)
            {
                case "D":
                {
                    foreach (var control in dSeriesControls)
                    {
                        if (control is ToolStripButton toolStripButton)
                        {
                            toolStripButton.Visible = true;
                        }
                        else if (control is ToolStripMenuItem toolStripMenuItem)
                        {
                            toolStripMenuItem.Visible = true;
                        }
                        else if (control is ToolStripSeparator toolStripSeparator)
                        {
                            toolStripSeparator.Visible = true;
                        }
                    }

                    break;
                }
                case "X":
                {
                    foreach (var control in dSeriesControls)
                    {
                        if (control is ToolStripButton toolStripButton)
                        {
                            toolStripButton.Visible = true;
                        }
                        else if (control is ToolStripMenuItem toolStripMenuItem)
                        {
                            toolStripMenuItem.Visible = true;
                        }
                        else if (control is ToolStripSeparator toolStripSeparator)
                        {
                            toolStripSeparator.Visible = true;
                        }
                    }

                    break;
                }
                case "J":
                {
                    foreach (var control in dSeriesControls)
                    {
                        if (control is ToolStripButton toolStripButton)
                        {
                            toolStripButton.Visible = true;
                        }
                        else if (control is ToolStripMenuItem toolStripMenuItem)
                        {
                            toolStripMenuItem.Visible = true;
                        }
                        else if (control is ToolStripSeparator toolStripSeparator)
                        {
                            toolStripSeparator.Visible = true;
                        }
                    }

                    break;
                }
                case "V":
                {
                    foreach (var control in vSeriesControls)
                    {
                        if (control is ToolStripButton toolStripButton)
                        {
                            toolStripButton.Visible = true;
                        }
                        else if (control is ToolStripMenuItem toolStripMenuItem)
                        {
                            toolStripMenuItem.Visible = true;
                        }
                        else if (control is ToolStripSeparator toolStripSeparator)
                        {
                            toolStripSeparator.Visible = true;
                        }
                    }

                    // Only the V series turns the zero-fill option off, and it is also unchecked
                    // so it cannot stay checked while greyed out.
                    fillConfigurationFilesWithZerosToolStripMenuItem.Enabled = false;
                    fillConfigurationFilesWithZerosToolStripMenuItem.Checked = false;

                    break;
                }
                default:
                {
                    foreach (var control in dSeriesControls)
                    {
                        if (control is ToolStripButton toolStripButton)
                        {
                            toolStripButton.Visible = true;
                        }
                        else if (control is ToolStripMenuItem toolStripMenuItem)
                        {
                            toolStripMenuItem.Visible = true;
                        }
                        else if (control is ToolStripSeparator toolStripSeparator)
                        {
                            toolStripSeparator.Visible = true;
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Compiles the enum '<see cref="CompilableFiles"/>' into .bin files specified in the enum description
        /// </summary>
        /// <param name="filesToCompile"><see cref="IEnumerable{T}"/> of <see cref="CompilableFiles"/> enums that should be compiled</param>
        private void CompileFiles(IEnumerable<CompilableFiles> filesToCompile)
        {
            // Return if there are no files to compile
            if (filesToCompile == null)
            {
                // A null sequence returns before any UI change. An empty sequence still clears the
                // output window, opens and closes the splash, shows a result and runs the save
                // step.
                return;
            }

            // Clear the Output window
            _outputWindow.Clear();

            // Initialize variable indicating compilation status
            CompilationReportControls13 controlsCompilationReport =
                new CompilationReportControls13();
            // Every report starts as a fresh object so the result checks after the loop can read
            // all four even when only one part was compiled. A part that is not compiled
            // contributes whatever Result its constructor leaves.
            CompilationReportDisplayVariables14 displayVarsCompilationReport =
                new CompilationReportDisplayVariables14();
            CompilationReportResources resourcesCompilationReport = new CompilationReportResources();
            CompilationReportSystemConfiguration systemConfigCompilationReport =
                new CompilationReportSystemConfiguration();


            // Set only by the Controls13 and DisplayVariables14 branches and never reset. Once one
            // of them has run, the merge after the switch repeats for every later item of the
            // loop.
            var compilationSuccessful = false;

            // Set status in status bar
            _toolStripStatus.SetStatus(ToolStripStatus.Statuses.Compiling);

            // Open splash form
            WaitCircularForm.WindowName = "Compiling...";
            // These static splash settings are assigned before ShowSplashScreen opens the splash
            // over this window.
            WaitCircularForm.ShowCancel = false;
            WaitCircularForm.FadeInOutTime = 10;
            WaitCircularForm.ForceClose = true;
            WaitCircularForm.ShowSplashScreen(this);

            // Loop through the specified files and compile them
            foreach (var file in filesToCompile)
            {
                // Items with no case here, such as CompilableFiles.Os, compile nothing but still
                // pass through the merge check and the QR copy at the end of the iteration.
                switch (file)
                {
                    case CompilableFiles.SystemConfiguration:
                    {
                        WaitCircularForm.SetStatus("Compiling System Configuration");
                        // This report can be replaced later in the same run, because the Resources
                        // branch compiles the system configuration again.
                        systemConfigCompilationReport = ProjectBuilder.CompileSystemConfiguration(_project);

                        _outputWindow.ShowCompilationResultsSystemConfiguration(systemConfigCompilationReport);

                        break;
                    }
                    case CompilableFiles.Controls13:
                    {
                        WaitCircularForm.SetStatus("Compiling Controls");
                        controlsCompilationReport = ProjectBuilder.CompileControls13(_project);

                        _outputWindow.ShowCompilationResultsControls13(controlsCompilationReport);

                        // Marks that the output .bin files are due for merging; see the check
                        // after the switch.
                        compilationSuccessful = true;
                        break;
                    }
                    case CompilableFiles.DisplayVariables14:
                    {
                        WaitCircularForm.SetStatus("Compiling Display Variables");
                        displayVarsCompilationReport = ProjectBuilder.CompileDisplayVariables14(_project, false,
                            _project.ModbusSettings);
                        _outputWindow.ShowCompilationResultsDisplayVariables14(displayVarsCompilationReport);

                        // The report is handed to LcmElementTableWindow through a static property,
                        // and its RamMap is stored on the project. That change to _project is one
                        // reason the method ends by saving the project or flagging it.
                        LcmElementTableWindow.CompilationReportDisplayVariables14 = displayVarsCompilationReport;
                        _project.RamMap = displayVarsCompilationReport.RamMap;
                        
                        compilationSuccessful = true;
                        break;
                    }
                    case CompilableFiles.Resources:
                    {
                        WaitCircularForm.SetStatus("Compiling Resources");
                        // The start and end times bracket only CompileResources, so the size
                        // checks that follow are not part of the reported duration.
                        var compilationStartTime = DateTime.Now;
                        ProjectBuilder.CompileResources(_project,
                            this.compileHighQualityJPEGToolStripMenuItem.Checked,
                            this.useLegacyIconLibrariesToolStripMenuItem.Checked);
                        var compilationEndTime = DateTime.Now;

                        // Only allocation reports with Id 24 or above are counted, and Length is
                        // summed in blocks, not bytes. Example: icon reports with Ids 24 and 30
                        // and Lengths 2 and 1 give customIconCount 3, while a report with Id 10 is
                        // ignored.
                        var customIconCount = _project.ResourceAllocationReports
                            .OfType<IconResourceAllocationReport>()
                            .Where(x => x.Id >= 24)
                            .Sum(x => x.Length);

                        var customFontCount = _project.ResourceAllocationReports
                            .OfType<FontResourceAllocationReport>()
                            .Where(x => x.Id >= 24)
                            .Sum(x => x.Length);

                        var customFontAndIconCount = customIconCount + customFontCount; // In blocks
                        // Sums the byte sizes of the .jpg, .bmp and .png files directly inside the
                        // output folder; subfolders are not searched. The extension is lowercased
                        // before the test, so ".JPG" also counts. The long sum is cast to int.
                        var pictureCount = (int) Directory
                            .GetFiles(Path.Combine(_project.FolderProjectRoot,
                                GlobalApplicationVariables.FolderOutput))
                            .Where(x => new[] {".jpg", ".bmp", ".png"}.Contains(Path.GetExtension(x).ToLower()))
                            .Select(x => new FileInfo(x))
                            .Sum(x => x.Length);
                        // Each block is converted at 256 * 1024 = 262,144 bytes. Example:
                        // customIconCount 3 gives 786,432 bytes.
                        var customIconByteLength = customIconCount * 256 * 1024;
                        var customFontByteLength = customFontCount * 256 * 1024;
                        // The library total adds 24 blocks to the custom count. Example: 3 icon
                        // blocks plus 2 font blocks give (5 + 24) * 262,144 = 7,602,176 bytes.
                        // With 4,000,000 bytes of pictures, totalByteLength is 11,602,176.
                        var totalLibraryBlocks =
                            (customFontAndIconCount + 24) *
                            256 * 1024;
                        var totalByteLength = pictureCount + totalLibraryBlocks;

                        var resourceCompilationResult = CompilationReport.CompilationResult.Successful;
                        var resourceCompilationErrors = new List<CompilationErrorResources>();
                        var resourceCompilationWarnings = new List<CompilationWarningResources>();

                        // J series with class L gets graded warnings, and every other combination
                        // gets the single hard limit in the else branch. Both paths store the
                        // custom block count on the system configuration before compiling it
                        // again.
                        if (_project.SystemConfiguration.FirmwareSeries == "J" &&
                            _project.SystemConfiguration.FirmwareClass == "L")
                        {
                            _project.SystemConfiguration.IdLengthUsedByCustomIconAndFontLibraries =
                                customFontAndIconCount;

                            // Trips once customFontAndIconCount reaches 36, since 36 + 24 = 60. At
                            // 71 or more the next check adds a second warning. Both checks only
                            // raise the result to Warning.
                            if (customFontAndIconCount + 24 >= 60)
                            {
                                resourceCompilationWarnings.Add(new CompilationWarningResourcesTooManyLibraries(
                                    $"More than {16 - 16} MB used by Icon libraries and Custom Font libraries. LCMs with 16MB of memory or less will not work properly."));

                                resourceCompilationResult = CompilationReport.CompilationResult.Warning;
                            }

                            if (customFontAndIconCount + 24 >= 95)
                            {
                                resourceCompilationWarnings.Add(new CompilationWarningResourcesTooManyLibraries(
                                    $"More than {32 - 32} MB used by Icon libraries and Custom Font libraries. LCMs with 32MB of memory or less will not work properly."));

                                resourceCompilationResult = CompilationReport.CompilationResult.Warning;
                            }

                            // The budget is 16 * 1024 * 1024 - 512 * 1024 = 16,252,928 bytes, and
                            // the warning fires once totalByteLength reaches it. The
                            // 11,602,176-byte example above passes this check.
                            if (16 * 1024 * 1024 - 512 * 1024 - totalByteLength <= 0)
                            {
                                resourceCompilationWarnings.Add(new CompilationWarningResourcesTooManyPictures(
                                    $"Total resource usage exceeds {16 - 16} MB (Icon libraries + Custom Font libraries + Background Images. LCMs with 16MB of memory or less will not work properly."));

                                resourceCompilationResult = CompilationReport.CompilationResult.Warning;
                            }

                            // Same test against 32 * 1024 * 1024 - 1024 * 1024 = 32,505,856 bytes.
                            // Any total large enough for this warning also exceeds the smaller
                            // budget, so the two picture warnings then appear together.
                            if (32 * 1024 * 1024 - 1024 * 1024 - totalByteLength <= 0)
                            {
                                resourceCompilationWarnings.Add(new CompilationWarningResourcesTooManyPictures(
                                    $"Total resource usage exceeds {32 - 32} MB (Icon libraries + Custom Font libraries + Background Images. LCMs with 32MB of memory or less will not work properly."));

                                resourceCompilationResult = CompilationReport.CompilationResult.Warning;
                            }

                            // The system configuration is compiled again so that it picks up the
                            // IdLengthUsedByCustomIconAndFontLibraries value just set. Its report
                            // replaces any earlier one from this run and is the one the final
                            // result reads.
                            WaitCircularForm.SetStatus("Compiling System Configuration");
                            systemConfigCompilationReport = ProjectBuilder.CompileSystemConfiguration(_project);

                            _outputWindow.ShowCompilationResultsSystemConfiguration(systemConfigCompilationReport);
                        }
                        else
                        {
                            _project.SystemConfiguration.IdLengthUsedByCustomIconAndFontLibraries =
                                customFontAndIconCount;

                            // Outside J with class L the only limit is an Error at 104 or more
                            // custom blocks, since 104 + 24 = 128. No picture budget is checked
                            // there, though the sizes are still reported.
                            if (customFontAndIconCount + 24 >= 128)
                            {
                                resourceCompilationResult = CompilationReport.CompilationResult.Error;
                                resourceCompilationErrors.Add(new CompilationErrorResourcesTooManyLibraries());
                            }

                            WaitCircularForm.SetStatus("Compiling System Configuration");
                            systemConfigCompilationReport = ProjectBuilder.CompileSystemConfiguration(_project);

                            _outputWindow.ShowCompilationResultsSystemConfiguration(systemConfigCompilationReport);
                        }

                        // The resources report is assembled here from the figures above rather
                        // than returned by the builder. PictureFileLength and TotalFileLength are
                        // byte counts, and TotalLibraryFileLength also receives bytes despite the
                        // variable's name.
                        resourcesCompilationReport =
                            new CompilationReportResources
                            {
                                Result = resourceCompilationResult,
                                Errors = resourceCompilationErrors,
                                Warnings = resourceCompilationWarnings,
                                StartTime = compilationStartTime,
                                EndTime = compilationEndTime,
                                CustomFontFileLength = customFontByteLength,
                                CustomIconFileLength = customIconByteLength,
                                PictureFileLength = pictureCount,
                                TotalFileLength = totalByteLength,
                                TotalLibraryFileLength = totalLibraryBlocks
                            };
                        
                        _outputWindow.ShowCompilationResultsResources(resourcesCompilationReport);

                        break;
                    }
                }

                // The merge sits inside the loop, so it runs after each item once the flag is set.
                // With Compile All it runs after Controls13, DisplayVariables14 and Os.
                if (compilationSuccessful)
                {
                    FileGenerator.MergeFiles(Path.Combine(_project.FolderProjectRoot,
                        GlobalApplicationVariables.FolderOutput), "13Touch_Control_Config.bin",
                        "14Variable_Config.bin", "22_Config.bin", "UnicViewAD.bin");
                }

                var sourceQrFile = GlobalApplicationVariables.QrCodeLibraryPath;
                var destQrFile = Path.Combine(_project.FolderProjectRoot, GlobalApplicationVariables.FolderOutput,
                    GlobalApplicationVariables.QrCodeLibrary);

                // The QR code library is copied into the output folder after every item of the
                // loop, and the overwrite flag replaces the earlier copy each time.
                File.Copy(sourceQrFile, destQrFile, true);
            }

            // Close splash
            WaitCircularForm.CloseForm();

            // Set status in status bar.
            _toolStripStatus.SetStatus(ToolStripStatus.Statuses.Compiled);

            // Spins on the calling thread until WaitCircularForm.SplashClosed becomes true, so
            // nothing below runs until the splash reports it has closed.
            while (!WaitCircularForm.SplashClosed)
            {
                // Wait for splash to close
            }

            //Display Compilation complete Info
            var overallCompilationResult = CompilationReport.CompilationResult.Successful;

            // The warning check runs before the error check, so an Error in any report overrides a
            // Warning in another. Example: a system configuration Warning plus a resources Error
            // gives Error.
            if (systemConfigCompilationReport.Result == CompilationReport.CompilationResult.Warning
                || controlsCompilationReport.Result == CompilationReport.CompilationResult.Warning
                || displayVarsCompilationReport.Result == CompilationReport.CompilationResult.Warning
                || resourcesCompilationReport.Result == CompilationReport.CompilationResult.Warning)
            {
                overallCompilationResult = CompilationReport.CompilationResult.Warning;
            }

            if (systemConfigCompilationReport.Result == CompilationReport.CompilationResult.Error
                || controlsCompilationReport.Result == CompilationReport.CompilationResult.Error
                || displayVarsCompilationReport.Result == CompilationReport.CompilationResult.Error
                || resourcesCompilationReport.Result == CompilationReport.CompilationResult.Error)
            {
                overallCompilationResult = CompilationReport.CompilationResult.Error;
            }

            // A clean result only raises a taskbar notification, while warnings and errors open a
            // modal box owned by the main window.
            switch (overallCompilationResult)
            {
                case CompilationReport.CompilationResult.Successful:
                {
                    TaskBarNotification.ShowInfo("Compilation complete.\n\nSee Output Window for details.", "");
                    break;
                }
                case CompilationReport.CompilationResult.Warning:
                {
                    MessageBox.Show(Program.MainDockingWindowInstance,
                        @"Compilation complete, with Warnings.

See Output Window for details.",
                        @"Warnings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                }
                case CompilationReport.CompilationResult.Error:
                {
                    MessageBox.Show(Program.MainDockingWindowInstance,
                        @"Compilation complete, with Errors.

See Output Window for details.",
                        @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }
            }

            // This step runs after every compilation, whatever the overall result. When automatic
            // saving is off, true is passed to ProjectSaveNeeded instead, because compiling may
            // have changed RamMap and the library block count on _project.
            if (this.SaveProjectOnSuccessfulBuild)
            {
                SaveCurrentProject();
            }
            else
            {
                ProjectSaveNeeded(true);
            }
        }

        #region MenuEventHandlers

        /// <summary>
        /// Event handler for the "New Project" MenuItem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemNewProjectClick(object sender, EventArgs e)
        {
            // Calls CreateNewProjectDialog without a path, so the dialog receives that method's
            // default argument.
            CreateNewProjectDialog();
        }

        /// <summary>
        /// Creates the new project dialog
        /// </summary>
        private void CreateNewProjectDialog(string newProjectPath = "")
        {
            // Stops when CheckSaveBeforeClosing returns false, leaving the open project untouched
            // and showing no dialog.
            if (!this.CheckSaveBeforeClosing())
            {
                return;
            }

            NewProjectWindow newProject = new NewProjectWindow(newProjectPath);
            // The DialogClosing handler is attached before ShowDialog, because the modal call
            // blocks until the window closes and the handler has to be in place by then.
            newProject.DialogClosing += NewProjectWindowOnDialogClosing;
            newProject.ShowDialog();
        }

        /// <summary>
        /// Event handler for the "Open Project" MenuItem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemOpenProjectClick(object sender, EventArgs e)
        {
            // Same save prompt as the other commands that replace the project; if it returns
            // false, no file dialog is shown.
            if (!this.CheckSaveBeforeClosing())
            {
                return;
            }

            // Set Filter values to include the legacy XML as well as the new storagespace format
            OpenFileDialog fileDialog = new OpenFileDialog
            {
                Filter = string.Join("|",
                    $"UnicView AD Project File (new and legacy)|*{StoragespaceHelper.FileExtensionWithPeriod};*{GlobalApplicationVariables.ExtensionProject}",
                    $"UnicView AD Project File|*{StoragespaceHelper.FileExtensionWithPeriod}",
                    $"UnicView AD Legacy|*{GlobalApplicationVariables.ExtensionProject}"),
                Multiselect = false
            };

            var streamResult = fileDialog.ShowDialog();
            if (streamResult != DialogResult.OK)
            {
                return;
            }

            // The chosen path is checked again before anything is closed, so a missing file ends
            // with an error box and the current project stays open.
            if (!File.Exists(fileDialog.FileName))
            {
                MessageBox.Show(Program.MainDockingWindowInstance, @"File doesn't exist!", @"Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The open project is torn down before loading: the workstation closes first, then the
            // persistence manager closes the project, and only then does LoadProject run.
            if (ProjectIsOpen)
            {
                CloseWorkStation();

                _persistenceManager.CloseProject();
            }

            // Load the project
            LoadProject(fileDialog.FileName);
        }

        /// <summary>
        /// Event handler for the "Save Project" MenuItem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemSaveProjectClick(object sender, EventArgs e)
        {
            SaveCurrentProject();
        }

        /// <summary>
        /// Event handler for the "Save Project As" MenuItem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemSaveProjectAsClick(object sender, EventArgs e)
        {
            // Ask to where the file should be saved
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                AddExtension = true,
                DefaultExt = StoragespaceHelper.FileExtensionWithPeriod,
                FileName = Path.GetFileNameWithoutExtension(this._persistenceManager.CurrentStoragespaceFilepath) +
                           "_COPY"
            };

            // The suggested name is the current storagespace file name without its extension plus
            // "_COPY". AddExtension with DefaultExt supplies the storagespace extension when the
            // user types none.
            var fileDialogResult = saveFileDialog.ShowDialog(this);
            if (fileDialogResult != DialogResult.OK)
            {
                return;
            }

            // Saving the copy also saves the current project, so the user confirms after choosing
            // the path. Any answer other than OK returns before SaveCurrentProjectAs is called.
            if (MessageBox.Show(Program.MainDockingWindowInstance,
                @"This will SAVE the current project, do you want to continue?

Click ""OK"" to save, click ""Cancel"" to abort.", @"Save confirmation",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            SaveCurrentProjectAs(saveFileDialog.FileName);
        }

        /// <summary>
        /// Event handler for the "Close Project" MenuItem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemCloseProjectClick(object sender, EventArgs e)
        {
            // The project closes only after the save prompt succeeds. The persistence manager
            // closes it first, then the workstation is closed.
            if (!CheckSaveBeforeClosing())
            {
                return;
            }

            _persistenceManager.CloseProject();

            // Close the workstation with the project file
            this.CloseWorkStation();
        }

        #endregion


        #region ButtonEventHandlers

        /// <summary>
        /// Event handler for the "New Project" Welcome Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void WelcomeButtonNewProjectOnClickEventHandler(object sender, EventArgs eventArgs)
        {
            // The Welcome buttons reuse the menu handlers, so both routes go through the same save
            // prompt and dialogs.
            this.MenuItemNewProjectClick(sender, eventArgs);
        }

        /// <summary>
        /// Event handler for the "Open Project" Welcome Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void WelcomeButtonOpenProjectOnClickEventHandler(object sender, EventArgs eventArgs)
        {
            this.MenuItemOpenProjectClick(sender, eventArgs);
        }

        #endregion

        #region Recent Projects

        /// <summary>
        /// Event handler, generates the dropdown list, when the dropdown button needs to be rendered
        /// </summary>
        /// <param name="sender">Any item is cast to an MenuItem</param>
        /// <param name="e">Arguments passed</param>
        private void recentProjectsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // The dropdown is cleared and rebuilt from _recentProjectsManager on every opening, so
            // additions and removals show up the next time it opens. An empty list leaves the
            // submenu with no items.
            ToolStripMenuItem menuItem = this.menuItemRecentProjects;

            menuItem.DropDownItems.Clear();

            if (_recentProjectsManager.RecentProjects.Count < 1)
            {
                return;
            }

            foreach (var project in _recentProjectsManager.RecentProjects)
            {
                // Each item's text is the stored project path, which ItemOnMouseUp reads back.
                // MouseUp carries the pressed button, which TryOpenRecentProject uses to choose
                // between opening the project and removing it from the list.
                ToolStripItem item = menuItem.DropDownItems.Add(project);

                item.MouseUp += this.ItemOnMouseUp;
            }
        }

        /// <summary>
        /// Event handler for click event on drop down list item 
        /// </summary>
        /// <param name="sender">Casts item to a ToolStripMenuItem</param>
        /// <param name="mouseEventArgs">Needed for LMB/RMB check</param>
        private void ItemOnMouseUp(object sender, MouseEventArgs mouseEventArgs)
        {
            // Any sender that is not a ToolStripMenuItem is ignored.
            if (!(sender is ToolStripMenuItem item))
            {
                return;
            }

            var filePath = item.Text;

            TryOpenRecentProject(filePath, mouseEventArgs);
        }

        /// <summary>
        /// Backend to handle opening recent projects, based on mouse button clicked
        /// </summary>
        /// <param name="filePath">Path to project that should be opened</param>
        /// <param name="mouseEventArgs">Used to determine, which button was pressed down</param>
        private void TryOpenRecentProject(string filePath, MouseEventArgs mouseEventArgs)
        {
            // An exception thrown in either branch, for example by File.GetAttributes or
            // LoadProject, is caught below and the click ends without a message.
            try
            {
                // Left opens the project, right offers to remove it from the list, and any other
                // button does nothing. Only the left branch asks to save first, since only it
                // replaces the open project.
                switch (mouseEventArgs.Button)
                {
                    case MouseButtons.Left:
                        if (!this.CheckSaveBeforeClosing())
                        {
                            return;
                        }

                        // Check if file exists
                        if (_recentProjectsManager.CheckProjectPathExists(filePath))
                        {
                            // A stored entry may be a folder. It is turned into the project file
                            // inside that folder: Path.Combine(folder, FileProject) with its
                            // extension changed to ExtensionProject.
                            if (File.GetAttributes(filePath).HasFlag(FileAttributes.Directory))
                            {
                                filePath = Path.ChangeExtension(
                                    Path.Combine(filePath, GlobalApplicationVariables.FileProject),
                                    GlobalApplicationVariables.ExtensionProject);
                            }

                            this.LoadProject(filePath);
                        }
                        else
                        {
                            // A missing path is not removed automatically; answering No keeps it
                            // in the list.
                            var dialogResult =
                                MessageBox.Show(Program.MainDockingWindowInstance,
                                    $@"The project ""{filePath}"" no longer exists.

Do you want to remove this project from the list?", @"Question",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button1);

                            if (dialogResult == DialogResult.Yes)
                            {
                                _recentProjectsManager.Remove(filePath);
                            }
                        }
                        break;
                    case MouseButtons.Right:
                        // Removal by right click needs only this confirmation and does not check
                        // whether the path still exists.
                        var dialogResultRemove = MessageBox.Show(Program.MainDockingWindowInstance,
                            $@"Do you want to remove the project ""{filePath}"" from the list?", @"Question",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1);

                        if (dialogResultRemove == DialogResult.Yes)
                        {
                            _recentProjectsManager.Remove(filePath);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// Event handler to compile only System Configuration
        /// </summary>
        /// <param name="sender">System Configuration compiler button/menu event handler</param>
        /// <param name="eventArgs">Arguments passed</param>
        private void CompileSystemConfigOnClick(object sender, EventArgs eventArgs)
        {
            // Compiles only the system configuration, so the resource limits are not rechecked and
            // no merge runs, because the merge flag stays false.
            this.CompileFiles(new[] {CompilableFiles.SystemConfiguration});
        }

        /// <summary>
        /// Event handler to compile only Controls
        /// </summary>
        /// <param name="sender">Control compiler button/menu event handler</param>
        /// <param name="eventArgs">Arguments passed</param>
        private void CompileControlsOnClick(object sender, EventArgs eventArgs)
        {
            // Compiling Controls13 alone sets the merge flag, so the output .bin files are merged
            // and the QR library is copied after it.
            this.CompileFiles(new[] {CompilableFiles.Controls13});
        }

        /// <summary>
        /// Event handler to compile only Display Variables
        /// </summary>
        /// <param name="sender">Display Variable compiler button/menu event handler</param>
        /// <param name="eventArgs">Arguments passed</param>
        private void CompileVariableDisplaysOnClick(object sender, EventArgs eventArgs)
        {
            // Also stores the new RamMap on the project and hands the report to
            // LcmElementTableWindow, which triggers the merge as well.
            this.CompileFiles(new[] {CompilableFiles.DisplayVariables14});
        }

        /// <summary>
        /// Event handler to compile all files
        /// </summary>
        /// <param name="sender">Compile all button/menu event handler</param>
        /// <param name="eventArgs">Arguments passed</param>
        private void CompileAllOnClick(object sender, EventArgs eventArgs)
        {
            // Order matters: Resources runs after SystemConfiguration and recompiles it with the
            // new library block count, and merging starts once Controls13 has run. Os has no
            // branch in CompileFiles, so it only adds another merge and QR copy.
            this.CompileFiles(new[]
            {
                CompilableFiles.SystemConfiguration,
                CompilableFiles.Resources,
                CompilableFiles.Controls13,
                CompilableFiles.DisplayVariables14,
                CompilableFiles.Os
            });
        }

        /// <summary>
        /// Event handler for loading in the default layout.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loadLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Load in the default layout
            _mainPanel.LoadDefault();
        }

        /// <summary>
        /// Event handler for saving the current layout to be loaded at startup.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Save the current layout
            _mainPanel.SaveCurrent();
        }

        /// <summary>
        /// Stores the current panel layout through _mainPanel.SaveDefault, which is a separate call
        /// from the SaveCurrent used by the Save Layout item.
        /// </summary>
        private void saveCurrentLayoutAsDefaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Save the current layout to be used when the application first loads.
            _mainPanel.SaveDefault();
        }

        /// <summary>
        /// Opens a new ColorSettingsWindow on each click and blocks until it is closed.
        /// </summary>
        private void colorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var colorSettingsWindow = new ColorSettingsWindow();
            colorSettingsWindow.ShowDialog();
        }
    }
}
