/*
 * Builds, once per process, every fixed file name, extension, folder name and absolute path the
 * application uses, plus a few shared drawing objects, and exposes them as read-only statics. The
 * static constructor first sets the base locations: the executable folder, a per-user roaming
 * application-data folder and a per-user temp folder, each made from the company and product
 * names. It then derives the sub-folders and full file paths from those bases. Project-relative
 * names and extensions are kept as bare strings, and callers combine them with a project folder
 * themselves.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    internal static class GlobalApplicationVariables
    {

        #region # Fields #

        /// <summary>
        /// Directory that holds the running program's assembly; the Plugins and Updater folders are
        /// placed under it rather than under the per-user folders.
        /// </summary>
        internal static readonly string FolderExecutable;

        //Path for working locally with the application
        internal static readonly string CompanyName;
        internal static readonly string ApplicationName;
        internal static readonly string AppData;
        internal static readonly string Temp;
        internal static readonly string DownloadedFilesApplicationFolder;
        internal static readonly string DocumentationApplicationFolder;
        internal static readonly string ResourcesApplicationFolder;
        internal static readonly string LogApplicationFolder;
        internal static readonly string ScreenShotApplicationFolder;
        internal static readonly string OpenProjectsTempFolder;
        internal static readonly string StoragespaceTempFolder;
        internal static readonly string PluginsApplicationFolder;
        internal static readonly string UpdaterFolder;
        internal static readonly string ExceptionLogFileName;
        internal static readonly string DebugLogFileName;
        internal static readonly string CurrentDockLayoutFileName;
        internal static readonly string DefaultDockLayoutFileName;
        internal static readonly string DefaultBackgroundImage;
        internal static readonly string DefaultIcon;
        internal static readonly string DefaultFont;
        internal static readonly string QrCodeLibrary;
        internal static readonly string UnicViewAdUserGuide;
        internal static readonly string UnicViewAdDevelopmentGuide;
        internal static readonly string UpdaterExecutable;
        internal static readonly string ExceptionLogPath;
        internal static readonly string DebugLogPath;
        internal static readonly string CurrentDockLayoutPath;
        internal static readonly string DefaultDockLayoutPath;
        internal static readonly string DefaultBackgroundImagePath;
        internal static readonly string DefaultIconePath;
        internal static readonly string DefaultFontPath;
        internal static readonly string QrCodeLibraryPath;
        internal static readonly string UpdaterExecutablePath;

        /// <summary>
        /// Drawing objects created once and shared by every caller, so a caller must not dispose or
        /// alter them.
        /// </summary>
        internal static readonly Font DefaultApplicationFont;
        internal static readonly Pen Pen1ForSelectionBox;
        internal static readonly Pen Pen2ForSelectionBox;
        internal static readonly Brush Brush1ForSelectionBox;
        

        //Path and files for downloading resource from UnicView AD online repository
        internal static readonly string DownloadedXmlFilesFolder;
        internal static readonly string DownloadedFirmwareFilesFolder;
        internal static readonly string DownloadedDocumentFilesFolder;
        internal static readonly string XmlSoftwareResourcesFileName;
        internal static readonly string XmlSoftwareVersionFileName;
        internal static readonly string XmlFimrwareListFileName;
        internal static readonly string XmlDatabaseListFileName;
        internal static readonly string XmlNewsListFileName;
        internal static readonly string XmlReleaseNotesListFileName;
        internal static readonly string XmlTutorialsListFileName;
        internal static readonly string XmlDocumentListFileName;
        internal static readonly string XmlSoftwareResourcesFilePath;
        internal static readonly string XmlSoftwareVersionFilePath;
        internal static readonly string XmlFimrwareListFilePath;
        internal static readonly string XmlDatabaseListFilePath;
        internal static readonly string XmlNewsListFilePath;
        internal static readonly string XmlReleaseNotesListFilePath;
        internal static readonly string XmlTutorialsListFilePath;
        internal static readonly string XmlDocumentListFilePath;

        //Name of files inside project folder
        internal static readonly string FileProject;
        /// <summary>
        /// These names carry no extension; a caller appends the matching extension, for example
        /// FileProject plus ExtensionProject gives "Project.AdProj".
        /// </summary>
        internal static readonly string FileBackgroundImageResources;
        internal static readonly string FileData;
        internal static readonly string FileConfigTxt;
        // The library-23 file the serial terminal sends (the display's OS code file).
        internal static readonly string FileEthConfigBin;
        internal static readonly string FileNameOs;

        //Extensions
        internal static readonly string ExtensionProject;
        internal static readonly string ExtensionBackgroundImageResources;
        internal static readonly string ExtensionData;
        /// <summary>
        /// Data, binary configuration and OS files all use ".bin", so a file's extension alone
        /// cannot tell these kinds apart.
        /// </summary>
        internal static readonly string ExtensionBinaryConfigurationFiles;
        internal static readonly string ExtensionOsFile;
        internal static readonly string ExtensionConfigTxt;
        internal static readonly string ExtensionBackgroundImageD;
        internal static readonly string ExtensionBackgroundImageV;
        internal static readonly string ExtensionBackgroundImageRawRgb565;
        /// <summary>
        /// Unlike the fields above, these are compile-time constants, so they can be used where a
        /// constant is required, such as in switch labels or attribute arguments.
        /// </summary>
        internal const string ExtensionIcoFile = ".ICO";
        internal const string ExtensionDefaultFont = ".hzk";
        internal const string ExtensionCustomFont = ".dzk";

        //Name of sub-folders in the project folder
        internal static readonly string FolderTempProjectFolder;
        /// <summary>
        /// Bare folder names, not paths; they only mean something once combined with a project
        /// folder.
        /// </summary>
        internal static readonly string FolderBackgroundImages;
        internal static readonly string FolderOutput;
        internal static readonly string FolderRgb565;
        internal static readonly string FolderIcons;
        internal static readonly string FolderFonts;
        internal static readonly string FolderData;
        internal static readonly string FolderDocumentation;
        internal static readonly string FolderAudio;
        internal static readonly string FolderBackup;
        internal static readonly string FolderLog;
        internal static readonly string FolderScreenshots;
        internal static readonly string FolderOs;

        #endregion

        #region # Constructors #

        /// <summary>
        /// The CLR runs this once, before any member is first used. Assignments must keep their
        /// order: later paths read earlier fields, and an unassigned static string is still null,
        /// so Path.Combine would throw and the type would fail to initialise.
        /// </summary>
        static GlobalApplicationVariables()
        {

            // GetEntryAssembly returns null when no managed entry assembly exists, such as under
            // some test hosts; this assembly, the entry assembly of the program, stands in then.
            FolderExecutable = Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location);

            // WinForms takes these from the running application's assembly attributes, so changing
            // the company or product name moves every per-user folder built below.
            CompanyName = Application.CompanyName;
            ApplicationName = Application.ProductName;
            // Example: with an application-data folder "X:\Roaming", company "C" and product "P",
            // AppData becomes "X:\Roaming\C\P", and the log folder becomes "X:\Roaming\C\P\Log".
            AppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), CompanyName, ApplicationName);
            // Temp mirrors the AppData layout under the system temp path, keeping scratch data
            // such as open-project copies apart from the roaming per-user data.
            Temp = Path.Combine(Path.GetTempPath(), CompanyName, ApplicationName);
            DownloadedFilesApplicationFolder = Path.Combine(AppData, "Downloads");
            DocumentationApplicationFolder = Path.Combine(AppData, "Documentation");
            ResourcesApplicationFolder = Path.Combine(AppData, "Resources");
            LogApplicationFolder = Path.Combine(AppData, "Log");
            ScreenShotApplicationFolder = Path.Combine(AppData, "ScreenShots");
            OpenProjectsTempFolder = Path.Combine(Temp, "open-projects");
            StoragespaceTempFolder = Path.Combine(Temp, "temp-storagespace");
            PluginsApplicationFolder = Path.Combine(FolderExecutable, "Plugins");
            UpdaterFolder = Path.Combine(FolderExecutable, "Updater");
            ExceptionLogFileName = "ExceptionLog.txt";
            DebugLogFileName = "DebugLog.txt";
            CurrentDockLayoutFileName = "CurrentLayoutState.dls";
            DefaultDockLayoutFileName = "DefaultLayoutState.dls";
            DefaultBackgroundImage = "DefaultBackgroundImage.dbi";
            DefaultIcon = "DefaultIcon.dbi";
            DefaultFont = "DefaultFont.hzk";
            QrCodeLibrary = "12_QR_CODE.BIN";
            UnicViewAdUserGuide = "UnicView AD User Guide.pdf";
            UnicViewAdDevelopmentGuide = "UnicView AD Development Guide.pdf";
            UpdaterExecutable = "Updater.exe";

            // Full paths are derived only after their folder and file-name fields above have been
            // set.
            ExceptionLogPath = Path.Combine(LogApplicationFolder, ExceptionLogFileName);
            DebugLogPath = Path.Combine(LogApplicationFolder, DebugLogFileName);
            CurrentDockLayoutPath = Path.Combine(ResourcesApplicationFolder, CurrentDockLayoutFileName);
            DefaultDockLayoutPath = Path.Combine(ResourcesApplicationFolder, DefaultDockLayoutFileName);
            DefaultBackgroundImagePath = Path.Combine(ResourcesApplicationFolder, DefaultBackgroundImage);
            DefaultIconePath = Path.Combine(ResourcesApplicationFolder, DefaultIcon);
            DefaultFontPath = Path.Combine(ResourcesApplicationFolder, DefaultFont);
            QrCodeLibraryPath = Path.Combine(ResourcesApplicationFolder, QrCodeLibrary);
            // The updater sits under the executable folder, so its path follows the install
            // location and not the user profile.
            UpdaterExecutablePath = Path.Combine(UpdaterFolder, UpdaterExecutable);

            // The size is in points, because this Font constructor uses the point unit by default.
            DefaultApplicationFont = new Font("Microsoft Sans Serif", 8);
            // The dash lengths are multiples of the pen width; at the default width of 1 this
            // gives 4 units drawn and 4 skipped for the black pen, and 2 and 2 for the azure pen.
            Pen1ForSelectionBox = new Pen(Color.Black) { DashStyle = DashStyle.Custom, DashPattern = new [] { 4f, 4f } };
            Pen2ForSelectionBox = new Pen(Color.Azure) { DashStyle = DashStyle.Custom, DashPattern = new [] { 2f, 2f } };
            // An alpha of 30 out of 255 makes the blue fill about 12 percent opaque, so content
            // under a selection box stays visible.
            Brush1ForSelectionBox = new SolidBrush(Color.FromArgb(30, Color.Blue));


            //Path and files for downloading resource from UnicView AD online repository
            DownloadedXmlFilesFolder = Path.Combine(DownloadedFilesApplicationFolder, "XML");
            // Downloaded XML lists and firmware go under the Downloads folder, each in its own
            // sub-folder.
            DownloadedFirmwareFilesFolder = Path.Combine(DownloadedFilesApplicationFolder, "Firmwares");
            // Downloaded documents share the documentation folder rather than getting one under
            // Downloads, so they sit beside the guides named above.
            DownloadedDocumentFilesFolder = DocumentationApplicationFolder;
            XmlSoftwareResourcesFileName = "SoftwareResources.xml";
            XmlSoftwareVersionFileName = "SoftwareVersion.xml";
            XmlFimrwareListFileName = "FirmwareList.xml";
            XmlDatabaseListFileName = "DatabaseList.xml";
            XmlNewsListFileName = "NewsList.xml";
            XmlReleaseNotesListFileName = "ReleaseNotesList.xml";
            XmlTutorialsListFileName = "TutorialsList.xml";
            XmlDocumentListFileName = "DocumentList.xml";
            // Each list file path is the XML download folder joined with its file name, for
            // example AppData\Downloads\XML\NewsList.xml.
            XmlSoftwareResourcesFilePath = Path.Combine(DownloadedXmlFilesFolder, XmlSoftwareResourcesFileName);
            XmlSoftwareVersionFilePath = Path.Combine(DownloadedXmlFilesFolder, XmlSoftwareVersionFileName);
            XmlFimrwareListFilePath = Path.Combine(DownloadedXmlFilesFolder, XmlFimrwareListFileName);
            XmlDatabaseListFilePath = Path.Combine(DownloadedXmlFilesFolder, XmlDatabaseListFileName);
            XmlNewsListFilePath = Path.Combine(DownloadedXmlFilesFolder, XmlNewsListFileName);
            XmlReleaseNotesListFilePath = Path.Combine(DownloadedXmlFilesFolder, XmlReleaseNotesListFileName);
            XmlTutorialsListFilePath = Path.Combine(DownloadedXmlFilesFolder, XmlTutorialsListFileName);
            XmlDocumentListFilePath = Path.Combine(DownloadedXmlFilesFolder, XmlDocumentListFileName);

            //Name of files inside project folder
            FileProject = "Project";
            FileBackgroundImageResources = "BackgroundImageResources";
            FileData = "Data";
            FileConfigTxt = "CONFIG";
            FileNameOs = "23";

            //Extensions
            ExtensionProject = ".AdProj";
            ExtensionBackgroundImageResources = ".bir";
            ExtensionData = ".bin";
            ExtensionBinaryConfigurationFiles = ".bin";
            ExtensionOsFile = ".bin";
            // This concatenation must come after both FileNameOs and ExtensionOsFile are set. With
            // the values here it gives "23.bin". Concatenating unset null strings does not throw,
            // so a wrong order would go unnoticed instead of failing.
            FileEthConfigBin = FileNameOs + ExtensionOsFile;
            ExtensionConfigTxt = ".txt";
            ExtensionBackgroundImageD = ".bmp";
            ExtensionBackgroundImageV = ".jpg";
            ExtensionBackgroundImageRawRgb565 = ".raw";

            //Name of sub-folders in the project folder
            FolderTempProjectFolder = "Temp";
            FolderBackgroundImages = "Images";
            FolderOutput = "Output";
            FolderRgb565 = "RGB565";
            FolderIcons = "Icons";
            FolderFonts = "Fonts";
            FolderData = "Data";
            FolderDocumentation = "Documentation";
            FolderAudio = "Audio";
            FolderBackup = "Backup";
            FolderLog = "Log";
            FolderScreenshots = "Screenshots";
            FolderOs = "OS";

        }

        #endregion

    }
}
