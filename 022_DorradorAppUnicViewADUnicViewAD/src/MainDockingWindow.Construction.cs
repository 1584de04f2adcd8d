/*
 * Builds the main window. It creates the helpers, the docking panel and the news page, and wires
 * the menus, toolbars and saved settings. It subscribes to system-configuration, culture, load,
 * shown and closing events, and loads the serial terminal plug-in. The remaining members are what
 * those wirings reach: sending the built output over the plug-in, enabling the project-dependent
 * controls, tying settings to check items, and menu actions. The actions that need a project
 * return early without one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using Infralution.Localization;
using Newtonsoft.Json.Linq;
using Dorrador.App.UnicView.AD.UnicViewAD.BuildAndSend;
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;
using Dorrador.App.UnicView.AD.UnicViewAD.InternetUpdates;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.NamedPipes;
using Dorrador.App.UnicView.AD.UnicViewAD.Plugins;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.Properties;
using Dorrador.App.UnicView.AD.UnicViewAD.StatusReporting;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.Forms;
using Dorrador.Lib.IPlugUnicViewAd;
using Dorrador.Lib.Modbus;
using Dorrador.Lib.ModbusInterface;
using WpfNewsPageLibrary;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    /// <summary>
    /// The window's construction and the members its other parts call.
    /// </summary>
    public partial class MainDockingWindow
    {
        /// <summary>
        /// Helpers and panels are created before the handlers that use them are attached, so every
        /// control the later steps touch already exists.
        /// </summary>
        public MainDockingWindow()
        {
            // Must run first, since every designer control used below is created here.
            InitializeComponent();

            _systemConfigurationWindow = new SystemConfigurationWindow();
            _persistenceManager = new PersistenceManager();
            _toolStripStatus = new ToolStripStatus(statusLabel, statusProgress);
            // The recent-projects list is kept in a text file in the application's resources
            // folder.
            _recentProjectsManager = new RecentProjectsManager(
                Path.Combine(GlobalApplicationVariables.ResourcesApplicationFolder, "RecentProjects.txt"));
            _activeTerminalProcesses = new List<Process>();
            _pipes = new List<INamedPipeServer<JObject>>();
            _menuItemsForDSeries = new List<object>();
            _menuItemsForVSeries = new List<object>();

            // Starts hidden and fills the main panel; its layout file defaults to the
            // application's default dock layout path.
            _mainPanel = new MdiContainerForDocking2
            {
                Dock = DockStyle.Fill,
                Visible = false,
                DefaultSerializationFilePath = GlobalApplicationVariables.DefaultDockLayoutPath
            };
            panelMainPanel.Controls.Add(_mainPanel);

            // Docked right at 320 pixels. MainDockingWindow_SizeChanged subtracts this width while
            // the page is visible when centring the welcome buttons.
            _newsPageHostForWinForms = new WpfNewsPageHostForWinForms { Dock = DockStyle.Right, Width = 320 };
            panelMainPanel.Controls.Add(_newsPageHostForWinForms);

            welcomeButtons.StatusText = "Version " + Application.ProductVersion;
            welcomeButtons.NewProjectClick += WelcomeButtonNewProjectOnClickEventHandler;
            welcomeButtons.OpenProjectClick += WelcomeButtonOpenProjectOnClickEventHandler;
            menuItemRecentProjects.DropDownOpening += recentProjectsToolStripMenuItem_DropDownOpening;

            // These check items start from the saved user settings.
            saveProjectOnSuccessfulBuildToolStripMenuItem.Checked = Settings.Default.SaveProjectOnSuccessfulBuild;
            fillConfigurationFilesWithZerosToolStripMenuItem.Checked = Settings.Default.FillConfigurationFilesWithZeros;
            compileHighQualityJPEGToolStripMenuItem.Checked = Settings.Default.CompileHighQualityJPEG;
            useLegacyIconLibrariesToolStripMenuItem.Checked = Settings.Default.UseLegacyIconLibraries;
            // The Settings drop-down gets mouse enter and leave handlers of its own.
            settingsToolStripMenuItem.DropDown.MouseEnter += SettingsDropDownKeepOpen;
            settingsToolStripMenuItem.DropDown.MouseLeave += SettingsDropDownAutoClose;

            InitializeResourcesMenu();
            InitializeToolStripProject();
            toolStripProjectModbusMenuItem.Click += ModbusSettingsOnClick;
            // The Modbus toolbar button and the project menu item share one handler.
            toolStripProjectModbus.Items.Add(new ToolStripButton(null, Images.ModbusSettings, ModbusSettingsOnClick)
                { ToolTipText = "Modbus Settings" });
            // IndexOf + 1 inserts the import item directly after Close Project in the File menu.
            fileToolStripMenuItem.DropDownItems.Insert(fileToolStripMenuItem.DropDownItems.IndexOf(menuItemCloseProject) + 1,
                new ToolStripMenuItem("Import Compiled Project...", null, IMPORTToolStripMenuItem_Click));

            // Three handlers on one static event; they run in the order they are added.
            SystemConfigurationWindow.SystemConfigurationChanged += UpdateFirmwareDependentUI;
            SystemConfigurationWindow.SystemConfigurationChanged += SystemConfigurationChangedSaveNeeded;
            SystemConfigurationWindow.SystemConfigurationChanged += NotifySystemConfigurationChangedToNamedPipes;
            CultureManager.ApplicationUICultureChanged += CultureManagerOnApplicationUiCultureChanged;
            Load += MainDockingWindowLoadDockLayout;
            // The update check runs in the background from the start; its result may come before
            // or after the window exists.
            Load += (sender, args) =>
            {
                SoftwareInfo.UpdateCompleted += WelcomePageUpdateRequested;
                SoftwareInfo.UpdateCompleted += LatestVersionCheckRequested;
                // Subscribing before checking UpdateIsComplete covers both orders: a check that
                // finishes later raises UpdateCompleted, and one already finished is handled right
                // here.
                if (SoftwareInfo.UpdateIsComplete)
                {
                    UpdateWelcomePage();
                    CheckLatestVersion();
                }
            };
            FormClosing += MainDockingWindowClosingCloseTerminals;

            // Loaded during construction, so the plug-in's toolbar items are in place before the
            // window is first shown.
            LoadSerialTerminalPlugin();

            ProjectIsOpen = false;
            // The size handler ignores its arguments, so it also centres the welcome buttons when
            // the window first appears.
            Shown += MainDockingWindow_SizeChanged;
        }

        /// <summary>
        /// Takes the first serial terminal plug-in found among the assemblies of the Plugins folder
        /// and puts its Serial toolbar into the project plug-in toolbar.
        /// </summary>
        private void LoadSerialTerminalPlugin()
        {
            // Without a Plugins folder no instance is created here, but the registration below
            // still runs.
            if (Directory.Exists(GlobalApplicationVariables.PluginsApplicationFolder))
            {
                foreach (var file in Directory.GetFiles(GlobalApplicationVariables.PluginsApplicationFolder, "*.dll"))
                {
                    try
                    {
                        // GetTypes can throw for an assembly whose dependencies fail to load. The
                        // catch logs that file and moves on to the next.
                        var pluginType = Assembly.LoadFrom(file).GetTypes().FirstOrDefault(type =>
                            !type.IsAbstract && typeof(IPluginUnicViewAdSerialTerminal).IsAssignableFrom(type));
                        if (pluginType == null)
                            continue;
                        SerialTerminalPluginManager.SerialTerminalPluginInstance =
                            (IPluginUnicViewAdSerialTerminal)Activator.CreateInstance(pluginType);
                        // Stops at the first assembly holding a matching type; later files are not
                        // loaded at all.
                        break;
                    }
                    catch (Exception exception)
                    {
                        Logger.WriteToDebugLogFile($"Plugin {file} not loaded: {exception.Message}");
                    }
                }
            }

            // DownloadFilesViaSerial returns early by itself when no plug-in instance was created.
            SerialTerminalPluginManager.RegisterSerialTerminalPlugin(DownloadFilesViaSerial);
            // Each collection's items are appended, in order, to the project plug-in toolbar.
            foreach (var items in PluginManager.ToolStripProjectPluginItemCollections)
                toolStripProjectPlugins.Items.AddRange(items);
            // Serial project download is turned off for firmware series "V" and on for any other
            // series.
            SystemConfigurationWindow.SystemConfigurationChanged += (sender, args) =>
                SerialTerminalPluginManager.SetSerialProjectDownloadEanbled(args.SystemConfiguration.FirmwareSeries != "V");
        }

        /// <summary>
        /// Sends the built output the transfer options select over the plug-in's open port: the
        /// configuration text and the library files by their ids, then the pictures by their ids.
        /// </summary>
        private void DownloadFilesViaSerial()
        {
            var plugin = SerialTerminalPluginManager.SerialTerminalPluginInstance;
            // Nothing is sent and no message is shown without a project or a loaded plug-in.
            if (_project == null || plugin == null)
                return;
            if (!plugin.GetCurrentPortIsOpen())
            {
                MessageBox.Show(this, "Please open the serial port first.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var outputFolder = Path.Combine(_project.FolderProjectRoot, GlobalApplicationVariables.FolderOutput);
            plugin.SetOutputFolderPath(outputFolder);
            var libraries = new List<Tuple<string, int>>();
            var pictures = new List<Tuple<string, int>>();
            // Size.Empty: only the display's firmware series and class are passed.
            var display = new DisplayInformation(_project.SystemConfiguration.FirmwareSeries, _project.SystemConfiguration.FirmwareClass, Size.Empty);
            // Listed files that do not exist on disk are skipped.
            foreach (var file in ProjectSender.GetFilesToSend(outputFolder, _project, _projectTreeWindow, display, Settings.Default.CompileHighQualityJPEG)
                         .Where(File.Exists))
            {
                var name = Path.GetFileName(file);
                // The configuration text is matched by name prefix, ignoring case, and goes with
                // the libraries under id -1.
                if (name.StartsWith(GlobalApplicationVariables.FileConfigTxt, StringComparison.OrdinalIgnoreCase))
                {
                    libraries.Add(Tuple.Create(file, -1));
                    continue;
                }
                // The id is the name's leading digits: "0034.jpg" gives 34. A name without leading
                // digits gives an empty string, so TryParse fails and the file is skipped, as is a
                // digit run too long for int.
                if (!int.TryParse(new string(name.TakeWhile(char.IsDigit).ToArray()), out var id))
                    continue;
                // .bmp and .jpg, in any case, are pictures; every other extension counts as a
                // library.
                var extension = Path.GetExtension(name).ToLowerInvariant();
                (extension == ".bmp" || extension == ".jpg" ? pictures : libraries).Add(Tuple.Create(file, id));
            }

            // Libraries, configuration included, are sent before the pictures.
            plugin.SendConfigurationFiles(libraries);
            plugin.SendImageFiles(pictures, false);
        }

        private void InitializeResourcesMenu()
        {
            // Each entry makes a menu item and a toolbar button with the same text, image and
            // handler, so both stay in step.
            var items = new[]
            {
                Tuple.Create("Images", Images.ImageFolder, (EventHandler)MenuItemViewImageResourcesOnClick),
                Tuple.Create("Icon Libraries", Images.IconFolder, (EventHandler)MenuItemViewIconResourcesOnClick),
                Tuple.Create("Font Libraries", Images.FontFolder, (EventHandler)MenuItemViewFontResourcesOnClick),
                Tuple.Create("Compile Resources", Images.BuildResources, (EventHandler)MenuItemCompileResourcesOnClick),
                Tuple.Create("Resource Allocation Table", Images.ResourcesTable, (EventHandler)MenuItemResourceAllocationTableOnClick),
            };
            foreach (var item in items)
            {
                resourcesToolStripMenuItem.DropDownItems.Add(item.Item1, item.Item2, item.Item3);
                // The button shows only the image; the entry's text becomes its tooltip.
                toolStripResources.Items.Add(new ToolStripButton(null, item.Item2, item.Item3) { ToolTipText = item.Item1 });
            }
        }

        /// <summary>
        /// Marks the open project as changed (or as saved) in the status bar and in the project.
        /// </summary>
        private void ProjectSaveNeeded(bool saveNeeded)
        {
            if (_project == null)
                return;
            // The project receives the inverse of saveNeeded: true marks it unsaved.
            _project.SetProjectSaveStatus(!saveNeeded);
            // A pending change shows Ready in the status bar; a saved state shows Saved.
            _toolStripStatus.SetStatus(saveNeeded ? ToolStripStatus.Statuses.Ready : ToolStripStatus.Statuses.Saved);
        }

        /// <summary>
        /// Project-dependent menus and buttons are usable only while a project is open; the welcome
        /// buttons show while none is.
        /// </summary>
        private void ProjectStateChanged(bool projectIsOpen)
        {
            foreach (var item in new ToolStripItem[]
                     {
                         menuItemSaveProject, menuItemSaveProjectAs, menuItemCloseProject, projectToolStripMenuItem,
                         resourcesToolStripMenuItem, toolStripButtonSaveProject, toolStripButtonSaveProjectAs,
                         toolStripButtonCloseProject
                     })
            {
                item.Enabled = projectIsOpen;
            }

            // The three toolbars follow the same rule as the menu items above.
            toolStripProject.Enabled = toolStripResources.Enabled = toolStripProjectModbus.Enabled = projectIsOpen;
            welcomeButtons.Visible = !projectIsOpen;
            // A null configuration compares as not "V", so with an open project download stays
            // enabled in that case.
            SerialTerminalPluginManager.SetSerialProjectDownloadEanbled(
                projectIsOpen && _project?.SystemConfiguration?.FirmwareSeries != "V");
        }

        private void MainDockingWindow_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the welcome buttons in the middle of the free part of the main panel.
            var freeWidth = panelMainPanel.ClientSize.Width - (_newsPageHostForWinForms?.Visible == true ? _newsPageHostForWinForms.Width : 0);
            // Math.Max pins the buttons at 0 when the panel is smaller than they are. Example:
            // free width 800 and button width 400 give x = 200.
            welcomeButtons.Location = new Point(Math.Max(0, (freeWidth - welcomeButtons.Width) / 2),
                Math.Max(0, (panelMainPanel.ClientSize.Height - welcomeButtons.Height) / 2));
        }

        /// <summary>
        /// The Window menu shows or hides each docked window of the open project.
        /// </summary>
        private void InitializeWindowToolStripMenuItem()
        {
            // Cleared first, so repeated calls rebuild the menu instead of adding duplicates.
            windowToolStripMenuItem.DropDownItems.Clear();
            var panels = new[]
            {
                Tuple.Create("Project Tree", (Action<bool>)_mainPanel.ToggleCollapseLeftPanel),
                Tuple.Create("Properties", (Action<bool>)_mainPanel.ToggleCollapseRightPanel),
                Tuple.Create("Output", (Action<bool>)_mainPanel.ToggleCollapseBottomPanel),
            };
            foreach (var panel in panels)
            {
                // Starts checked; each change passes the new checked state to that panel's toggle.
                var item = new ToolStripMenuItem(panel.Item1) { CheckOnClick = true, Checked = true };
                // The foreach variable is fresh in each iteration, so each item drives its own
                // panel.
                item.CheckedChanged += (sender, args) => panel.Item2(item.Checked);
                windowToolStripMenuItem.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Ties a check item to the static setting its lambda names: checking it sets the setting,
        /// and the item shows the setting's value whenever a project is created or opened (the
        /// project toolbar is enabled once its transfer selection is loaded).
        /// </summary>
        private void RegisterControl(ToolStripMenuItem menuItem, Expression<Func<bool>> setting)
        {
            // The lambda must be a bare member access such as () => SomeClass.Flag; any other body
            // fails this cast with InvalidCastException.
            var member = (MemberExpression)setting.Body;
            var value = setting.Compile();
            // Compiled once and read each time the project toolbar's Enabled flag changes, in
            // either direction.
            toolStripProject.EnabledChanged += (sender, args) => menuItem.Checked = value();
            menuItem.CheckedChanged += (sender, args) =>
            {
                // The null target works only because the member is static; an instance member
                // would throw here.
                if (member.Member is PropertyInfo property)
                    property.SetValue(null, menuItem.Checked);
                else
                    ((FieldInfo)member.Member).SetValue(null, menuItem.Checked);
                // Runs on every Checked change, including the refresh above when it changes the
                // item's state.
                ProjectSaveNeeded(true);
            };
        }

        private void objectTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_project == null)
                return;
            _lcmElementTableWindow.FolderProjectRoot = _project.FolderProjectRoot;
            // Flattens every screen's canvas elements into one array of their LcmElement values.
            _lcmElementTableWindow.LcmElements = _project.Screens
                .SelectMany(screen => screen.CanvasElements.Select(element => element.LcmElement)).ToArray();
            _lcmElementTableWindow.Show();
            _lcmElementTableWindow.Populate();
            _lcmElementTableWindow.PopulateRamMap();
        }

        /// <summary>
        /// Copies the built output files the transfer options select to the drive picked in the
        /// project toolbar, into the folder the display's manufacturer expects.
        /// </summary>
        private void copyFilesToSdCard_Click(object sender, EventArgs e)
        {
            if (_project == null)
                return;
            // SelectedItem must be a string; with nothing picked, the null fails the pattern and
            // the warning is shown.
            if (!(_driveSelectionComboBox.SelectedItem is string drive))
            {
                MessageBox.Show(this, "Please select a removable drive.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // Any exception from copying is shown to the user; the success notice appears only
                // if CopyFiles returns.
                ProjectSender.CopyFiles(drive, Path.Combine(_project.FolderProjectRoot, GlobalApplicationVariables.FolderOutput),
                    _project, _projectTreeWindow, _project.SystemConfiguration.FirmwareSeries, Settings.Default.CompileHighQualityJPEG);
                TaskBarNotification.ShowInfo("Output files copied to " + drive, "");
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, "The output files could not be copied: " + exception.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ModbusSettingsOnClick(object sender, EventArgs e)
        {
            if (_project == null)
                return;
            // A project without Modbus settings gives the dialog fresh defaults. The using block
            // disposes the window after its result is read.
            using (var modbusWindow = new ModbusConfigurationWindow(_project.ModbusSettings ?? new ModbusSettings()))
            {
                // Cancelling leaves both the settings and the save state unchanged.
                if (modbusWindow.ShowDialog(this) != DialogResult.OK)
                    return;
                _project.ModbusSettings = modbusWindow.ModbusSettings;
            }
            // The project is marked as needing a save only after OK.
            ProjectSaveNeeded(true);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, Application.ProductName + Environment.NewLine + "Version " + Application.ProductVersion,
                "About " + Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void changeSerialKeyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.UpdateLicense(false);
        }
    }
}
