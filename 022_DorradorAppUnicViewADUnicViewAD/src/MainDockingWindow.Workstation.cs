/*
 * Opens, closes and saves the project workstation of the main window. OpenWorkStation checks the
 * project file and rebuilds a Project from its serialized data file, or saves a fresh one when no
 * data file exists. It then creates the canvas, property, project tree and output windows, wires
 * their screen-selection and change events together, and hands project resources to the static UI
 * type editors. The static _project field is shared by every method here, including the static
 * GetBitmapFromProjectImage, and is cleared by CloseWorkStation. A backup timer is started on open
 * and stopped on close, and the new-project dialog's closing handler checks its input, creates the
 * storage file and loads it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.AutoBackup;
using Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern;
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectIconResources;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;
using Dorrador.App.UnicView.AD.UnicViewAD.Serialization;
using Dorrador.App.UnicView.AD.UnicViewAD.StatusReporting;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.AdCompiler;
using Dorrador.Lib.AdCompiler.UiTypeEditorDelegators;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using AreaUiEditor = Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources.AreaUiEditor;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.Serialization;
using Dorrador.Lib.ImageManipulation;
using Dorrador.Lib.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
	public partial class MainDockingWindow : BaseForm
	{
		/// <summary>
		/// Returns false, leaving the workstation unopened, on a wrong extension, a missing file,
		/// unreadable project data or a cancelled version warning; every other path ends in true.
		/// When displayInformation is given, a configuration built from it replaces the loaded one
		/// at the end.
		/// </summary>
		public bool OpenWorkStation(string projectFileOriginPath, string fileName, DisplayInformation displayInformation = null)
		{
			// This is an ordinal, case-sensitive comparison against the extension
			// Path.GetExtension returns, leading period included.
			if (Path.GetExtension(fileName) != GlobalApplicationVariables.ExtensionProject)
			{
				MessageBox.Show(Program.MainDockingWindowInstance, "File extension not supported!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			if (!File.Exists(fileName))
			{
				MessageBox.Show(Program.MainDockingWindowInstance, "File doesn't exist!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// The project is built before the data file is read, because its FolderProjectRoot
			// locates that file. SelectScreen, which only forwards to OnScreenSelected, is passed
			// to the constructor.
			_project = new Project(fileName, SelectScreen, this, displayInformation);
			var serializer = new Serializer();
			var projectDataFilePath = Path.Combine(_project.FolderProjectRoot, GlobalApplicationVariables.FolderData, GlobalApplicationVariables.FileData + GlobalApplicationVariables.ExtensionData);

			// For a new project this stays empty, so the later AddScreens and AddScreen loop add
			// nothing.
			var screens = new List<Screen>();

			if (File.Exists(projectDataFilePath))
			{
				SerializedProject serializedProject;
				try
				{
					// Any deserialization exception becomes null and is reported below instead of
					// propagating.
					serializedProject = (SerializedProject)serializer.DeserializeObject(projectDataFilePath);
				}
				catch (Exception)
				{
					serializedProject = null;
				}

				var projectVersionFromFile = Project.GetProjectVersionFromFile(fileName);
				// A null result is reported as a version incompatibility when the file's version
				// differs from the running product version; with matching versions it is reported
				// as corruption.
				if (serializedProject == null)
				{
					if (!projectVersionFromFile.Equals(Application.ProductVersion))
					{
						string reasonString = "This project was created in an incompatible UnicView AD Version (" + projectVersionFromFile +
											  "), and can't be opened on the current one (" + Application.ProductVersion + ").";
						MessageBox.Show(Program.MainDockingWindowInstance, reasonString, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						MessageBox.Show(Program.MainDockingWindowInstance, "This project seems to be corrupted, and can't be opened.", "Error",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}

				#region Handle incompatible by previous versions
				// If trying to open a project from an older incompatible version warn the user and give them a chance to exit instead of loading it.
				if (!projectVersionFromFile.Equals(Application.ProductVersion) &&
					ProjectCompatibility.IncompatibleOlderVersions.Contains(projectVersionFromFile))
				{
					// Only versions listed in IncompatibleOlderVersions raise this prompt. Any
					// other differing version loads without a warning.
					var message = string.Format("This project was created in a incompatible previous UnicView AD Version ({0}). Opening it will update it's version to the current one ({1}), and it may be impossible to open it in older versions. It's recommended to create a backup of this project before proceeding. {2}{2}Continue opening this project?",
						 projectVersionFromFile, Application.ProductVersion, Environment.NewLine);

					if (MessageBox.Show(this, message, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) ==
						DialogResult.Cancel)
					{
						return false;
					}

				}
				#endregion

				
				// The deserialized screens are held aside and are only added once the canvas and
				// tree windows exist further down.
				screens = serializedProject.Screens;

				//Assign serialized project to newly created project as objects
				_project.ApplicationVersion = serializedProject.ApplicationVersion;
				_project.UniqueIdMngr = serializedProject.UniqueIdMngr;
				_project.ProjectImageResourcesManager = serializedProject.ProjectImageResourcesManager;
				// The resource managers take their folder root from the project just opened, and
				// each one gets it before its image list keys are initialized.
				_project.ProjectImageResourcesManager.FolderProjectRoot = _project.FolderProjectRoot;
				_project.ProjectImageResourcesManager.InitializeDeserializedImageListKeys();
				_project.ProjectIconResourcesManager = serializedProject.ProjectIconResourcesManager;
				_project.ProjectIconResourcesManager.FolderProjectRoot = _project.FolderProjectRoot;
				_project.ProjectIconResourcesManager.IconLibraries.ForEach(x =>
				{
					x.FolderProjectRoot = _project.ProjectIconResourcesManager.FolderProjectRoot;
					x.InitializeDeserializedImageListKeys();
				});
				_project.ProjectFontResourcesManager = serializedProject.ProjectFontResourcesManager;
				_project.ProjectFontResourcesManager.FolderProjectRoot = _project.FolderProjectRoot;
				_project.SystemConfiguration = serializedProject.SystemConfiguration;
				// An empty or null firmware class is set to "C" before anything below reads the
				// configuration.
				if (string.IsNullOrEmpty(_project.SystemConfiguration.FirmwareClass))
				{
                    _project.SystemConfiguration.FirmwareClass = "C"; //default value
                }
				_project.ModbusSettings = serializedProject.ModbusSettings;
				_project.Resolution = serializedProject.Resolution;
				_project.ClockWiseRotation = serializedProject.ClockWiseRotation;
                _project.ResourceAllocationReports = serializedProject.ResourceAllocationReports;
				_project.OutputFilesTransferSelectionSerializationObject = serializedProject.OutputFilesTransferSelectionSerializationObject;
				// This reads SystemConfiguration.FirmwareSeries, so it must follow the
				// SystemConfiguration assignment above.
				OutputFilesTransferSelection.LoadSettings(_project.OutputFilesTransferSelectionSerializationObject, _project.SystemConfiguration.FirmwareSeries);

				_project.RamMap = serializedProject.RamMap;
				
				// The compilation report display variables of the LCM element table are replaced
				// with an object carrying the loaded RamMap.
				LcmElementTableWindow.CompilationReportDisplayVariables14 = new Lib.AdCompiler.Compiler.CompilationReportDisplayVariables14() { RamMap = _project.RamMap };
			}
			else
			{
				//New Project, create default settings for output and save a project so that the project data is now created for future opening.
				OutputFilesTransferSelection.LoadDefaultSettings();
				// Saving right away writes the data file, so the next open of this project takes
				// the deserialization branch. It also shows the "Project Saved!" notification.
				SaveCurrentProject();
			}
			
			

            // Set icon resource allcations to icon library selector for when iniside LCM tags
            IconLibrarySelector.ResourceAllocationReports = new List<IResourceAllocationReport>(_project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Icon));
            // The icon and font selectors each get a new list filtered by ResourceType. Reports
            // added to the project later do not appear in these lists.
            FontLibrarySelector.ResourceAllocationReports = new List<IResourceAllocationReport>(_project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Font));

			_lcmElementTableWindow = new LcmElementTableWindow(_project.FolderProjectRoot);
			_resourceAllocationTableWindow = new ResourceAllocationTableWindow(_project.FolderProjectRoot);
			_propertyWindow = new PropertyWindow();
			_canvasWindow = new CanvasWindow(_project) { PropertyWindow = _propertyWindow };
			_projectTreeWindow = new ProjectTreeWindow(_project.ProjectImageResourcesManager);
			// Removing an image resource from the manager notifies the tree window.
			_project.ProjectImageResourcesManager.ImageRemovedEventHandler += _projectTreeWindow.OnImageResourceRemoved;
			_projectTreeWindow.AddScreens(_project.Screens);
            ProjectImageResourcesSelector.Screens = _project.Screens;

            _outputWindow = new OutputWindow();
            
			_propertyWindow.PropertyChangeRequested += PropertyWindowOnPropertyChangeRequested;

            // The deserialized screens go into the tree first. Each one is then registered with
            // the project through the canvas window and has its canvas elements deselected.
            _projectTreeWindow.AddScreens(screens);

			foreach (Screen screen in screens)
			{
				_project.AddScreen(_canvasWindow,screen);
				screen.DeselectAllCanvasElements();
			}

			_projectTreeWindow.ScreenSelected += OnScreenSelected;

			_projectTreeWindow.ScreensAdded += ProjectTreeWindowOnScreensAdded;
			_projectTreeWindow.ScreensRemoved += ProjectTreeWindowOnScreensRemoved;
			_projectTreeWindow.ScreensCopied += ProjectTreeWindowOnScreensCopied;
			_projectTreeWindow.ScreenPicIdChanged += ProjectTreeWindowOnScreenPicIdChanged;
			_projectTreeWindow.ScreenBackgroundImageChanged += ProjectTreeWindowOnScreenBackgroundImageChanged;

			// After each of these four tree events the PicId editor's item list is rebuilt from
			// the tree items, so it follows the added, removed or renumbered screens.
			_projectTreeWindow.ScreensAdded += (sender, args) => PicIdUiEditor.ListViewItemCollection = _projectTreeWindow.GetItems();
			_projectTreeWindow.ScreensRemoved += (sender, args) => PicIdUiEditor.ListViewItemCollection = _projectTreeWindow.GetItems();
			_projectTreeWindow.ScreenPicIdChanged += (sender, args) => PicIdUiEditor.ListViewItemCollection = _projectTreeWindow.GetItems();
			_projectTreeWindow.ScreenBackgroundImageChanged += (sender, args) => PicIdUiEditor.ListViewItemCollection = _projectTreeWindow.GetItems();

			_canvasWindow.ScreenSelected += OnScreenSelected;
			_canvasWindow.ProjectSaveNeeded += (o, args) => ProjectSaveNeeded(true);

			// OnScreenSelected raises this event, so a selection made in the tree or on the canvas
			// is passed back to both of those windows.
			ScreenSelected += _projectTreeWindow.OnScreenSelected;
			ScreenSelected += _canvasWindow.OnScreenSelected;

			

			// The compiler library's delegators are pointed at the editor methods here. Their
			// static EditValue targets stay set after the workstation closes.
			IconIdUiEditorDelegator.UiTypeEditorDelegate = IconIdUiEditor.EditValue;
			PicIdUiEditorDelegator.UiTypeEditorDelegate = PicIdUiEditor.EditValue;
			AreaUiEditorDelegator.UiTypeEditorDelegate = AreaUiEditor.EditValue;
			IconCoordinatesUiEditorDelegator.UiTypeEditorDelegate = IconCoordinatesUiEditor.EditValue;

			// These static editor properties hold the current project's managers and allocation
			// reports until the next open replaces them.
			IconIdUiEditor.ProjectIconResourcesManager = _project.ProjectIconResourcesManager;
            IconIdUiEditor.ResourceAllocationReports = _project.ResourceAllocationReports;
            PicIdUiEditor.ListViewItemCollection = _projectTreeWindow.GetItems();
            PicIdUiEditor.ResourceAllocationReports = _project.ResourceAllocationReports;
            AreaUiEditor.ProjectImageResourcesManager = _project.ProjectImageResourcesManager;
            AreaUiEditor.ResourceAllocationReports = _project.ResourceAllocationReports;
            IconCoordinatesUiEditor.ProjectIconResourcesManager = _project.ProjectIconResourcesManager;
            IconCoordinatesUiEditor.ResourceAllocationReports = _project.ResourceAllocationReports;


			ProjectIsOpen = true;
			Project.CreateFolderStructure(_project.FolderProjectRoot);

			// The label shows projectFileOriginPath, which is also the path recorded in the recent
			// projects list, not fileName.
			labelProjectPath.Text = projectFileOriginPath;
			_mainPanel.AddForm(_canvasWindow, MdiContainerForDocking2.DockLocations.Middle);
			_mainPanel.AddForm(_projectTreeWindow, MdiContainerForDocking2.DockLocations.Left);
			_mainPanel.AddForm(_propertyWindow, MdiContainerForDocking2.DockLocations.Right);
			_mainPanel.AddForm(_outputWindow, MdiContainerForDocking2.DockLocations.Bottom);
			InitializeWindowToolStripMenuItem();


			_mainPanel.Visible = true;

			_recentProjectsManager.Insert(projectFileOriginPath);

			
			// The backup callback uses _project, which is reassigned on each open, and
			// StopBackupper in CloseWorkStation halts it.
			StartBackupper();
			//to make sure the screen size, zoom-in parameters are initialized
			_project.SelectScreen(_canvasWindow, -1);
			_project.SelectScreen(_canvasWindow, 0);

			// UpdateFirmwareDependentUI runs once with the configuration as loaded, before any
			// replacement from displayInformation below.
			UpdateFirmwareDependentUI(this, new SystemConfigurationChangedEventArgs(_project.SystemConfiguration));
			_newsPageHostForWinForms.Visible = false;

			//mark the project as deserialized(just opened), so that the project doesn't have to be saved again. This is placed here because inside of this method, the previous status of SerializationStatus is set to Modified, during the auto loading of the various variables.
			ProjectSaveNeeded(false);

			// With displayInformation, a configuration built from it has its firmware series and
			// class set from the display family and class. It replaces the project's configuration
			// and is loaded into the system configuration window and saved there. Without it, the
			// loaded configuration is sent to NotifySystemConfigurationChangedToNamedPipes
			// instead.
			if (displayInformation != null)
            {
                SystemConfiguration systemConfiguration = new SystemConfiguration(displayInformation);
				
                _project.SystemConfiguration.CloneProperties(systemConfiguration);
                systemConfiguration.FirmwareSeries = displayInformation.DisplayFamily;
                systemConfiguration.FirmwareClass = displayInformation.DisplayClass;
                _project.SystemConfiguration = systemConfiguration;
                _systemConfigurationWindow.LoadSettings(_project.SystemConfiguration);
				_systemConfigurationWindow.SaveSettings();
            }
			else
				NotifySystemConfigurationChangedToNamedPipes(this, new SystemConfigurationChangedEventArgs(_project.SystemConfiguration));
            return true;
		}

		/// <summary>
		/// The timer receives the current storage-space file, the backup directory, the backup file
		/// name pattern and the callback that performs one backup.
		/// </summary>
		private void StartBackupper()
		{
			Backupper.StartTimer(_persistenceManager.CurrentStoragespaceFilepath, PersistenceManager.GetBackupDirectory(), 
				_persistenceManager.GetBackupFilenameRegex(), () =>
			{
				WaitCircularForm.ShowSplashScreen(this);

				WaitCircularForm.SetStatus("Creating project backup...");
				try
				{
					// SaveWithoutSettingSaveStatus is used here rather than Save, which
					// SaveCurrentProject uses.
					_project.SaveWithoutSettingSaveStatus();
				}
				catch (Exception exception)
				{
					Logger.WriteToDebugLogFile("Exception thrown at \" _project.Save()\". Message: " + exception.Message, true);
					Logger.WriteToLogFile(exception);
					TaskBarNotification.ShowWarning("Project backup failed. Please contact technical support for instructions.", "UnicView AD Backup Failure");
				}

				// Each step catches its own exception, so a failed save still attempts
				// BackupProject, and a failure in either still reaches CloseForm. Both failures
				// are logged and shown as a taskbar warning.
				try
				{
					_persistenceManager.BackupProject();
				}
				catch (Exception exception)
				{
					Logger.WriteToDebugLogFile("Exception thrown at \"_persistenceManager.BackupProject()\". Message: " + exception.Message, true);
					Logger.WriteToLogFile(exception);
					TaskBarNotification.ShowWarning("Project backup failed. Please contact technical support for instructions.", "UnicView AD Backup Failure");
				}


				WaitCircularForm.CloseForm();
			});
		}

		private void StopBackupper()
		{
			Backupper.StopTimer();
		}

		/// <summary>
		/// The project is written by Project.Save before the persistence manager saves, and the
		/// splash screen closes in the finally block even on failure. If either save throws, the
		/// exception propagates, the status stays at Saving and no "Saved" notice appears.
		/// </summary>
		private void SaveCurrentProject()
		{
			try
			{
				WaitCircularForm.ShowSplashScreen(this);

				WaitCircularForm.SetStatus("Saving Project...");
				_toolStripStatus.SetStatus(ToolStripStatus.Statuses.Saving);
				_project.Save();
				_persistenceManager.SaveProject();
			}
			finally
			{
				WaitCircularForm.CloseForm();
			}

			TaskBarNotification.ShowInfo("Project Saved!", "");
			_toolStripStatus.SetStatus(ToolStripStatus.Statuses.Saved);
		}

		/// <summary>
		/// The project is saved in place first, then the persistence manager writes it to path.
		/// Unlike SaveCurrentProject, this leaves the tool strip status untouched.
		/// </summary>
		private void SaveCurrentProjectAs(string path)
		{
			try
			{
				WaitCircularForm.ShowSplashScreen(this);

				WaitCircularForm.SetStatus("Saving project copy...");
				_project.Save();
				_persistenceManager.SaveProject(path);
				
			}
			finally
			{
				WaitCircularForm.CloseForm();
			}
			
			TaskBarNotification.ShowInfo("Project copy saved!", "");
		}

		/// <summary>
		/// A property grid edit is applied through the canvas window's TaskChangeProperty. The
		/// selected element list is then refreshed and the project is flagged as needing a save.
		/// </summary>
		private void PropertyWindowOnPropertyChangeRequested(object sender, Lib.ControlLibrary1.PropertyGridProxy.PropertyChangeRequestedEventArgs propertyChangeRequestedEventArgs)
		{
			var changedPropertyName = propertyChangeRequestedEventArgs.PropertyName;
			var newValue = propertyChangeRequestedEventArgs.NewValue;

			_canvasWindow.TaskChangeProperty(_canvasWindow, changedPropertyName, newValue);

			_canvasWindow.UpdateSelectedLcmElementsList();

			ProjectSaveNeeded(true);
		}

		/// <summary>
		/// The tool strip layout is saved while the canvas window is still open, and the
		/// ScreenSelected handlers are removed before the windows they belong to are closed. The
		/// method always returns true.
		/// </summary>
		public bool CloseWorkStation()
		{
			_canvasWindow.SaveToolStripLayout();
			_mainPanel.Visible = false;

			ScreenSelected -= _projectTreeWindow.OnScreenSelected;
			ScreenSelected -= _canvasWindow.OnScreenSelected;

			_canvasWindow.Close();
			_propertyWindow.Close();
			_projectTreeWindow.Close();
			_outputWindow.Close();

			// With _project null, GetBitmapFromProjectImage and OnScreenSelected would throw until
			// OpenWorkStation runs again.
			_project = null;

			ProjectIsOpen = false;

			labelProjectPath.Text = "";

			StopBackupper();

			_newsPageHostForWinForms.Visible = true;
			return true;
		}

		/// <summary>
		/// Given "bg.png", the path is the project root, the background images folder and bg.png
		/// combined. If no file is there, DefaultBackgroundImagePath is loaded instead, through
		/// GetUnlockedImage called on a new 1-by-1 bitmap.
		/// </summary>
		public static Bitmap GetBitmapFromProjectImage(string fileName)
		{
			var imagePath = Path.Combine(_project.FolderProjectRoot, GlobalApplicationVariables.FolderBackgroundImages, fileName);

			imagePath = File.Exists(imagePath) ? imagePath : GlobalApplicationVariables.DefaultBackgroundImagePath;
			return new Bitmap(1, 1).GetUnlockedImage(imagePath);
		}

		private void SelectScreen(object sender, ScreenSelectedEventArgs eventArgs)
		{
			OnScreenSelected(sender, eventArgs);
		}

		/// <summary>
		/// The event is raised and the project selects the PicId before the screen is looked up. If
		/// no screen has that PicId, the method returns after those two steps and the canvas image,
		/// screen and editors stay unchanged. If two screens share a PicId, FirstOrDefault picks
		/// the first.
		/// </summary>
		private void OnScreenSelected(object sender, ScreenSelectedEventArgs eventArgs)
		{
			ScreenSelected?.Invoke(sender, eventArgs);

			_project.SelectScreen(_canvasWindow, eventArgs.SelectedPicId);

			var screen = _project.Screens.FirstOrDefault(x => x.PicId == eventArgs.SelectedPicId);

			if (screen == null)
			{
				return;
			}

			var image = GetBitmapFromProjectImage(screen.ImageName);
			// The coordinates editor and the canvas receive the same Bitmap instance, and both
			// editors get the project resolution.
			CoordinatesUiEditor.BackgroundImage = image;
			CoordinatesUiEditor.Resolution = _project.Resolution;

			AreaUiEditor.Resolution = _project.Resolution;
			_canvasWindow.SetCanvasImage(image);
			_canvasWindow.Screen = screen;

			_canvasWindow.UpdateSelectedLcmElementsList();
		}

		/// <summary>
		/// Runs while the new-project dialog is closing. Setting Cancel keeps the dialog open so
		/// the user can correct the input. The checks run in order: directory, name, existing file,
		/// display model, and a cancelled dialog skips all of them.
		/// </summary>
		private void NewProjectWindowOnDialogClosing(object sender, FormClosingEventArgs formClosingEventArgs)
		{
			var newProjectWindow = sender as NewProjectWindow;
			if (newProjectWindow == null) return;
			if (newProjectWindow.DialogResult == DialogResult.Cancel) return;

			var projectName = newProjectWindow.ProjectName;
			var projectDirectory = newProjectWindow.ProjectDirectory;
			var displayInformation = newProjectWindow.DisplayInformation;

			if (!Directory.Exists(projectDirectory))
			{
				MessageBox.Show(Program.MainDockingWindowInstance, "Directory doesn't exist!\n\nPlease select a valid directory.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				formClosingEventArgs.Cancel = true;
				return;
			}

			if (string.IsNullOrWhiteSpace(projectName))
			{
				MessageBox.Show(Program.MainDockingWindowInstance, "Project name cannot be empty. Please choose a project name.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				formClosingEventArgs.Cancel = true;
				return;
			}

			// For directory "D:\Work" and name "Demo", this is "D:\Work\Demo" with
			// StoragespaceHelper's extension. A name such as "my.v2" loses ".v2", because
			// ChangeExtension replaces the text after the last period.
			var filePath = Path.ChangeExtension(Path.Combine(projectDirectory, projectName), StoragespaceHelper.FileExtensionWithPeriod);

			if (File.Exists(filePath))
			{
				MessageBox.Show(Program.MainDockingWindowInstance, "A project with the specified name already exists! Please select a different project name.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				formClosingEventArgs.Cancel = true;
				return;
			}

			if (displayInformation == null)
			{
				MessageBox.Show(Program.MainDockingWindowInstance, "Please select a Display Model", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				formClosingEventArgs.Cancel = true;
				return;
			}

			// The check above tests the path with StoragespaceHelper's extension, while the file
			// created here takes PersistenceManager.StorageSpaceFileExtension.
			var storagespaceFilePath = Path.ChangeExtension(filePath, PersistenceManager.StorageSpaceFileExtension);

			// The callback builds the project folder structure at the workspace path that
			// CreateProject passes in.
			_persistenceManager.CreateProject(storagespaceFilePath, workspacePath => Project.CreateFolderStructure(workspacePath), false);

			// The dialog's display information is passed on to LoadProject along with the new
			// storage-space file.
			LoadProject(storagespaceFilePath, newProjectWindow.DisplayInformation);
		}
	}
}
