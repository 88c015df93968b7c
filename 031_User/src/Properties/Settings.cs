// The program's user settings (the settings class was missing), written from their callers.
namespace User.Properties
{
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// One instance is created when the class is first used and wrapped by
        /// ApplicationSettingsBase.Synchronized, so reads and writes of its values are synchronized
        /// across threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Every caller shares this instance; changed values are written to the user's settings
        /// store only when Save is called on it.
        /// </summary>
        public static Settings Default { get { return defaultInstance; } }

        /// <summary>
        /// User-scoped: each user keeps an own value, and en-US is used until one is saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en-US")]
        public string AppLangCode { get { return ((string)(this["AppLangCode"])); } set { this["AppLangCode"] = value; } }

        /// <summary>
        /// Starts as True; the getter casts the stored object straight to bool.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CallUpgrade { get { return ((bool)(this["CallUpgrade"])); } set { this["CallUpgrade"] = value; } }

        /// <summary>
        /// Starts as an empty string, not null, for a user who has saved nothing.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DialogInitValuesEC { get { return ((string)(this["DialogInitValuesEC"])); } set { this["DialogInitValuesEC"] = value; } }

        /// <summary>
        /// Starts as True, parsed from the attribute's text into the bool type.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DownloadUpdatesAutomatically { get { return ((bool)(this["DownloadUpdatesAutomatically"])); } set { this["DownloadUpdatesAutomatically"] = value; } }

        /// <summary>
        /// Also starts as True for each user.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExportCaptions { get { return ((bool)(this["ExportCaptions"])); } set { this["ExportCaptions"] = value; } }

        /// <summary>
        /// Kept apart from AppLangCode, though both start as en-US.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en-US")]
        public string FormLangCode { get { return ((string)(this["FormLangCode"])); } set { this["FormLangCode"] = value; } }

        /// <summary>
        /// An int starting at 1; the getter's cast expects the stored value to be an int.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ImageFormat { get { return ((int)(this["ImageFormat"])); } set { this["ImageFormat"] = value; } }

        /// <summary>
        /// Starts empty; any content is held as one string.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MRFs { get { return ((string)(this["MRFs"])); } set { this["MRFs"] = value; } }

        /// <summary>
        /// Starts empty, like MRFs, and is stored separately from it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MRUDs { get { return ((string)(this["MRUDs"])); } set { this["MRUDs"] = value; } }

        /// <summary>
        /// With the width, left and top defaults below, the main form starts 1000 wide by 700 high
        /// at left 0, top 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("700")]
        public int MainForm_Height { get { return ((int)(this["MainForm_Height"])); } set { this["MainForm_Height"] = value; } }

        /// <summary>
        /// Starts at 0, the same as MainForm_Top.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MainForm_Left { get { return ((int)(this["MainForm_Left"])); } set { this["MainForm_Left"] = value; } }

        /// <summary>
        /// Starts as False; it is stored apart from the four bounds values.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MainForm_Maximised { get { return ((bool)(this["MainForm_Maximised"])); } set { this["MainForm_Maximised"] = value; } }

        /// <summary>
        /// Starts at 0; each of the bounds is a separate int setting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MainForm_Top { get { return ((int)(this["MainForm_Top"])); } set { this["MainForm_Top"] = value; } }

        /// <summary>
        /// Starts at 1000, the largest of the int defaults here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int MainForm_Width { get { return ((int)(this["MainForm_Width"])); } set { this["MainForm_Width"] = value; } }

        /// <summary>
        /// The print form starts 800 wide by 600 high at left 0, top 0, smaller than the main
        /// form's 1000 by 700.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600")]
        public int PrintFormHeight { get { return ((int)(this["PrintFormHeight"])); } set { this["PrintFormHeight"] = value; } }

        /// <summary>
        /// Starts at 0, like PrintFormTop.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int PrintFormLeft { get { return ((int)(this["PrintFormLeft"])); } set { this["PrintFormLeft"] = value; } }

        /// <summary>
        /// Starts at 0, like PrintFormLeft.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int PrintFormTop { get { return ((int)(this["PrintFormTop"])); } set { this["PrintFormTop"] = value; } }

        /// <summary>
        /// Starts at 800, paired with PrintFormHeight's 600.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("800")]
        public int PrintFormWidth { get { return ((int)(this["PrintFormWidth"])); } set { this["PrintFormWidth"] = value; } }

        /// <summary>
        /// A float starting at 1; the attribute text "1" is converted to float, and the getter's
        /// cast expects a float.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public float Zoom { get { return ((float)(this["Zoom"])); } set { this["Zoom"] = value; } }
    }
}
