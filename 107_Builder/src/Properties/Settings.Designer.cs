namespace Builder.Properties {
    /// <summary>The Builder's settings, kept per user.</summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00000000")]
        public string AuthorID {
            get {
                return ((string)(this["AuthorID"]));
            }
            set {
                this["AuthorID"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutosaveCLS {
            get {
                return ((bool)(this["AutosaveCLS"]));
            }
            set {
                this["AutosaveCLS"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int AutosaveDeletePeriod {
            get {
                return ((int)(this["AutosaveDeletePeriod"]));
            }
            set {
                this["AutosaveDeletePeriod"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AutosaveFolder {
            get {
                return ((string)(this["AutosaveFolder"]));
            }
            set {
                this["AutosaveFolder"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public int AutosavePeriod {
            get {
                return ((int)(this["AutosavePeriod"]));
            }
            set {
                this["AutosavePeriod"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CompileCLC {
            get {
                return ((bool)(this["CompileCLC"]));
            }
            set {
                this["CompileCLC"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CreateBackups {
            get {
                return ((bool)(this["CreateBackups"]));
            }
            set {
                this["CreateBackups"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public byte DefaultDrawStyle {
            get {
                return ((byte)(this["DefaultDrawStyle"]));
            }
            set {
                this["DefaultDrawStyle"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DialogInputChange {
            get {
                return ((bool)(this["DialogInputChange"]));
            }
            set {
                this["DialogInputChange"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en-US")]
        public string LanguageCode {
            get {
                return ((string)(this["LanguageCode"]));
            }
            set {
                this["LanguageCode"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100000")]
        public int MaxWhileIterations {
            get {
                return ((int)(this["MaxWhileIterations"]));
            }
            set {
                this["MaxWhileIterations"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("210")]
        public decimal PageWidth {
            get {
                return ((decimal)(this["PageWidth"]));
            }
            set {
                this["PageWidth"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SaveVarValuesToCLS {
            get {
                return ((bool)(this["SaveVarValuesToCLS"]));
            }
            set {
                this["SaveVarValuesToCLS"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowIntelliSenseAutomatically {
            get {
                return ((bool)(this["ShowIntelliSenseAutomatically"]));
            }
            set {
                this["ShowIntelliSenseAutomatically"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TraceComparator {
            get {
                return ((string)(this["TraceComparator"]));
            }
            set {
                this["TraceComparator"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TranslateOnlyTextsWithConstant {
            get {
                return ((bool)(this["TranslateOnlyTextsWithConstant"]));
            }
            set {
                this["TranslateOnlyTextsWithConstant"] = value;
            }
        }
    }
}
