#pragma warning disable 1591

namespace LaunchMeNot.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FilePath {
            get {
                return ((string)(this["FilePath"]));
            }
            set {
                this["FilePath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastNewEntryPath {
            get {
                return ((string)(this["LastNewEntryPath"]));
            }
            set {
                this["LastNewEntryPath"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public double AutoLaunchDelay {
            get {
                return ((double)(this["AutoLaunchDelay"]));
            }
            set {
                this["AutoLaunchDelay"] = value;
            }
        }

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.#s")]
        public string CountdownFormat {
            get {
                return ((string)(this["CountdownFormat"]));
            }
            set {
                this["CountdownFormat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public double DefaultLaunchDelay {
            get {
                return ((double)(this["DefaultLaunchDelay"]));
            }
            set {
                this["DefaultLaunchDelay"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoLaunchAOT {
            get {
                return ((bool)(this["AutoLaunchAOT"]));
            }
            set {
                this["AutoLaunchAOT"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MainWindowAOT {
            get {
                return ((bool)(this["MainWindowAOT"]));
            }
            set {
                this["MainWindowAOT"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.updates.example/apps.xml")]
        public string UpdateURL {
            get {
                return ((string)(this["UpdateURL"]));
            }
            set {
                this["UpdateURL"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowCancelAutoLaunch {
            get {
                return ((bool)(this["AllowCancelAutoLaunch"]));
            }
            set {
                this["AllowCancelAutoLaunch"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoLaunchLog {
            get {
                return ((bool)(this["AutoLaunchLog"]));
            }
            set {
                this["AutoLaunchLog"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("%APPDIR%/autolaunch.log")]
        public string AutoLaunchLogPath {
            get {
                return ((string)(this["AutoLaunchLogPath"]));
            }
            set {
                this["AutoLaunchLogPath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CloseAfterAutoLaunch {
            get {
                return ((bool)(this["CloseAfterAutoLaunch"]));
            }
            set {
                this["CloseAfterAutoLaunch"] = value;
            }
        }
    }
}

#pragma warning restore 1591
