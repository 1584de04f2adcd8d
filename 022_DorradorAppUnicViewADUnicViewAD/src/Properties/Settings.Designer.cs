//------------------------------------------------------------------------------
// The designer's user settings: every Settings.Default member 022 reads, with its default.
//------------------------------------------------------------------------------

namespace Dorrador.App.UnicView.AD.UnicViewAD.Properties {


    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://licensing.vendor.example/api/")]
        public string LicensingServerBaseUrl {
            get {
                return ((string)(this["LicensingServerBaseUrl"]));
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Culture {
            get {
                return ((string)(this["Culture"]));
            }
            set {
                this["Culture"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("bmp")]
        public string ScreenShotFormat {
            get {
                return ((string)(this["ScreenShotFormat"]));
            }
            set {
                this["ScreenShotFormat"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SaveProjectOnSuccessfulBuild {
            get {
                return ((bool)(this["SaveProjectOnSuccessfulBuild"]));
            }
            set {
                this["SaveProjectOnSuccessfulBuild"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FillConfigurationFilesWithZeros {
            get {
                return ((bool)(this["FillConfigurationFilesWithZeros"]));
            }
            set {
                this["FillConfigurationFilesWithZeros"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CompileHighQualityJPEG {
            get {
                return ((bool)(this["CompileHighQualityJPEG"]));
            }
            set {
                this["CompileHighQualityJPEG"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseLegacyIconLibraries {
            get {
                return ((bool)(this["UseLegacyIconLibraries"]));
            }
            set {
                this["UseLegacyIconLibraries"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EnableAutoBackup {
            get {
                return ((bool)(this["EnableAutoBackup"]));
            }
            set {
                this["EnableAutoBackup"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ProjectHasBeenOpened {
            get {
                return ((bool)(this["ProjectHasBeenOpened"]));
            }
            set {
                this["ProjectHasBeenOpened"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowCanvasObjectsTypes {
            get {
                return ((bool)(this["ShowCanvasObjectsTypes"]));
            }
            set {
                this["ShowCanvasObjectsTypes"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowCanvasObjectsNames {
            get {
                return ((bool)(this["ShowCanvasObjectsNames"]));
            }
            set {
                this["ShowCanvasObjectsNames"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowCanvasObjectsOrder {
            get {
                return ((bool)(this["ShowCanvasObjectsOrder"]));
            }
            set {
                this["ShowCanvasObjectsOrder"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowCanvasObjectsPreview {
            get {
                return ((bool)(this["ShowCanvasObjectsPreview"]));
            }
            set {
                this["ShowCanvasObjectsPreview"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int BackupPeriodHour {
            get {
                return ((int)(this["BackupPeriodHour"]));
            }
            set {
                this["BackupPeriodHour"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int BackupPeriodMinute {
            get {
                return ((int)(this["BackupPeriodMinute"]));
            }
            set {
                this["BackupPeriodMinute"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int BackupPointsToKeep {
            get {
                return ((int)(this["BackupPointsToKeep"]));
            }
            set {
                this["BackupPointsToKeep"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ColorizingAlphaDefaultValue {
            get {
                return ((int)(this["ColorizingAlphaDefaultValue"]));
            }
            set {
                this["ColorizingAlphaDefaultValue"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64, 0, 128, 255")]
        public global::System.Drawing.Color ColorFillExistingControl {
            get {
                return ((global::System.Drawing.Color)(this["ColorFillExistingControl"]));
            }
            set {
                this["ColorFillExistingControl"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("64, 0, 192, 0")]
        public global::System.Drawing.Color ColorFillExistingDisplayVariable {
            get {
                return ((global::System.Drawing.Color)(this["ColorFillExistingDisplayVariable"]));
            }
            set {
                this["ColorFillExistingDisplayVariable"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color ColorFillHandles {
            get {
                return ((global::System.Drawing.Color)(this["ColorFillHandles"]));
            }
            set {
                this["ColorFillHandles"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color ColorStrokeHandles {
            get {
                return ((global::System.Drawing.Color)(this["ColorStrokeHandles"]));
            }
            set {
                this["ColorStrokeHandles"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("96, 0, 128, 255")]
        public global::System.Drawing.Color ColorFillCreatingControl {
            get {
                return ((global::System.Drawing.Color)(this["ColorFillCreatingControl"]));
            }
            set {
                this["ColorFillCreatingControl"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("96, 0, 192, 0")]
        public global::System.Drawing.Color ColorFillCreatingDisplayVariable {
            get {
                return ((global::System.Drawing.Color)(this["ColorFillCreatingDisplayVariable"]));
            }
            set {
                this["ColorFillCreatingDisplayVariable"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("160, 0, 0, 0")]
        public global::System.Drawing.Color ColorFillCaption {
            get {
                return ((global::System.Drawing.Color)(this["ColorFillCaption"]));
            }
            set {
                this["ColorFillCaption"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color ColorStrokeCaption {
            get {
                return ((global::System.Drawing.Color)(this["ColorStrokeCaption"]));
            }
            set {
                this["ColorStrokeCaption"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color ColorizingColorDefaultValue {
            get {
                return ((global::System.Drawing.Color)(this["ColorizingColorDefaultValue"]));
            }
            set {
                this["ColorizingColorDefaultValue"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4, 4")]
        public global::System.Drawing.Size MinimumCanvasElementSize {
            get {
                return ((global::System.Drawing.Size)(this["MinimumCanvasElementSize"]));
            }
            set {
                this["MinimumCanvasElementSize"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("24, 24")]
        public global::System.Drawing.Size ToolBarIconSize1 {
            get {
                return ((global::System.Drawing.Size)(this["ToolBarIconSize1"]));
            }
            set {
                this["ToolBarIconSize1"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16, 16")]
        public global::System.Drawing.Size ToolBarIconSize2 {
            get {
                return ((global::System.Drawing.Size)(this["ToolBarIconSize2"]));
            }
            set {
                this["ToolBarIconSize2"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>25%</string>\r\n  <string>50%</string>\r\n  <string>75%</string>\r\n  <string>100%</string>\r\n  <string>125%</string>\r\n  <string>150%</string>\r\n  <string>200%</string>\r\n  <string>300%</string>\r\n  <string>400%</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection ZoomFactors {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ZoomFactors"]));
            }
            set {
                this["ZoomFactors"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>320x240</string>\r\n  <string>320x480</string>\r\n  <string>480x272</string>\r\n  <string>640x480</string>\r\n  <string>800x480</string>\r\n  <string>800x600</string>\r\n  <string>1024x600</string>\r\n  <string>1024x768</string>\r\n  <string>240x320</string>\r\n  <string>480x320</string>\r\n  <string>272x480</string>\r\n  <string>480x640</string>\r\n  <string>480x800</string>\r\n  <string>600x800</string>\r\n  <string>600x1024</string>\r\n  <string>768x1024</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection Resolutions {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["Resolutions"]));
            }
            set {
                this["Resolutions"] = value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://updates.example/software-resources/UnicView/SoftwareResources.xml")]
        public string SoftwareResourcesAddress {
            get {
                return ((string)(this["SoftwareResourcesAddress"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://logs.example/api/exceptions/")]
        public string PostExceptionUrl {
            get {
                return ((string)(this["PostExceptionUrl"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://logs.example/api/debugs/")]
        public string PostDebugUrl {
            get {
                return ((string)(this["PostDebugUrl"]));
            }
        }
    }
}
