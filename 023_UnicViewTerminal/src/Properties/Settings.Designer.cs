namespace UnicView_Terminal.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.8.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastLoadedConnectionPluginGuid {
            get {
                return ((string)(this["LastLoadedConnectionPluginGuid"]));
            }
            set {
                this["LastLoadedConnectionPluginGuid"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastLoadedLogPluginGuid {
            get {
                return ((string)(this["LastLoadedLogPluginGuid"]));
            }
            set {
                this["LastLoadedLogPluginGuid"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastLoadedConsolePluginGuid {
            get {
                return ((string)(this["LastLoadedConsolePluginGuid"]));
            }
            set {
                this["LastLoadedConsolePluginGuid"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection LastLoadedOtherPluginGuids {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["LastLoadedOtherPluginGuids"]));
            }
            set {
                this["LastLoadedOtherPluginGuids"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LastThemeStyleIsLight {
            get {
                return ((bool)(this["LastThemeStyleIsLight"]));
            }
            set {
                this["LastThemeStyleIsLight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("deeporange")]
        public string LastThemeSwatch {
            get {
                return ((string)(this["LastThemeSwatch"]));
            }
            set {
                this["LastThemeSwatch"] = value;
            }
        }
    }
}
