using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorrador.Lib.Ico;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    public partial class MainDockingWindow : Lib.Forms.BaseForm
    {
        #region LoadProject
        /// <summary>
        /// A project in the old ExtensionProject format is first migrated into a new storage file
        /// the user picks, and that file is then opened. Cancelling either prompt opens nothing.
        /// </summary>
        private void LoadProject(string file, SystemConfigurationClasses.DisplayInformation displayInformation = null)
        {
            ProjectManagement.IWorkspaceDescriptor descriptor;

            if (Path.GetExtension(file) == GlobalApplicationVariables.ExtensionProject)
            {
                if (MessageBox.Show(
                        Program.MainDockingWindowInstance,
                        "This project is from an obsolete " + Application.ProductName + " version. Please save the project in the new format before continuing!",
                        "Warning: Old project format", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    return;
                }

                // The dialog suggests the old project's folder name as the file name, inside the
                // folder above it; Parent is null at a drive root.
                var parentDirInfo = new DirectoryInfo(Path.GetDirectoryName(file));
                var saveTargetDialog = new SaveFileDialog
                {
                    AddExtension = true,
                    DefaultExt = ProjectManagement.StoragespaceHelper.FileExtensionWithPeriod,
                    FileName = parentDirInfo.Name,
                    InitialDirectory = parentDirInfo.Parent?.FullName
                };
                if (saveTargetDialog.ShowDialog(this) != DialogResult.OK)
                { return; }

                // The old project folder is copied into the new workspace. The old files stay
                // where they are, which is why the message below asks for them to be deleted.
                _persistenceManager.CreateProject(saveTargetDialog.FileName,
                    workspacePath => Misc.FileManipulation.CopyDirectory(Path.GetDirectoryName(file), workspacePath, true, true, null, null), true);
                MessageBox.Show(
                    Program.MainDockingWindowInstance,
                    "Your project is now saved in this location:\n\n" + saveTargetDialog.FileName + "\n\nPlease delete the old project and only use the new project!\nClick \"OK\" to open the new project.",
                    "Success: Project migration complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // From here on the migrated file is loaded instead of the old one.
                file = saveTargetDialog.FileName;
            }

            try
            {
                // Each of the two handled exceptions ends the load with a message and opens
                // nothing. Any other exception passes to the caller.
                descriptor = _persistenceManager.LoadProject(file);
            }
            catch (ProjectManagement.ProjectOpenInAnotherInstanceException)
            {
                MessageBox.Show(
                    Program.MainDockingWindowInstance,
                    "This project is already open in another " + Application.ProductName +
                    " instance, and cannot be opened again.",
                    "Warning: Can't open project", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            catch (ProjectManagement.ProjectAlreadyOpenException)
            {
                MessageBox.Show(
                    Program.MainDockingWindowInstance,
                    "This instance of " + Application.ProductName +
                    " already has a project open. Please close the project before trying to open another one.",
                    "Error: Can't open project", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The workstation opens on the workspace's project data file, with the descriptor's
            // origin path passed alongside it.
            OpenWorkStation(descriptor.ProjectFileOriginPath, _persistenceManager.CurrentWorkspaceProjectDataProjectFile,
                displayInformation);
        }
        #endregion

        #region Checks whether the user wants to save the file before closing anything
        /// <summary>
        /// Checks whether the user wants to save the file before closing anything
        /// </summary>
        /// <returns>true if the user chose to continue, false if the user chose to abort (by clicking "Cancel")</returns>
        private bool CheckSaveBeforeClosing()
        {
            // With no project open there is nothing to save, so closing may go ahead.
            if (!_projectIsOpen) return true;

            // A project that is already saved is closed without asking.
            if (_project.SaveStateUpToDate)
            {
                CloseWorkStation();
                _persistenceManager.CloseProject();
                return true;
            }

            // project exists, but hasn't been saved since the last change. Ask user whether to save before closing
            switch (MessageBox.Show(
                        Program.MainDockingWindowInstance,
                        "Save current Project before closing?",
                        "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3))
            {
                // Cancel is the default button, so Enter aborts the close and leaves the project
                // open; closing the box with its X also returns Cancel.
                case DialogResult.Cancel:
                    return false;

                case DialogResult.Yes:
                    // The open project's state is written out before the persistence manager saves
                    // the project.
                    SaveCurrentProject();
                    _persistenceManager.SaveProject();
                    break;

                case DialogResult.No:
                    break;
            }
            _persistenceManager.CloseProject();
            CloseWorkStation();
            return true;
        }
        #endregion

        private void CultureManagerOnApplicationUiCultureChanged(System.Globalization.CultureInfo newCulture)
        {
            // After a culture change the welcome buttons are centred again.
            MainDockingWindow_SizeChanged(this, EventArgs.Empty);
        }

        private void ProjectTreeWindowOnScreensAdded(object sender, ProjectTree.ScreensAddedEventArgs args)
        {
            // One screen is added for each new id, and the project is marked unsaved once after
            // all of them.
            foreach (short screenId in args.AddedPicIds)
            {
                _project.AddScreen(_canvasWindow, screenId);
            }

            ProjectSaveNeeded(true);
        }

        private void ProjectTreeWindowOnScreensRemoved(object sender, ProjectTree.ProjectTreeScreensRemovedEventArgs args)
        {
            foreach (var screenId in args.RemovedPicIds)
            {
                _project.RemoveScreen(_canvasWindow, screenId);
            }

            // With no screens left, the canvas is cleared so it shows nothing from a removed
            // screen.
            if (args.AllScreensRemoved)
            {
                _canvasWindow.Screen = null;
                _canvasWindow.SetCanvasImage(null);
            }
            ProjectSaveNeeded(true);
        }

        private void ProjectTreeWindowOnScreensCopied(object sender, ProjectTree.ProjectTreeScreensCopiedEventArgs args)
        {
            // Find the highest picId in the (entire) project
            var lastPicId = 0;
            // This finds the highest PicId in the whole project, which stays 0 when there are no
            // screens.
            _project.Screens.ForEach(s => lastPicId = s.PicId > lastPicId ? s.PicId : lastPicId);

            // Find the highest Vp and Pp in the entire project
            var lastVp = 0;
            // When no element has the property, the highest value pointer stays 0 and the highest
            // parameter pointer stays -1.
            var lastPp = -1;
            _project.Screens.ForEach(s => s.CanvasElements.ForEach(canvasElement =>
            {
                // Pointers are read by reflection, so only element types with a property of
                // exactly this name count. ValuePointer must be boxed as an int and
                // ParameterPointer as a short, or the unboxing cast throws.
                var property = canvasElement.LcmElement.GetType().GetProperty("ValuePointer");
                if (property != null)
                {
                    var value = (int) property.GetValue(canvasElement.LcmElement, null);
                    if (value > lastVp)
                    {
                        lastVp = value;
                    }
                }
                property = canvasElement.LcmElement.GetType().GetProperty("ParameterPointer");
                if (property != null)
                {
                    var value = (short) property.GetValue(canvasElement.LcmElement, null);
                    if (value > lastPp)
                    {
                        lastPp = value;
                    }
                }
            }));


            // Find lowest picId in the selection
            var firstPicIdInSelection = args.CopiedPicIds.Min();

            //find lowest and highest Vp and Pp in selection
            var firstVpInSelection = 28671;
            // Both minimums keep their start values, 28671 and 65535, when no copied element has a
            // pointer other than -1.
            var firstPpInSelection = 65535;

            // This pass and the next cover only the copied screens, and a pointer of -1 is skipped
            // as unset.
            _project.Screens.Where(s => args.CopiedPicIds.Contains(s.PicId)).ToList().ForEach(s => s.CanvasElements.ForEach(canvasElement =>
            {
                var property = canvasElement.LcmElement.GetType().GetProperty("ValuePointer");
                if (property != null)
                {
                    var value = (int) property.GetValue(canvasElement.LcmElement, null);
                    if ((value != -1) && (value < firstVpInSelection))
                    {
                        firstVpInSelection = value;
                    }
                }
                property = canvasElement.LcmElement.GetType().GetProperty("ParameterPointer");
                if (property != null)
                {
                    var value = (short) property.GetValue(canvasElement.LcmElement, null);
                    if ((value != -1) && (value < firstPpInSelection))
                    {
                        firstPpInSelection = value;
                    }

                }
            }));

            var lastVpInSelection = 0;
            var lastPpInSelection = -1;
            // The highest pointers in the selection stay 0 and -1 when no copied element sets one.
            _project.Screens.Where(s => args.CopiedPicIds.Contains(s.PicId)).ToList().ForEach(s => s.CanvasElements.ForEach(canvasElement =>
            {
                var property = canvasElement.LcmElement.GetType().GetProperty("ValuePointer");
                if (property != null)
                {
                    var value = (int) property.GetValue(canvasElement.LcmElement, null);
                    if ((value != -1) && (value > lastVpInSelection))
                    {
                        lastVpInSelection = value;
                    }
                }
                property = canvasElement.LcmElement.GetType().GetProperty("ParameterPointer");
                if (property != null)
                {
                    var value = (short) property.GetValue(canvasElement.LcmElement, null);
                    if ((value != -1) && (value > lastPpInSelection))
                    {
                        lastPpInSelection = value;
                    }

                }
            }));
            if (lastPpInSelection == 28671) lastPpInSelection = -1;

            var displayOffsetWindow = new ProjectTree.ScreenCopyOffsetWindow(firstVpInSelection, firstPpInSelection, lastVpInSelection, lastPpInSelection, lastVp, lastPp, firstPicIdInSelection, lastPicId);

            // Cancelling the offset dialog copies nothing and leaves the project unchanged.
            if (displayOffsetWindow.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // New PicId = old + offset, so screen 5 with offset 10 becomes 15. The cast to short
            // wraps above 32767. Each new screen takes its source screen's image key. The query is
            // lazy and runs again for each array built from it below.
            var newAddedPictures =
                args.CopiedPicIds.Select(
                    picId =>
                        new Tuple<short, string>((short) (picId + displayOffsetWindow.PicIdOffset),
                            _project.ProjectImageResourcesManager.GetImageKeyByName(
                                _project.Screens.FirstOrDefault(s => s.PicId == picId).ImageName)));
            // The tree gets its new entries before CopyScreens fills in the screens and their
            // elements.
            _projectTreeWindow.AddScreens(
                newAddedPictures.Select(x => x.Item1).ToArray(), 
                newAddedPictures.Select(y => y.Item2).ToArray()
            );
            //Copy screens and any canvas elements contained
            _project.CopyScreens(args.CopiedPicIds, _canvasWindow, displayOffsetWindow.PicIdOffset, displayOffsetWindow.UseJumpIdOffset, displayOffsetWindow.UseFxIdOffset, displayOffsetWindow.VpOffset, displayOffsetWindow.PpOffset);
            ProjectSaveNeeded(true);
        }

        /// <summary>
        /// This is usually fired when a <see cref="Screen.PicId"/> has changed due to the user using copy/cut/paste inside the <see cref="ProjectTree.ProjectTreeWindow"/>,
        /// resulting in the <see cref="Screen.PicId"/> of the screen being updated.
        /// </summary>
        private void ProjectTreeWindowOnScreenPicIdChanged(object sender, ProjectTree.ProjectTreeScreenPicIdChangedEventArgs args)
        {
            _project.ChangeScreenPicId(args.PreviousPicId, args.NewPicId);
            ProjectSaveNeeded(true);
        }

        public void ProjectTreeWindowOnScreenBackgroundImageChanged(object sender, ProjectTree.ProjectTreeScreenBackgroundImageChangedEventArgs args)
        {
            var picId = args.PicId;
            var newFileName = args.BackgroundImageFileName;

            // The project is always updated, but the canvas and editors only when the changed
            // screen is the one shown.
            _project.ChangeScreenBackgroundImage(picId, newFileName);
            var image = GetBitmapFromProjectImage(newFileName);

            if (_canvasWindow.Screen.PicId == picId)
            {
                _canvasWindow.SetCanvasImage(image);
                ProjectImageResources.AreaUiEditor.ResourceAllocationReports = _project.ResourceAllocationReports;
                Lib.ControlLibrary1.UiTypeEditors.CoordinatesUiEditor.BackgroundImage = image;
            }

            ProjectSaveNeeded(true);
        }

        private void menuItemOpenParentFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to open the folder ends silently, with no message.
                Process.Start(Path.GetDirectoryName(_persistenceManager.CurrentStoragespaceFilepath));
            }
            catch (Exception)
            {
            }
        }

        private void systemConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The settings are reloaded from the project only when the window is not already
            // showing.
            if (!_systemConfigurationWindow.Visible) _systemConfigurationWindow.LoadSettings(_project.SystemConfiguration);
            _systemConfigurationWindow.ShowDialog();
        }

        private void InitializeToolStripProject()
        {
            // Every toolbar image is scaled to this size, which is set on the strip after its
            // items are added.
            Size iconSize = new Size(24, 24);

            var btnSystemConfig = new ToolStripButton
            {
                ToolTipText = "System Configuration",
                Image = Images.Gear,
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
            };
            btnSystemConfig.Click += systemConfigurationToolStripMenuItem_Click;

            var btnBuildAll = new ToolStripButton
            {
                ToolTipText = "Compile All",
                Image = Images.Build,
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
            };
            btnBuildAll.Click += CompileAllOnClick;

            var btnBuildControls = new ToolStripButton
            {
                ToolTipText = "Compile Controls",
                Image = Images.BuildControls,
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                Enabled = true,
            };
            btnBuildControls.Click += CompileControlsOnClick;

            var btnBuildVariableDisplays = new ToolStripButton
            {
                ToolTipText = "Compile Display Variables",
                Image = Images.BuildDisplayVariables,
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                Enabled = true,
            };
            btnBuildVariableDisplays.Click += CompileVariableDisplaysOnClick;

            var btnBuildSystemConfig = new ToolStripButton
            {
                ToolTipText = "Compile System Configuration",
                Image = Images.BuildSystemConfig,
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                Enabled = true,
            };
            btnBuildSystemConfig.Click += CompileSystemConfigOnClick;

            var btnObjectTable = new ToolStripButton
            {
                ToolTipText = "Object Table",
                Image = Images.List,
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
            };
            btnObjectTable.Click += objectTableToolStripMenuItem_Click;
            #region Output transfer options
            // This menu item sits in the project toolbar and carries the transfer options as its
            // drop-down.
            var btnOutputTransferOptions = new ToolStripMenuItem()
            {
                ToolTipText = "Output Transfer Options",
                Image = Images.OutputTransferOptions1M,
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                Size = new Size(24, 24)
            };

            var cbConfigFile = new ToolStripMenuItem
            {
                Text = "System Configuration",
                Image = null,
                ImageScaling = ToolStripItemImageScaling.None,
                CheckOnClick = true,
                Checked = Misc.OutputFilesTransferSelection.FileConfigTxt
            };
            // Each option is bound to a static setting of OutputFilesTransferSelection. Checked is
            // set first so the item starts with the setting's value.
            RegisterControl(cbConfigFile, () => Misc.OutputFilesTransferSelection.FileConfigTxt);

            var s2 = new ToolStripSeparator();

            var cbControlsFile = new ToolStripMenuItem
            {
                Text = "Controls",
                Image = null,
                ImageScaling = ToolStripItemImageScaling.None,
                CheckOnClick = true,
                Checked = Misc.OutputFilesTransferSelection.FileControls13
            };
            RegisterControl(cbControlsFile, () => Misc.OutputFilesTransferSelection.FileControls13);

            var cbDisplayVariablesFile = new ToolStripMenuItem
            {
                Text = "Display Variables",
                Image = null,
                ImageScaling = ToolStripItemImageScaling.None,
                CheckOnClick = true,
                Checked = Misc.OutputFilesTransferSelection.FileDisplayVariables14
            };
            RegisterControl(cbDisplayVariablesFile, () => Misc.OutputFilesTransferSelection.FileDisplayVariables14);

            var cbRamInitializationFile = new ToolStripMenuItem
            {
                Text = "RAM Initialization",
                Image = null,
                ImageScaling = ToolStripItemImageScaling.None,
                CheckOnClick = true,
                Checked = Misc.OutputFilesTransferSelection.FileRamInitialization22
            };
            RegisterControl(cbRamInitializationFile, () => Misc.OutputFilesTransferSelection.FileRamInitialization22);

            var cbMergedFile = new ToolStripMenuItem
            {
                Text = "Controls and Display Variables",
                Image = null,
                ImageScaling = ToolStripItemImageScaling.None,
                CheckOnClick = true,
                Checked = Misc.OutputFilesTransferSelection.FileMergedFile
            };
            RegisterControl(cbMergedFile, () => Misc.OutputFilesTransferSelection.FileMergedFile);

            var s3 = new ToolStripSeparator();

            var cbDefaultFont = new ToolStripMenuItem
            {
                Text = "Default Font",
                Image = null,
                ImageScaling = ToolStripItemImageScaling.None,
                CheckOnClick = true,
                Checked = Misc.OutputFilesTransferSelection.DefaultFont0
            };
            RegisterControl(cbDefaultFont, () => Misc.OutputFilesTransferSelection.DefaultFont0);

            var cbFontUsed = new ToolStripMenuItem
            {
                Text = "Fonts",
                Image = null,
                ImageScaling = ToolStripItemImageScaling.None,
                CheckOnClick = true,
                Checked = Misc.OutputFilesTransferSelection.FontLibraries
            };
            RegisterControl(cbFontUsed, () => Misc.OutputFilesTransferSelection.FontLibraries);

            var cbIconLibraries = new ToolStripMenuItem
            {
                Text = "Icon Libraries",
                Image = null,
                ImageScaling = ToolStripItemImageScaling.None,
                CheckOnClick = true,
                Checked = Misc.OutputFilesTransferSelection.IconLibraries
            };
            RegisterControl(cbIconLibraries, () => Misc.OutputFilesTransferSelection.IconLibraries);

            var cbQrCodeLibrary = new ToolStripMenuItem
            {
                Text = "QR Code Library",
                Image = null,
                ImageScaling = ToolStripItemImageScaling.None,
                CheckOnClick = true,
                Checked = Misc.OutputFilesTransferSelection.FileQrCodeLibrary
            };
            RegisterControl(cbQrCodeLibrary, () => Misc.OutputFilesTransferSelection.FileQrCodeLibrary);

            var s4 = new ToolStripSeparator();

            var cbPictures = new ToolStripMenuItem
            {
                Text = "Pictures",
                Image = null,
                ImageScaling = ToolStripItemImageScaling.None,
                CheckOnClick = true,
                Checked = Misc.OutputFilesTransferSelection.Pictures
            };
            RegisterControl(cbPictures, () => Misc.OutputFilesTransferSelection.Pictures);

            var s5 = new ToolStripSeparator();

            btnOutputTransferOptions.DropDownItems.AddRange(new ToolStripItem[]
            {
                cbConfigFile,
                s2,
                cbControlsFile,
                cbDisplayVariablesFile,
                cbRamInitializationFile,
                cbMergedFile,
                s3,
                cbDefaultFont,
                cbFontUsed,
                cbIconLibraries,
                cbQrCodeLibrary,
                s4,
                cbPictures,
                s5
            });
            // The drop-down stays open while the pointer is over it, so several options can be
            // toggled in turn, and closes as soon as the pointer leaves.
            btnOutputTransferOptions.DropDown.MouseEnter += (sender, args) => { btnOutputTransferOptions.DropDown.AutoClose = false; };
            btnOutputTransferOptions.DropDown.MouseLeave += (sender, args) => { btnOutputTransferOptions.DropDown.AutoClose = true; btnOutputTransferOptions.DropDown.Close(); };
            #endregion

            var btnManualDrive = new ToolStripButton
            {
                ToolTipText = "Copy Output Folder to Removable Drive:",
                Image = Images.Removable,
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
            };
            btnManualDrive.Click += copyFilesToSdCard_Click;

            var btnDriveSelection = new Lib.ControlLibrary1.DriveComboBox
            {
                Image = null,
                DropDownStyle = ComboBoxStyle.DropDownList
            };
            btnDriveSelection.SelectedIndexChanged += (sender, args) =>
            {
                if (btnDriveSelection.SelectedIndex > btnDriveSelection.Items.Count - 1)
                {
                    MessageBox.Show(Program.MainDockingWindowInstance,
                        "Error OMG", "Error", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            };
            // Focus returns to the toolbar once the drive list closes.
            btnDriveSelection.DropDownClosed += (sender, args) => { toolStripProject.Select(); };

            #region Combine toolStripProject Items and set Size
            toolStripProject.Items.AddRange(new ToolStripItem[]
            {
                btnSystemConfig,
                new ToolStripSeparator(),
                btnBuildAll,
                btnBuildControls,
                btnBuildVariableDisplays,
                btnBuildSystemConfig,
                new ToolStripSeparator(),
                btnObjectTable,
                new ToolStripSeparator(),
                btnOutputTransferOptions,
                btnManualDrive,
                btnDriveSelection
            });
            toolStripProject.ImageScalingSize = iconSize;
            #endregion

            // It is kept so copyFilesToSdCard_Click can read the chosen drive.
            _driveSelectionComboBox = btnDriveSelection;

            // These are the options offered per firmware series. D series has everything except
            // the merged file. V series has only the config file, the merged file, fonts, icons
            // and pictures. The separators belong to both lists.
            _buttonsForDSeries = new List<object>()
            {
                cbConfigFile,
                s2,
                cbControlsFile,
                cbDisplayVariablesFile,
                cbRamInitializationFile,
                s3,
                cbDefaultFont,
                cbFontUsed,
                cbIconLibraries,
                cbQrCodeLibrary,
                s4,
                cbPictures
            };

            _buttonsForVSeries = new List<object>()
            {
                cbConfigFile,
                s2,
                cbMergedFile,
                s3,
                cbFontUsed,
                cbIconLibraries,
                s4,
                cbPictures
            };
        }
    }
}
