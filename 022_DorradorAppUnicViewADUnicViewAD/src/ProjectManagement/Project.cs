/*
 * Keeps an open project's in-memory state (screens, resource managers, system configuration,
 * Modbus settings, resolution, rotation and RAM map) and ties screens to a CanvasWindow by
 * attaching or detaching each screen's PaintCanvasElements handler on its RenderingGdi event. Each
 * editing method ends with SetProjectSaveStatus(false). Only when the flag actually changes does
 * that call rewrite the Saved field of the small project info file, so unsaved work is still known
 * after the program is closed and reopened. Save writes a SerializedProject snapshot under the
 * data folder and then sets the flag true. Static helpers build a new project's folder tree and
 * info file, and read the saved flag or version back from an info file.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectFontResources;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectIconResources;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources;
using Dorrador.App.UnicView.AD.UnicViewAD.Serialization;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.AdCompiler;
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.Serialization;
using Dorrador.Lib.Modbus;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using AreaUiEditor = Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources.AreaUiEditor;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement {
	/// <summary>
	/// Holds booth project design and data, as well as system configuration information.
	/// Manages reading and writing the project directory structure.
	/// Manages CanvasWindow
	/// </summary>
	public class Project {
		#region Private Variables
		private const int NumberOfFileAccessingTries = 30;

		/// <summary>
		/// Serializes and deserializes project info file. Even though file content is very simple, serializer is used 
		/// because of its build in prevention ability of opening one single file more then once.
		/// </summary>
		private static readonly Serializer ProjectInfoFileSerializer = new Serializer();

		private int _clockWiseRotation;

		/// <summary>
		/// Assigned to SystemConfiguration by the constructor, so the firmware series and class set
		/// there are written into this same instance.
		/// </summary>
		private readonly SystemConfiguration _defaultSystemConfiguration = new SystemConfiguration(null);
		private List<ResourceAllocationReport> _resourceAllocationReports;
		#endregion Private Variables


		#region Public Variables
		public string ApplicationVersion { get; set; }
		public string FolderProjectRoot { get; }
		public string FileProject { get; }
		public UniqueIdMngr UniqueIdMngr { get; set; }
		public CommandStackManager CommandStackManager { get; set; }
		public List<Screen> Screens { get; set; } //list of all the screens in the project
		public ProjectImageResourcesManager ProjectImageResourcesManager { get; set; }
		public ProjectIconResourcesManager ProjectIconResourcesManager { get; set; }
		public ProjectFontResourcesManager ProjectFontResourcesManager { get; set; }
		public SystemConfiguration SystemConfiguration { get; set; }
		public ModbusSettings ModbusSettings { get; set; }
		public string[] BackgroundImagePaths { get; set; }

		/// <summary>
		/// Whether the project has ben changed since it was last saved.
		/// </summary>
		public bool SaveStateUpToDate { get; private set; }
		public Size Resolution { get; set; }

		/// <summary>
		/// 0 = normal
		/// 1 = turned clock wise 90 degrees
		/// 2 = 180 degrees, turned upside down
		/// 3 = 90 degrees, counter clock wise
		/// </summary>
		public int ClockWiseRotation
		{
			get => _clockWiseRotation;
			set
			{
				// Values outside 0 to 3 are ignored without error: setting 4 leaves the previous
				// rotation in place.
				if (value < 0 || value > 3) { return; }
				_clockWiseRotation = value;
			}
		}

		public List<ResourceAllocationReport> ResourceAllocationReports
		{
			get => _resourceAllocationReports;
			set
			{
				// Created on the first assignment, which the constructor always makes.
				if (_resourceAllocationReports == null)
				{
					_resourceAllocationReports = new List<ResourceAllocationReport>();
				}
				// The incoming items are copied into the held list rather than the list being
				// stored, so later changes to the caller's list are not seen here.
				_resourceAllocationReports.Clear();
				_resourceAllocationReports.AddRange(value);
			}
		}

		public OutputFilesTransferSelectionSerializationObject OutputFilesTransferSelectionSerializationObject { get; set; }

		public List<ushort> RamMap { get; set; }

		#endregion Public Variables

		public Project(string fileProjectPath, CommandStackManager.ChangeScreenDelegate screenChanger, System.Windows.Forms.Form owner, DisplayInformation displayInformation = null) {
			ApplicationVersion = System.Windows.Forms.Application.ProductVersion;
			// The folder part is what the resource managers and the info file lookup work from.
			FolderProjectRoot = Path.GetDirectoryName(fileProjectPath);
			FileProject = Path.GetFileName(fileProjectPath);
			UniqueIdMngr = new UniqueIdMngr();
			CommandStackManager = new CommandStackManager(screenChanger);
			Screens = new List<Screen>();
			ProjectImageResourcesManager = new ProjectImageResourcesManager(FolderProjectRoot, owner);
			ProjectIconResourcesManager = new ProjectIconResourcesManager(FolderProjectRoot);
			ProjectFontResourcesManager = new ProjectFontResourcesManager(FolderProjectRoot);
			ResourceAllocationReports = new List<ResourceAllocationReport>();
			OutputFilesTransferSelectionSerializationObject = new OutputFilesTransferSelectionSerializationObject();
			SystemConfiguration = _defaultSystemConfiguration;
			ModbusSettings = new ModbusSettings();
			// project resolution is set from the default value specified in the display information file detected after connecting to a display,
			// or a default UnicView project resolution value is used if no default value is specified in the display information file
			if (displayInformation == null) {
				Resolution = new Size(800, 480);
			} else {
				// An empty ScreenResolution in the display information falls back to the same
				// 800x480 used when no display information is given.
				Resolution = (displayInformation.ScreenResolution.IsEmpty) ? new Size(800, 480) : displayInformation.ScreenResolution;
			}
			// With no display information both firmware fields become null.
			SystemConfiguration.FirmwareSeries = displayInformation?.DisplayFamily;
			SystemConfiguration.FirmwareClass = displayInformation?.DisplayClass;
			// SaveStateUpToDate starts false, so this is a real change and rewrites the info file
			// with Saved = true; if that file is missing or cannot be rewritten the flag stays
			// false.
			SetProjectSaveStatus(true);
		}

		#region Public Functions
		/// <summary>
		/// Creates a screen with an empty name and the given picture id and attaches its painting
		/// to the canvas, so it draws on each RenderingGdi event until it is removed or deselected.
		/// </summary>
		public void AddScreen(CanvasWindow canvasWindow, short picId) {
			Screen newScreen = new Screen(UniqueIdMngr, ""){
				PicId = picId
			};
			Screens.Add(newScreen);
			canvasWindow.RenderingGdi += newScreen.PaintCanvasElements;
			SetProjectSaveStatus(false);
		}
		/// <summary>
		/// Unlike the other overload, no paint handler is attached here; SelectScreen attaches it
		/// when this screen is chosen.
		/// </summary>
		public void AddScreen(CanvasWindow canvasWindow, Screen screen) {
			Screens.Add(screen);
			SetProjectSaveStatus(false);
		}

		/// <summary>
		/// For each listed picture id, clones the source screen's elements into the screen numbered
		/// picId + picIdOffset, copies its background image name, and shifts the ids and pointers
		/// the clones refer to.
		/// </summary>
		public void CopyScreens(List<short> copiedPicIds, CanvasWindow canvasWindow, int picIdOffset, bool applyOffsetToJumpId, bool applyOffsetToFxId, int vpOffset, int ppOffset) {
			if (copiedPicIds.Count == 0) { return; }

			// The picture-id offset is applied to jump and effect ids only when asked; value and
			// parameter pointer offsets are applied whenever those properties exist.
			int jumpIdOffset = applyOffsetToJumpId ? picIdOffset : 0;
			int fxIdOffset = applyOffsetToFxId ? picIdOffset : 0;

			foreach (var picId in copiedPicIds) {
				foreach (var copiedScreen in Screens)
				{
					if (copiedScreen.PicId == picId)
					{
						var copiedCanvasElements = CopyCanvasElements(copiedScreen.CanvasElements.ToArray());

						// The target screen must already exist: for example source 5 with offset
						// 10 copies into screen 15.
						var newScreenCopiedInto = Screens.Where(s => s.PicId == picId + picIdOffset).FirstOrDefault();

						newScreenCopiedInto.ImageName = copiedScreen.ImageName;

						copiedCanvasElements.ForEach(canvasElement =>
						{
							canvasElement.LcmElement.PicId = newScreenCopiedInto.PicId;

							newScreenCopiedInto.AddCanvasElement(canvasElement);
							
							// Properties are looked up by name through reflection, so any element
							// type that has JumpId, FxId, ValuePointer or ParameterPointer is
							// adjusted and other types are left alone.
							PropertyInfo jumpIdPropertyInfo = canvasElement.LcmElement.GetType().GetProperty("JumpId");
							if (jumpIdPropertyInfo != null)
							{
								var jumpId = (short)jumpIdPropertyInfo.GetValue(canvasElement.LcmElement);
								// -1 stays -1, and other ids are shifted: JumpId 3 with offset 10
								// becomes 13. The sum is cast back to short, so it wraps past
								// 32767.
								short newValue = (jumpId != -1) ? (short)(jumpId + jumpIdOffset) : (short)-1;
								jumpIdPropertyInfo.SetValue(canvasElement.LcmElement, newValue);
							}

							PropertyInfo fxIdPropertyInfo = canvasElement.LcmElement.GetType().GetProperty("FxId");
							if (fxIdPropertyInfo != null)
							{
								var fxId = (short)fxIdPropertyInfo.GetValue(canvasElement.LcmElement);
								short newValue = (fxId != -1) ? (short)(fxId + fxIdOffset) : (short)-1;
								fxIdPropertyInfo.SetValue(canvasElement.LcmElement, newValue);
							}

							PropertyInfo valuePointerPropertyInfo = canvasElement.LcmElement.GetType().GetProperty("ValuePointer");
							if (valuePointerPropertyInfo != null)
							{
								var valuePointer = (int)valuePointerPropertyInfo.GetValue(canvasElement.LcmElement);
								// ValuePointer is an int and has no -1 case, so every value is
								// shifted by vpOffset.
								int newValue = valuePointer + vpOffset;
								valuePointerPropertyInfo.SetValue(canvasElement.LcmElement, newValue);
							}

							PropertyInfo parameterPointerPropertyInfo = canvasElement.LcmElement.GetType().GetProperty("ParameterPointer");
							if (parameterPointerPropertyInfo != null)
							{
								var parameterPointer = (short)parameterPointerPropertyInfo.GetValue(canvasElement.LcmElement);
								short newValue = (parameterPointer != -1) ? (short)(parameterPointer + ppOffset) : (short)-1;
								parameterPointerPropertyInfo.SetValue(canvasElement.LcmElement, newValue);
							}
						});
					}
				}
			}
			SetProjectSaveStatus(false);
		}

		/// <summary>
		/// Returns deep-enough copies of the given elements, in the same order, that share neither
		/// Area nor LcmElement instances with the sources.
		/// </summary>
		private static List<CanvasElement> CopyCanvasElements(CanvasElement[] sourceCanvasElements)
		{
			CanvasElement[] copiedElements = new CanvasElement[sourceCanvasElements.Length];

			for (int i = 0; i < sourceCanvasElements.Length; i++)
			{
				// A placeholder element is built only to receive the cloned properties; its dummy
				// 1x1 area is replaced below.
				copiedElements[i] = new CanvasElement(0, 0, new Area(0, 0, 1, 1), sourceCanvasElements[i].Resolution, new Control());

				sourceCanvasElements[i].CloneProperties(copiedElements[i]);
				// Area is copied by value, so moving the copy does not move the source.
				copiedElements[i].Area = Area.CopyByValue(sourceCanvasElements[i].Area);

				Type canvasElementLcmType = copiedElements[i].LcmElement.GetType();
				// A fresh LcmElement of the same type is made with its parameterless constructor
				// and filled from the source, so the shifts in CopyScreens change only the copy.
				copiedElements[i].LcmElement = Activator.CreateInstance(canvasElementLcmType) as ILcmElement;
				sourceCanvasElements[i].LcmElement.CloneProperties(copiedElements[i].LcmElement);
				copiedElements[i].LcmElement.Area = Area.CopyByValue(sourceCanvasElements[i].LcmElement.Area);
			}

			return copiedElements.ToList();
		}

		public void RemoveScreen(CanvasWindow canvasWindow, Screen screen) {
			Screens.Remove(screen);
			// Detaching the handler stops the removed screen from drawing on the canvas.
			canvasWindow.RenderingGdi -= screen.PaintCanvasElements;
			SetProjectSaveStatus(false);
		}

		public void RemoveScreen(CanvasWindow canvasWindow, short picId) {
			var screen = Screens.Find(x => x.PicId == picId);
			Screens.Remove(screen);
			canvasWindow.RenderingGdi -= screen.PaintCanvasElements;
			SetProjectSaveStatus(false);
		}

		/// <summary>
		/// Renumbers the screen that has previousPicId and, in every screen including that one,
		/// rewrites references to the old id so that links follow the renumbered screen.
		/// </summary>
		public void ChangeScreenPicId(short previousPicId, short newPicId) {
			foreach (Screen changedScreen in Screens) {
				if (changedScreen.PicId == previousPicId) {
					changedScreen.ChangePicId(newPicId);
				}
				changedScreen.ChangePicIdReferences(previousPicId, newPicId);
			}
			SetProjectSaveStatus(false);
		}

		public void ChangeScreenBackgroundImage(short picId, string fileName) {
			var foundScreen = Screens.FirstOrDefault(scr => scr.PicId == picId);
			if (foundScreen != null) foundScreen.ImageName = fileName;
			// The project is marked unsaved even when no screen has that id.
			SetProjectSaveStatus(false);
		}

		/// <summary>
		/// Leaves only the chosen screen subscribed to RenderingGdi; every other screen it passes
		/// is deselected and detached.
		/// </summary>
		public void SelectScreen(CanvasWindow canvasWindow, short picId) {
			foreach (var screen in Screens) {
				if (screen.PicId == picId) {
					// Returns at once when the screen is already selected, so its handler is not
					// attached a second time; screens later in the list are not visited in that
					// case.
					if (screen.IsSelected) { return; }
					screen.IsSelected = true;
					canvasWindow.RenderingGdi += screen.PaintCanvasElements;
				} else {
					screen.IsSelected = false;
					canvasWindow.RenderingGdi -= screen.PaintCanvasElements;
				}
			}
		}

		/// <summary>
		/// Matches by reference rather than by picture id.
		/// </summary>
		public void SelectScreen(CanvasWindow canvasWindow, Screen screen) {
			foreach (var screenIn in Screens) {
				if (screenIn == screen) {
					screenIn.IsSelected = true;
					canvasWindow.RenderingGdi += screenIn.PaintCanvasElements;
				} else {
					screenIn.IsSelected = false;
					canvasWindow.RenderingGdi -= screenIn.PaintCanvasElements;
				}
			}
		}

		/// <summary>
		/// Writes the transfer-selection settings first, then a snapshot of the current state to
		/// the data file in the data folder; the saved flag and the info file are left as they
		/// were.
		/// </summary>
		public void SaveWithoutSettingSaveStatus() {
			OutputFilesTransferSelection.SaveSettings(OutputFilesTransferSelectionSerializationObject, SystemConfiguration.FirmwareSeries);
			SerializedProject sp = new SerializedProject
			{
				ApplicationVersion = ApplicationVersion,
				UniqueIdMngr = UniqueIdMngr,
				Screens = Screens,
				ProjectImageResourcesManager = ProjectImageResourcesManager,
				ProjectIconResourcesManager = ProjectIconResourcesManager,
				ProjectFontResourcesManager = ProjectFontResourcesManager,
				SystemConfiguration = SystemConfiguration,
				ModbusSettings = ModbusSettings,
				Resolution = Resolution,
				ClockWiseRotation = ClockWiseRotation,
				ResourceAllocationReports = ResourceAllocationReports,
				OutputFilesTransferSelectionSerializationObject = OutputFilesTransferSelectionSerializationObject,
				RamMap = RamMap
			};
			String file = Path.Combine(FolderProjectRoot, GlobalApplicationVariables.FolderData, GlobalApplicationVariables.FileData + GlobalApplicationVariables.ExtensionData);
			new Serializer().SerializeObject(file, sp);
		}

		/// <summary>
		/// Saves changes done to the project to the project data file.
		/// </summary>
		public void Save() {
			// The flag is set only after the data file is written, so an exception while writing
			// leaves the project marked unsaved.
			SaveWithoutSettingSaveStatus();
			SetProjectSaveStatus(true);
		}

		[SuppressMessage("ReSharper", "ReturnValueOfPureMethodIsNotUsed")]
		private void CleanResourceFolders()
		{
			//icons
			foreach (var libraryFolder in ProjectIconResourcesManager.IconLibraries)
			{
				var iconsFolder = Path.Combine(ProjectIconResourcesManager.FolderProjectRoot, GlobalApplicationVariables.FolderIcons);
				var libraryName = libraryFolder.LibraryName;
				Directory.GetDirectories(iconsFolder).Contains(libraryName);
			}
		}

		/// <summary>
		/// Rescales every element on every screen from the previous to the new resolution before
		/// storing it, then gives the new value to the static coordinate and area editors so they
		/// work in the same space.
		/// </summary>
		public void OnResolutionChanged(object sender, ResolutionChangedEventArgs args) {
			if (Screens == null) { return; }

			foreach (var canvasElement in Screens.SelectMany(screen => screen.GetCanvasElements())) {
				ResolutionResizer.ResizeCanvasElement(canvasElement, args.NewResolution, args.PreviousResolution);
			}
			Resolution = args.NewResolution;
			CoordinatesUiEditor.Resolution = Resolution;
			AreaUiEditor.Resolution = Resolution;
			SetProjectSaveStatus(false);
		}

		/// <summary>
		/// Set booth the Project save status member in this class, as well as write the save status to the project info file.
		/// The reason for writing the save status to file is that this information has to between program executions, because user can close the program and 
		/// then later reopen the project, without having saved the project. This status mechanism is used when attempting to close Unicview AD after unsaved project modifications have
		/// been done. If the save status has not changed, nothing will happen, not reading or writing to project info file will be preformed.
		/// </summary>
		/// <param name="upToDate">New save status</param>
		public void SetProjectSaveStatus(bool upToDate) {
			// An unchanged status means no file access at all.
			if (upToDate == SaveStateUpToDate) { return; }
			bool? statusSetCorrectly = UpdateProjectFile(upToDate);

			// A null result (info file missing or rewrite failed) keeps the old flag, so the next
			// call with the same value tries again.
			if (statusSetCorrectly != null) {
				SaveStateUpToDate = (bool) statusSetCorrectly;
			}
		}

		/// <summary>
		/// Returns null when the file is missing or cannot be deserialized.
		/// </summary>
		public static bool? GetProjectSaveStatusFromFile(string projectFilePath) {
			ProjectInfoFile projectInfoFile = ReadProjectFile(projectFilePath);
			if (projectInfoFile == null) { return null; }
			return projectInfoFile.Saved;
		}

		public static string GetProjectVersionFromFile(string projectFilePath) {
			ProjectInfoFile projectInfoFile = ReadProjectFile(projectFilePath);
			// Null when the file is missing or unreadable, as in GetProjectSaveStatusFromFile.
			if (projectInfoFile == null) { return null; }
			return projectInfoFile.ApplicationVersion;
		}

		#endregion Public Functions

		#region Private Function

		private static void CreateFolder(string path) {
			if (!Directory.Exists(path)) Directory.CreateDirectory(path);
		}

		/// <summary>
		/// Creates the root and its fixed set of subfolders, keeping any that already exist, then
		/// writes an info file marked as saved.
		/// </summary>
		public static void CreateFolderStructure(string newProjectFolderRoot) {
			string[] folders = {
							newProjectFolderRoot,
							Path.Combine(newProjectFolderRoot, GlobalApplicationVariables.FolderBackgroundImages),
							Path.Combine(newProjectFolderRoot, GlobalApplicationVariables.FolderOutput),
							Path.Combine(newProjectFolderRoot, GlobalApplicationVariables.FolderRgb565),
							Path.Combine(newProjectFolderRoot, GlobalApplicationVariables.FolderIcons),
							Path.Combine(newProjectFolderRoot, GlobalApplicationVariables.FolderFonts),
							Path.Combine(newProjectFolderRoot, GlobalApplicationVariables.FolderData),
							Path.Combine(newProjectFolderRoot, GlobalApplicationVariables.FolderAudio),
							Path.Combine(newProjectFolderRoot, GlobalApplicationVariables.FolderLog)
						};
			foreach (var path in folders) CreateFolder(path);
			CreateProjectFile(newProjectFolderRoot);
		}

		private static void CreateProjectFile(string newProjectFolderRoot)
		{
			// The info file name is the fixed GlobalApplicationVariables.FileProject name with the
			// project extension; UpdateProjectFile builds the same path.
			string fileTmp = Path.ChangeExtension(Path.Combine(newProjectFolderRoot, GlobalApplicationVariables.FileProject), GlobalApplicationVariables.ExtensionProject);
			// An empty file is created first when missing, then overwritten with a ProjectInfoFile
			// that has Saved = true.
			if (!File.Exists(fileTmp)) { File.Create(fileTmp).Dispose(); }
			ProjectInfoFile projectInfoFile = new ProjectInfoFile(){ Saved = true };
			ProjectInfoFileSerializer.SerializeObject(fileTmp, projectInfoFile);
		}

		/// <summary>
		/// Returns upToDate on success and null when the file is missing or any read or write step
		/// throws; the error message goes only to trace output.
		/// </summary>
		private bool? UpdateProjectFile(bool upToDate) {
			string file = Path.ChangeExtension(Path.Combine(FolderProjectRoot, GlobalApplicationVariables.FileProject), GlobalApplicationVariables.ExtensionProject);
			if (!File.Exists(file))
			{
				// should never happen
				return null;
			}
			
			bool? result;
			try {
				ProjectInfoFile projectInfoFile = (ProjectInfoFile)ProjectInfoFileSerializer.DeserializeObject(file); //Load this information from file before writing to make sure not to overwrite booth parameters.
				projectInfoFile.Saved = upToDate;
				ProjectInfoFileSerializer.SerializeObject(file, projectInfoFile);
				result = upToDate;
			} catch (Exception e) {
				System.Diagnostics.Trace.WriteLine(e.Message);
				result = null;
			}
			return result;
		}

		private static ProjectInfoFile ReadProjectFile(string projectFilePath) {
			if (!File.Exists(projectFilePath)) { return null; }
			try
			{
				return (ProjectInfoFile) ProjectInfoFileSerializer.DeserializeObject(projectFilePath);
			}
			catch (Exception e) {
				System.Diagnostics.Trace.WriteLine(e.Message);
				return null;
			}
		}
		#endregion Private Functions
	}
}
