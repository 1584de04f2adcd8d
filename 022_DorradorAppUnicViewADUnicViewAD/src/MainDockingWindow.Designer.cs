namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    partial class MainDockingWindow
    {
        /// <summary>
        /// Required designer variable.
        /// Designer-created container for non-visual components; it is disposed together with the
        /// form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItemNewProject;
        private System.Windows.Forms.ToolStripMenuItem menuItemOpenProject;
        private System.Windows.Forms.ToolStripMenuItem menuItemSaveProject;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;

        private Infralution.Localization.CultureManager cultureManager;
        private System.Windows.Forms.ToolStripMenuItem menuItemSaveProjectAs;
        private System.Windows.Forms.ToolStripMenuItem menuItemCloseProject;
        private System.Windows.Forms.ToolStripMenuItem menuItemRecentProjects;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem menuItemExit;
        private System.Windows.Forms.ToolStripMenuItem loadLayoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripProject;
        private System.Windows.Forms.ToolStripMenuItem projectToolStripMenuItem;
        private Dorrador.Lib.ControlLibrary1.WelcomeButtons welcomeButtons;
        private System.Windows.Forms.ToolStripMenuItem saveLayoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resourcesToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripResources;
        private System.Windows.Forms.ToolStripMenuItem colorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem resetDefaultSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveCurrentLayoutAsDefaultToolStripMenuItem;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ToolStripStatusLabel labelProjectPath;
        private System.Windows.Forms.ToolStripMenuItem pluginsToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripProjectPlugins;
        /// <summary>
        /// Menu entry whose action fills the configuration files with zeros.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem fillConfigurationFilesWithZerosToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripProjectModbus;
        private System.Windows.Forms.ToolStripMenuItem toolStripProjectModbusMenuItem;
        private System.Windows.Forms.Panel panelMainPanel;
        private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveProjectOnSuccessfulBuildToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripFileMenu;
        private System.Windows.Forms.ToolStripButton toolStripButtonNewProject;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpenProject;
        private System.Windows.Forms.ToolStripButton toolStripButtonSaveProject;
        private System.Windows.Forms.ToolStripButton toolStripButtonSaveProjectAs;
        private System.Windows.Forms.ToolStripButton toolStripButtonCloseProject;
        private System.Windows.Forms.ToolStripMenuItem takeScreenShotToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem backupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeSerialKeyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem newsAndResourcesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton toolStripUnicViewTerminal;
        private System.Windows.Forms.ToolStripMenuItem toolStripNewUnicViewTerminal;
        private System.Windows.Forms.ToolStripProgressBar statusProgress;
        private System.Windows.Forms.ToolStripMenuItem compileHighQualityJPEGToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem useLegacyIconLibrariesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        public bool ShowSdCardOverwriteWarning { get; set; }

        public bool SaveProjectOnSuccessfulBuild => Properties.Settings.Default.SaveProjectOnSuccessfulBuild;


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainDockingWindow));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemNewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemOpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemRecentProjects = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemSaveProject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSaveProjectAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemCloseProject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.projectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resourcesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillConfigurationFilesWithZerosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripProjectModbusMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCurrentLayoutAsDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveProjectOnSuccessfulBuildToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetDefaultSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.colorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.compileHighQualityJPEGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.useLegacyIconLibrariesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pluginsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.takeScreenShotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.changeSerialKeyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newsAndResourcesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cultureManager = new Infralution.Localization.CultureManager(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.labelProjectPath = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProject = new System.Windows.Forms.ToolStrip();
            this.toolStripResources = new System.Windows.Forms.ToolStrip();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.toolStripFileMenu = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNewProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpenProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveProjectAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCloseProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripProjectModbus = new System.Windows.Forms.ToolStrip();
            this.toolStripProjectPlugins = new System.Windows.Forms.ToolStrip();
            this.toolStripUnicViewTerminal = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripNewUnicViewTerminal = new System.Windows.Forms.ToolStripMenuItem();
            this.panelMainPanel = new System.Windows.Forms.Panel();
            this.welcomeButtons = new Dorrador.Lib.ControlLibrary1.WelcomeButtons();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.toolStripFileMenu.SuspendLayout();
            this.toolStripProjectPlugins.SuspendLayout();
            this.panelMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.projectToolStripMenuItem,
            this.resourcesToolStripMenuItem,
            this.toolStripProjectModbusMenuItem,
            this.settingsToolStripMenuItem,
            this.pluginsToolStripMenuItem,
            this.windowToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.newsAndResourcesToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemNewProject,
            this.menuItemOpenProject,
            this.menuItemRecentProjects,
            this.toolStripSeparator3,
            this.menuItemSaveProject,
            this.menuItemSaveProjectAs,
            this.toolStripSeparator4,
            this.menuItemCloseProject,
            this.toolStripSeparator5,
            this.menuItemExit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.Click += new System.EventHandler(this.recentProjectsToolStripMenuItem_DropDownOpening);
            // 
            // menuItemNewProject
            // 
            this.menuItemNewProject.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.NewFolder32x32;
            this.menuItemNewProject.Name = "menuItemNewProject";
            resources.ApplyResources(this.menuItemNewProject, "menuItemNewProject");
            this.menuItemNewProject.Click += new System.EventHandler(this.MenuItemNewProjectClick);
            // 
            // menuItemOpenProject
            // 
            this.menuItemOpenProject.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.OpenFolder32x32;
            this.menuItemOpenProject.Name = "menuItemOpenProject";
            resources.ApplyResources(this.menuItemOpenProject, "menuItemOpenProject");
            this.menuItemOpenProject.Click += new System.EventHandler(this.MenuItemOpenProjectClick);
            // 
            // menuItemRecentProjects
            // 
            this.menuItemRecentProjects.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.history_clock_button;
            this.menuItemRecentProjects.Name = "menuItemRecentProjects";
            resources.ApplyResources(this.menuItemRecentProjects, "menuItemRecentProjects");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // menuItemSaveProject
            // 
            this.menuItemSaveProject.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.Save;
            this.menuItemSaveProject.Name = "menuItemSaveProject";
            resources.ApplyResources(this.menuItemSaveProject, "menuItemSaveProject");
            this.menuItemSaveProject.Click += new System.EventHandler(this.MenuItemSaveProjectClick);
            // 
            // menuItemSaveProjectAs
            // 
            this.menuItemSaveProjectAs.Name = "menuItemSaveProjectAs";
            resources.ApplyResources(this.menuItemSaveProjectAs, "menuItemSaveProjectAs");
            this.menuItemSaveProjectAs.Click += new System.EventHandler(this.MenuItemSaveProjectAsClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // menuItemCloseProject
            // 
            this.menuItemCloseProject.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.ShutDown;
            this.menuItemCloseProject.Name = "menuItemCloseProject";
            resources.ApplyResources(this.menuItemCloseProject, "menuItemCloseProject");
            this.menuItemCloseProject.Click += new System.EventHandler(this.MenuItemCloseProjectClick);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // menuItemExit
            // 
            this.menuItemExit.Name = "menuItemExit";
            resources.ApplyResources(this.menuItemExit, "menuItemExit");
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // projectToolStripMenuItem
            // 
            this.projectToolStripMenuItem.Name = "projectToolStripMenuItem";
            resources.ApplyResources(this.projectToolStripMenuItem, "projectToolStripMenuItem");
            // 
            // resourcesToolStripMenuItem
            // 
            this.resourcesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fillConfigurationFilesWithZerosToolStripMenuItem});
            this.resourcesToolStripMenuItem.Name = "resourcesToolStripMenuItem";
            resources.ApplyResources(this.resourcesToolStripMenuItem, "resourcesToolStripMenuItem");
            // 
            // fillConfigurationFilesWithZerosToolStripMenuItem
            // 
            this.fillConfigurationFilesWithZerosToolStripMenuItem.CheckOnClick = true;
            this.fillConfigurationFilesWithZerosToolStripMenuItem.Name = "fillConfigurationFilesWithZerosToolStripMenuItem";
            resources.ApplyResources(this.fillConfigurationFilesWithZerosToolStripMenuItem, "fillConfigurationFilesWithZerosToolStripMenuItem");
            this.fillConfigurationFilesWithZerosToolStripMenuItem.Click += new System.EventHandler(this.fillConfigurationFilesWithZerosToolStripMenuItem_Click);
            // 
            // toolStripProjectModbusMenuItem
            // 
            this.toolStripProjectModbusMenuItem.Name = "toolStripProjectModbusMenuItem";
            resources.ApplyResources(this.toolStripProjectModbusMenuItem, "toolStripProjectModbusMenuItem");
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadLayoutToolStripMenuItem,
            this.saveLayoutToolStripMenuItem,
            this.saveCurrentLayoutAsDefaultToolStripMenuItem,
            this.toolStripSeparator2,
            this.saveProjectOnSuccessfulBuildToolStripMenuItem,
            this.resetDefaultSettingsToolStripMenuItem,
            this.toolStripSeparator6,
            this.colorsToolStripMenuItem,
            this.backupToolStripMenuItem,
            this.toolStripSeparator1,
            this.compileHighQualityJPEGToolStripMenuItem,
            this.useLegacyIconLibrariesToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            // 
            // loadLayoutToolStripMenuItem
            // 
            resources.ApplyResources(this.loadLayoutToolStripMenuItem, "loadLayoutToolStripMenuItem");
            this.loadLayoutToolStripMenuItem.Name = "loadLayoutToolStripMenuItem";
            this.loadLayoutToolStripMenuItem.Click += new System.EventHandler(this.loadLayoutToolStripMenuItem_Click);
            // 
            // saveLayoutToolStripMenuItem
            // 
            resources.ApplyResources(this.saveLayoutToolStripMenuItem, "saveLayoutToolStripMenuItem");
            this.saveLayoutToolStripMenuItem.Name = "saveLayoutToolStripMenuItem";
            this.saveLayoutToolStripMenuItem.Click += new System.EventHandler(this.saveLayoutToolStripMenuItem_Click);
            // 
            // saveCurrentLayoutAsDefaultToolStripMenuItem
            // 
            this.saveCurrentLayoutAsDefaultToolStripMenuItem.Name = "saveCurrentLayoutAsDefaultToolStripMenuItem";
            resources.ApplyResources(this.saveCurrentLayoutAsDefaultToolStripMenuItem, "saveCurrentLayoutAsDefaultToolStripMenuItem");
            this.saveCurrentLayoutAsDefaultToolStripMenuItem.Click += new System.EventHandler(this.saveCurrentLayoutAsDefaultToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // saveProjectOnSuccessfulBuildToolStripMenuItem
            // 
            this.saveProjectOnSuccessfulBuildToolStripMenuItem.Checked = true;
            this.saveProjectOnSuccessfulBuildToolStripMenuItem.CheckOnClick = true;
            this.saveProjectOnSuccessfulBuildToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.saveProjectOnSuccessfulBuildToolStripMenuItem.Name = "saveProjectOnSuccessfulBuildToolStripMenuItem";
            resources.ApplyResources(this.saveProjectOnSuccessfulBuildToolStripMenuItem, "saveProjectOnSuccessfulBuildToolStripMenuItem");
            this.saveProjectOnSuccessfulBuildToolStripMenuItem.Click += new System.EventHandler(this.saveProjectOnSuccessfulBuildToolStripMenuItem_Click);
            // 
            // resetDefaultSettingsToolStripMenuItem
            // 
            this.resetDefaultSettingsToolStripMenuItem.Name = "resetDefaultSettingsToolStripMenuItem";
            resources.ApplyResources(this.resetDefaultSettingsToolStripMenuItem, "resetDefaultSettingsToolStripMenuItem");
            this.resetDefaultSettingsToolStripMenuItem.Click += new System.EventHandler(this.resetDefaultSettingsToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // colorsToolStripMenuItem
            // 
            this.colorsToolStripMenuItem.Name = "colorsToolStripMenuItem";
            resources.ApplyResources(this.colorsToolStripMenuItem, "colorsToolStripMenuItem");
            this.colorsToolStripMenuItem.Click += new System.EventHandler(this.colorsToolStripMenuItem_Click);
            // 
            // backupToolStripMenuItem
            // 
            this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
            resources.ApplyResources(this.backupToolStripMenuItem, "backupToolStripMenuItem");
            this.backupToolStripMenuItem.Click += new System.EventHandler(this.backupToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // compileHighQualityJPEGToolStripMenuItem
            // 
            this.compileHighQualityJPEGToolStripMenuItem.Checked = true;
            this.compileHighQualityJPEGToolStripMenuItem.CheckOnClick = true;
            this.compileHighQualityJPEGToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.compileHighQualityJPEGToolStripMenuItem.Name = "compileHighQualityJPEGToolStripMenuItem";
            resources.ApplyResources(this.compileHighQualityJPEGToolStripMenuItem, "compileHighQualityJPEGToolStripMenuItem");
            this.compileHighQualityJPEGToolStripMenuItem.Click += new System.EventHandler(this.compileHighQualityJPEGToolStripMenuItem_Click);
            // 
            // useLegacyIconLibrariesToolStripMenuItem
            // 
            this.useLegacyIconLibrariesToolStripMenuItem.CheckOnClick = true;
            this.useLegacyIconLibrariesToolStripMenuItem.Name = "useLegacyIconLibrariesToolStripMenuItem";
            resources.ApplyResources(this.useLegacyIconLibrariesToolStripMenuItem, "useLegacyIconLibrariesToolStripMenuItem");
            this.useLegacyIconLibrariesToolStripMenuItem.Click += new System.EventHandler(this.useLegacyIconLibrariesToolStripMenuItem_Click);
            // 
            // pluginsToolStripMenuItem
            // 
            this.pluginsToolStripMenuItem.Name = "pluginsToolStripMenuItem";
            resources.ApplyResources(this.pluginsToolStripMenuItem, "pluginsToolStripMenuItem");
            // 
            // windowToolStripMenuItem
            // 
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            resources.ApplyResources(this.windowToolStripMenuItem, "windowToolStripMenuItem");
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.takeScreenShotToolStripMenuItem,
            this.toolStripSeparator8,
            this.toolStripSeparator7,
            this.changeSerialKeyToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // takeScreenShotToolStripMenuItem
            // 
            this.takeScreenShotToolStripMenuItem.Name = "takeScreenShotToolStripMenuItem";
            resources.ApplyResources(this.takeScreenShotToolStripMenuItem, "takeScreenShotToolStripMenuItem");
            this.takeScreenShotToolStripMenuItem.Click += new System.EventHandler(this.takeScreenShotToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // changeSerialKeyToolStripMenuItem
            // 
            this.changeSerialKeyToolStripMenuItem.Name = "changeSerialKeyToolStripMenuItem";
            resources.ApplyResources(this.changeSerialKeyToolStripMenuItem, "changeSerialKeyToolStripMenuItem");
            this.changeSerialKeyToolStripMenuItem.Click += new System.EventHandler(this.changeSerialKeyToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // newsAndResourcesToolStripMenuItem
            // 
            this.newsAndResourcesToolStripMenuItem.BackColor = System.Drawing.SystemColors.HotTrack;
            this.newsAndResourcesToolStripMenuItem.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.newsAndResourcesToolStripMenuItem.Name = "newsAndResourcesToolStripMenuItem";
            resources.ApplyResources(this.newsAndResourcesToolStripMenuItem, "newsAndResourcesToolStripMenuItem");
            this.newsAndResourcesToolStripMenuItem.Click += new System.EventHandler(this.NewsAndResourcesToolStripMenuItem_Click);
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.statusProgress,
            this.labelProjectPath});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            resources.ApplyResources(this.statusLabel, "statusLabel");
            // 
            // statusProgress
            // 
            this.statusProgress.Name = "statusProgress";
            resources.ApplyResources(this.statusProgress, "statusProgress");
            this.statusProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.statusProgress.Value = 100;
            // 
            // labelProjectPath
            // 
            this.labelProjectPath.Name = "labelProjectPath";
            resources.ApplyResources(this.labelProjectPath, "labelProjectPath");
            // 
            // toolStripProject
            // 
            this.toolStripProject.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            resources.ApplyResources(this.toolStripProject, "toolStripProject");
            this.toolStripProject.Name = "toolStripProject";
            // 
            // toolStripResources
            // 
            this.toolStripResources.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            resources.ApplyResources(this.toolStripResources, "toolStripResources");
            this.toolStripResources.Name = "toolStripResources";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.toolStripFileMenu);
            this.flowLayoutPanel1.Controls.Add(this.toolStripResources);
            this.flowLayoutPanel1.Controls.Add(this.toolStripProject);
            this.flowLayoutPanel1.Controls.Add(this.toolStripProjectModbus);
            this.flowLayoutPanel1.Controls.Add(this.toolStripProjectPlugins);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // toolStripFileMenu
            // 
            this.toolStripFileMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNewProject,
            this.toolStripButtonOpenProject,
            this.toolStripButtonSaveProject,
            this.toolStripButtonSaveProjectAs,
            this.toolStripButtonCloseProject});
            resources.ApplyResources(this.toolStripFileMenu, "toolStripFileMenu");
            this.toolStripFileMenu.Name = "toolStripFileMenu";
            // 
            // toolStripButtonNewProject
            // 
            this.toolStripButtonNewProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNewProject.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.NewFolder32x32;
            resources.ApplyResources(this.toolStripButtonNewProject, "toolStripButtonNewProject");
            this.toolStripButtonNewProject.Name = "toolStripButtonNewProject";
            this.toolStripButtonNewProject.Click += new System.EventHandler(this.MenuItemNewProjectClick);
            // 
            // toolStripButtonOpenProject
            // 
            this.toolStripButtonOpenProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpenProject.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.OpenFolder32x32;
            resources.ApplyResources(this.toolStripButtonOpenProject, "toolStripButtonOpenProject");
            this.toolStripButtonOpenProject.Name = "toolStripButtonOpenProject";
            this.toolStripButtonOpenProject.Click += new System.EventHandler(this.MenuItemOpenProjectClick);
            // 
            // toolStripButtonSaveProject
            // 
            this.toolStripButtonSaveProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSaveProject.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.Save;
            resources.ApplyResources(this.toolStripButtonSaveProject, "toolStripButtonSaveProject");
            this.toolStripButtonSaveProject.Name = "toolStripButtonSaveProject";
            this.toolStripButtonSaveProject.Click += new System.EventHandler(this.MenuItemSaveProjectClick);
            // 
            // toolStripButtonSaveProjectAs
            // 
            this.toolStripButtonSaveProjectAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonSaveProjectAs, "toolStripButtonSaveProjectAs");
            this.toolStripButtonSaveProjectAs.Name = "toolStripButtonSaveProjectAs";
            this.toolStripButtonSaveProjectAs.Click += new System.EventHandler(this.MenuItemSaveProjectAsClick);
            // 
            // toolStripButtonCloseProject
            // 
            this.toolStripButtonCloseProject.Checked = true;
            this.toolStripButtonCloseProject.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonCloseProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCloseProject.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.ShutDown;
            resources.ApplyResources(this.toolStripButtonCloseProject, "toolStripButtonCloseProject");
            this.toolStripButtonCloseProject.Name = "toolStripButtonCloseProject";
            this.toolStripButtonCloseProject.Click += new System.EventHandler(this.MenuItemCloseProjectClick);
            // 
            // toolStripProjectModbus
            // 
            this.toolStripProjectModbus.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            resources.ApplyResources(this.toolStripProjectModbus, "toolStripProjectModbus");
            this.toolStripProjectModbus.Name = "toolStripProjectModbus";
            // 
            // toolStripProjectPlugins
            // 
            this.toolStripProjectPlugins.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripProjectPlugins.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripProjectPlugins.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripUnicViewTerminal});
            resources.ApplyResources(this.toolStripProjectPlugins, "toolStripProjectPlugins");
            this.toolStripProjectPlugins.Name = "toolStripProjectPlugins";
            // 
            // toolStripUnicViewTerminal
            // 
            this.toolStripUnicViewTerminal.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripNewUnicViewTerminal});
            this.toolStripUnicViewTerminal.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.ToolIcons.Logo_UnicView_Terminal_21;
            resources.ApplyResources(this.toolStripUnicViewTerminal, "toolStripUnicViewTerminal");
            this.toolStripUnicViewTerminal.Name = "toolStripUnicViewTerminal";
            this.toolStripUnicViewTerminal.ButtonClick += new System.EventHandler(this.ToolStripUnicViewTerminal_ButtonClick);
            // 
            // toolStripNewUnicViewTerminal
            // 
            this.toolStripNewUnicViewTerminal.Image = global::Dorrador.App.UnicView.AD.UnicViewAD.Images.AddTwo;
            this.toolStripNewUnicViewTerminal.Name = "toolStripNewUnicViewTerminal";
            resources.ApplyResources(this.toolStripNewUnicViewTerminal, "toolStripNewUnicViewTerminal");
            this.toolStripNewUnicViewTerminal.Click += new System.EventHandler(this.ToolStripNewUnicViewTerminal_Click);
            // 
            // panelMainPanel
            // 
            this.panelMainPanel.Controls.Add(this.welcomeButtons);
            resources.ApplyResources(this.panelMainPanel, "panelMainPanel");
            this.panelMainPanel.Name = "panelMainPanel";
            // 
            // welcomeButtons
            // 
            this.welcomeButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.welcomeButtons.ButtonSize = new System.Drawing.Size(200, 60);
            this.welcomeButtons.Image = null;
            resources.ApplyResources(this.welcomeButtons, "welcomeButtons");
            this.welcomeButtons.Name = "welcomeButtons";
            this.welcomeButtons.StatusText = "Version x.x.x";
            // 
            // MainDockingWindow
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMainPanel);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainDockingWindow";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.SizeChanged += new System.EventHandler(this.MainDockingWindow_SizeChanged);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.toolStripFileMenu.ResumeLayout(false);
            this.toolStripFileMenu.PerformLayout();
            this.toolStripProjectPlugins.ResumeLayout(false);
            this.toolStripProjectPlugins.PerformLayout();
            this.panelMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private bool _projectIsOpen;

        public bool ProjectIsOpen
        {
            get
            {
                return this._projectIsOpen;
            }
            set
            {
                this._projectIsOpen = value;
                this.ProjectStateChanged(value);
            }
        }

        public event System.EventHandler<Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree.ScreenSelectedEventArgs> ScreenSelected;
    }
}
