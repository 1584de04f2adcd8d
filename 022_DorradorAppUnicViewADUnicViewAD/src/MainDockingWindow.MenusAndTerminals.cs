/*
 * Handles the main window's menu commands, tool strip clicks and option toggles, along with the
 * UnicView Terminal processes it starts and the project import wizard. Checkable option items copy
 * their state into Settings.Default, and the resource viewer dialogs report edits back through
 * ProjectSaveNeeded. Each terminal process gets its own named pipe server, kept in _pipes
 * alongside the process in _activeTerminalProcesses. Every pipe receives the system configuration
 * when its client connects and again whenever the configuration changes. When the process exits,
 * its pipe is stopped and both entries are removed. WndProc and OnActivated share
 * _handleFirstClickOnActivated: the first sets it on a click-activation, and the second consumes
 * it to replay that click on a tool strip item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infralution.Localization;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Dorrador.App.UnicView.AD.UnicViewAD.AutoBackup;
using Dorrador.App.UnicView.AD.UnicViewAD.BuildAndSend;
using Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern;
using Dorrador.App.UnicView.AD.UnicViewAD.InternetUpdates;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.NamedPipes;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectFontResources;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectIconResources;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectImport;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.Properties;
using Dorrador.App.UnicView.AD.UnicViewAD.ScreenShots;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;
using Dorrador.Lib.AdCompiler;
using Dorrador.Lib.Forms;
using Formatting = Newtonsoft.Json.Formatting;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    public partial class MainDockingWindow : BaseForm
    {
        #region Public methods

        /// <summary>
        /// Shows a message box owned by the main window from any thread. Off the UI thread it goes
        /// through Invoke, which blocks the caller until the box is dismissed.
        /// </summary>
        public void ShowMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    MessageBox.Show(Program.MainDockingWindowInstance, message, caption, buttons, icon);
                });
            }
            else MessageBox.Show(Program.MainDockingWindowInstance, message, caption, buttons, icon);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The backupper is stopped before the settings dialog opens and restarted afterwards
        /// whether or not the user pressed OK. Settings are only copied when the dialog returns OK.
        /// </summary>
        private void backupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BackupSettingsWindow backupSettingsWindow = new BackupSettingsWindow();
            StopBackupper();

            if (backupSettingsWindow.ShowDialog() == DialogResult.OK)
            {
                backupSettingsWindow.CopyToSettings();
            }
            StartBackupper();
        }

        private void resetDefaultSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No is the default button, so pressing Enter by mistake leaves the settings
            // untouched.
            if (MessageBox.Show(Program.MainDockingWindowInstance, "Are you sure you want to restore the default Application Settings?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Settings.Default.Reset();
            }
        }

        /// <summary>
        /// Each of these handlers copies the menu item's current Checked state into the matching
        /// application setting.
        /// </summary>
        private void saveProjectOnSuccessfulBuildToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.Default.SaveProjectOnSuccessfulBuild = saveProjectOnSuccessfulBuildToolStripMenuItem.Checked;
        }

        private void fillConfigurationFilesWithZerosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.Default.FillConfigurationFilesWithZeros = fillConfigurationFilesWithZerosToolStripMenuItem.Checked;
        }

        private void compileHighQualityJPEGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.Default.CompileHighQualityJPEG = compileHighQualityJPEGToolStripMenuItem.Checked;
        }

        private void useLegacyIconLibrariesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.Default.UseLegacyIconLibraries = useLegacyIconLibrariesToolStripMenuItem.Checked;
        }

        private void MenuItemViewImageResourcesOnClick(object sender, EventArgs eventArgs)
        {
            // Any edit made in the viewer marks the project as needing a save. The dialog is
            // modal, so the handler returns only after it closes.
            var form = new ProjectImageResourcesViewer(_project.ProjectImageResourcesManager, ToolForm.DialogControls.Ok);
            form.ProjectSaveNeeded += (o, args) => ProjectSaveNeeded(true);
            form.ShowDialog();
        }

        private void MenuItemViewIconResourcesOnClick(object sender, EventArgs eventArgs)
        {
            var form = new ProjectIconResourcesViewer(_project.ProjectIconResourcesManager, ToolForm.DialogControls.Ok);
            form.ProjectSaveNeeded += (o, args) => ProjectSaveNeeded(true);
            form.ShowDialog();
        }

        private void MenuItemViewFontResourcesOnClick(object sender, EventArgs eventArgs)
        {
            var form = new ProjectFontResourcesViewer(_project.ProjectFontResourcesManager, ToolForm.DialogControls.Ok);
            form.ProjectSaveNeeded += (o, args) => ProjectSaveNeeded(true);
            form.ShowDialog();
        }

        private void MenuItemCompileResourcesOnClick(object sender, EventArgs eventArgs)
        {
            CompileFiles(new[] { CompilableFiles.Resources });
        }

        private void MenuItemResourceAllocationTableOnClick(object sender, EventArgs eventArgs)
        {
            // A null report list means the resources have not been compiled yet, so the window is
            // not shown.
            if (_project.ResourceAllocationReports == null)
            {
                MessageBox.Show(Program.MainDockingWindowInstance, "No resource files available." + "\n\n" + "Please compile the resources.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _resourceAllocationTableWindow.FolderProjectRoot = _project.FolderProjectRoot;
            var resourceAllocationReports = _project.ResourceAllocationReports.ToArray();
            // Setting TopMost briefly brings the window to the front and then lets it fall back to
            // normal z-order. The reports are copied to an array before Populate reads them.
            _resourceAllocationTableWindow.TopMost = true;
            _resourceAllocationTableWindow.Show();
            _resourceAllocationTableWindow.TopMost = false;
            _resourceAllocationTableWindow.ResourceAllocationReports = resourceAllocationReports;
            _resourceAllocationTableWindow.Populate();
        }

        private void takeScreenShotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no project open the screenshot gets an empty project name. Shots are saved
            // under the application data folder.
            string folderProjectName = _project != null ? new DirectoryInfo(_project.FolderProjectRoot).Name : "";
            string folderScreenShots = Path.Combine(GlobalApplicationVariables.AppData, GlobalApplicationVariables.ScreenShotApplicationFolder);
            ScreenShotTools.TakeScreenShot(folderProjectName, this, folderScreenShots);
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Replays the click that activated the window onto the tool strip under the cursor.
            // Starting from the form, the loop descends through nested children at the cursor
            // position until it reaches a ToolStrip or finds no child. A menu item under the
            // cursor opens its drop-down, and any other item is clicked.
            if (_handleFirstClickOnActivated)
            {
                var cursorPosition = Cursor.Position;
                Point mousePosition = PointToClient(cursorPosition);
                Control childAtPoint = GetChildAtPoint(mousePosition);

                while (_handleFirstClickOnActivated && childAtPoint != null)
                {
                    var toolStrip = childAtPoint as ToolStrip;
                    if (toolStrip != null)
                    {
                        // Clearing the flag here ends the while loop once the first tool strip has
                        // been handled, even if no item contains the point.
                        _handleFirstClickOnActivated = false;
                        mousePosition = toolStrip.PointToClient(cursorPosition);
                        foreach (var controlObject in toolStrip.Items)
                        {
                            var toolStripItem = controlObject as ToolStripItem;
                            if (toolStripItem != null)
                            {
                                if (toolStripItem.Bounds.Contains(mousePosition))
                                {
                                    var menuItem = controlObject as ToolStripMenuItem;
                                    if (menuItem != null)
                                    {
                                        menuItem.ShowDropDown();
                                        break;
                                    }
                                    toolStripItem.PerformClick();
                                    break;
                                }
                            }
                        }
                    }
                    else childAtPoint = childAtPoint.GetChildAtPoint(mousePosition);
                }
                // Reset in every case so that a later activation by keyboard or code does not
                // replay a click.
                _handleFirstClickOnActivated = false;
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // 0x0006 is WM_ACTIVATE. Its low word 2 is WA_CLICKACTIVE, which is activation by a
            // mouse click. The flag is set before base.WndProc so it is already in place when
            // OnActivated runs.
            switch (m.Msg)
            {
                case 0x0006: // http://stackoverflow.com/questions/2262043/how-do-i-detect-which-way-a-form-is-being-activated
                    switch (Low16(m.WParam))
                    {
                        case 2: // activated through mouse click 
                            _handleFirstClickOnActivated = true;
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// On 64-bit processes IntPtr.ToInt32 throws when the value does not fit, so the value is
        /// read as a long and its low 32 bits are kept unchecked.
        /// </summary>
        private static int GetIntUnchecked(IntPtr value)
        {
            return IntPtr.Size == 8 ? unchecked((int)value.ToInt64()) : value.ToInt32();
        }

        /// <summary>
        /// Takes the low 16 bits as a signed short. For example, 0x00010002 gives 2.
        /// </summary>
        private static int Low16(IntPtr value)
        {
            return unchecked((short)GetIntUnchecked(value));
        }

        /// <summary>
        /// Shifts the unsigned value right by 16 bits and reads the result as a signed short. For
        /// example, 0x00010002 gives 1.
        /// </summary>
        private static int High16(IntPtr value)
        {
            return unchecked((short)(((uint)GetIntUnchecked(value)) >> 16));
        }

        private void NewsAndResourcesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _newsPageHostForWinForms.Visible = !_newsPageHostForWinForms.Visible;
        }

        private void ToolStripUnicViewTerminal_ButtonClick(object sender, EventArgs e)
        {
            // With no terminal running, a new one is started. Otherwise every terminal still alive
            // is brought to the foreground, and any exception is written to the console and
            // ignored.
            if (!_activeTerminalProcesses.Any())
                OpenNewUnicViewTerminalWindow();
            else
            {
                try
                {
                    foreach (Process process in _activeTerminalProcesses)
                    {
                        if (!process.HasExited)
                            SetForegroundWindow(process.MainWindowHandle);
                    }

                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        private void ToolStripNewUnicViewTerminal_Click(object sender, EventArgs e)
        {
            OpenNewUnicViewTerminalWindow();
        }

        private void OpenNewUnicViewTerminalWindow()
        {
            // The terminal executable is expected in a sibling folder one level above the
            // application's base directory.
            string UnicViewTerminal =
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..\\UnicView Terminal\\UnicView Terminal.exe");
            if (!File.Exists(UnicViewTerminal))
            {
                MessageBox.Show(Program.MainDockingWindowInstance,
                    "Error while opening UnicView Terminal.\n\nReason: executable file not found. Please reinstall UnicView Terminal or contact our technical support.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            try
            {
                // Process.Start can return null when no new process is started, in which case
                // nothing is registered.
                var process = Process.Start(UnicViewTerminal);

                if (process == null)
                    return;

                // Exited is raised only when EnableRaisingEvents is true, and the cleanup below
                // depends on it.
                process.EnableRaisingEvents = true;

                // The pipe is named from the terminal's process id, so each terminal talks to its
                // own pipe server.
                var pipe = NamedPipeServerFactory.CreateNamedPipeServerForTerminalProcessProjectUpdateNotification(process.Id.ToString());

                // When the terminal connects, it receives the current output folder and system
                // configuration. If no project is open, it receives nothing.
                pipe.ClientConnected += (object sender, EventArgs args) =>
                {
                    if (! ProjectIsOpen)
                        return;

                    ProjectChangesNamedPipeHelper.SendSystemConfigurationToNamedPipe(
                        Path.Combine(_project.FolderProjectRoot, GlobalApplicationVariables.FolderOutput),
                        _project.SystemConfiguration.FrameHeader, _project.SystemConfiguration.FirmwareSeries,
                        _project.SystemConfiguration.FirmwareClass,
                        pipe);
                };

                pipe.Start();

                _pipes.Add(pipe);

                // Stops the pipe, drops this process and its pipe from the shared lists, and frees
                // the process handle.
                process.Exited += (object sender, EventArgs args) =>
                {
                    pipe.Stop();
                    _pipes.Remove(pipe);
                    _activeTerminalProcesses.Remove(process);
                    process.Close();
                };

                _activeTerminalProcesses.Add(process);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Program.MainDockingWindowInstance, "Error while opening UnicView Terminal.\n\nReason: " + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// CloseMainWindow only asks each terminal to close. The entries are removed later by the
        /// Exited handler registered when each process was started.
        /// </summary>
        private void CloseUnicViewTerminalWindows()
        {
            if (!_activeTerminalProcesses.Any())
                return;
            foreach (Process process in _activeTerminalProcesses)
            {
                process.CloseMainWindow();
            }
        }

        /// <summary>
        /// Broadcasts the configuration carried by the event, rather than the project's stored one,
        /// to every registered pipe. The output folder is still taken from the open project.
        /// </summary>
        private void NotifySystemConfigurationChangedToNamedPipes(object sender, SystemConfigurationChangedEventArgs eventArgs)
        {
            ProjectChangesNamedPipeHelper.SendSystemConfigurationToNamedPipes(
                Path.Combine(
                    _project.FolderProjectRoot, GlobalApplicationVariables.FolderOutput),
                eventArgs.SystemConfiguration.FrameHeader,
                eventArgs.SystemConfiguration.FirmwareSeries,
                eventArgs.SystemConfiguration.FirmwareClass,
                                _pipes);
        }
        #endregion

        #region Project import

        private void IMPORTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImportProjectWizard();
        }

        private void ImportProjectWizard()
        {
            // The dialog is modal with this window as owner, and any result other than OK cancels
            // the import.
            var form = new ImportProjectOptionsDialog();

            form.ShowDialog(this);

            if (form.DialogResult != DialogResult.OK)
                return;

            var folderPath = form.CompiledProjectFolderPath;
            var lcmFamily = form.LcmFamily;


            ICompiledProjectImporter importer;

            // Only the "D" and "V" families have an importer; "J" and any other value end the
            // wizard without importing.
            switch (lcmFamily)
            {
                case "D":
                    importer = new CompiledProjectImporterD();
                    break;
                case "V":
                    importer = new CompiledProjectImporterV();
                    break;
                case "J":
                    return;
                default:
                    return;
            }


            // Screen background changes made by the importer flow into the project tree window's
            // existing handler.
            importer.OnScreenBackgroundImageChanged +=
                ProjectTreeWindowOnScreenBackgroundImageChanged;

            MessageBox.Show(Program.MainDockingWindowInstance,
                "Project import process will now begin. Please wait a few minutes until it finishes!",
                "Import starting", MessageBoxButtons.OK,
                MessageBoxIcon.Information);

            // The importer receives callbacks to add screens to the project tree and to compile
            // resources. The compile uses the JPEG quality and legacy icon options as they are
            // checked in the menu at that moment.
            var eventLog = importer.Process(folderPath, this,
                _project, 
                (picId, imageKey) => _projectTreeWindow.AddScreen(picId, imageKey, false),
                () => ProjectBuilder.CompileResources(_project, compileHighQualityJPEGToolStripMenuItem.Checked, useLegacyIconLibrariesToolStripMenuItem.Checked));


            // If the user declines to save the log, the method returns here, and the log is also
            // not written to debug output.
            if (MessageBox.Show(
                    "Project import process finished! Do you want to save the log?", "Import finished!", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            var saveFileDialog = new System.Windows.Forms.SaveFileDialog
            {
                FileName = $"Project import log {DateTime.Now:yy-MM-dd_HH-mm-ss tt}.txt"
            };

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Log lines are joined with the platform newline. The debug output below runs even
                // if the save dialog is cancelled.
                File.WriteAllText(saveFileDialog.FileName, string.Join(Environment.NewLine, eventLog.ToStringList()));
            }

            eventLog.ToStringList().ForEach(s =>
            {
                Debug.WriteLine(s);
            });
        }
        #endregion
        /// <summary>
        /// Marshals the welcome page update onto the UI thread when the request arrives from
        /// another thread.
        /// </summary>
        private void WelcomePageUpdateRequested(object sender, EventArgs eventArgs)
        {
            MethodInvoker methodInvoker = UpdateWelcomePage;
            if (InvokeRequired)
            {
                Invoke(methodInvoker);
            }
            else
            {
                methodInvoker();
            }
        }

        /// <summary>
        /// Runs the latest-version check on the UI thread, invoking synchronously when called from
        /// another thread.
        /// </summary>
        private void LatestVersionCheckRequested(object sender, EventArgs eventArgs)
        {
            MethodInvoker methodCall = CheckLatestVersion;
            if (InvokeRequired)
            {
                Invoke(methodCall);
            }
            else
            {
                methodCall();
            }
        }

        private void SystemConfigurationChangedSaveNeeded(object sender, SystemConfigurationChangedEventArgs eventArgs)
        {
            ProjectSaveNeeded(true);
        }

        private void MainDockingWindowClosingCloseTerminals(object sender, CancelEventArgs eventArgs)
        {
            // Closing is cancelled when CheckSaveBeforeClosing returns false. Terminals are only
            // asked to close once the window is really closing.
            eventArgs.Cancel = !CheckSaveBeforeClosing();
            if (!eventArgs.Cancel)
                CloseUnicViewTerminalWindows();
        }

        private void MainDockingWindowLoadDockLayout(object sender, EventArgs eventArgs)
        {
            // Restores the docking layout from the current layout file path.
            _mainPanel.Load(GlobalApplicationVariables.CurrentDockLayoutPath);
        }

        private void SettingsDropDownKeepOpen(object sender, EventArgs eventArgs)
        {
            // While AutoClose is false, the settings drop-down stays open after an item is
            // clicked, until SettingsDropDownAutoClose sets it back to true.
            this.settingsToolStripMenuItem.DropDown.AutoClose = false;
        }

        private void SettingsDropDownAutoClose(object sender, EventArgs eventArgs)
        {
            this.settingsToolStripMenuItem.DropDown.AutoClose = true;
        }

        /// <summary>
        /// Identifies the file groups that CompileFiles can build. This file only passes Resources.
        /// </summary>
        private enum CompilableFiles
        {
            SystemConfiguration,
            Controls13,
            DisplayVariables14,
            Os,
            Images,
            IconLibraries,
            Fonts,
            Resources
        }
    }
}
