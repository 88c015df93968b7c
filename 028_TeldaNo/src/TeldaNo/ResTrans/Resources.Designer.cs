namespace TeldaNo.ResTrans {
    /// <summary>
    ///   The status bar's texts (Resources.resx).
    /// </summary>
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TeldaNo.ResTrans.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string AllChecks => ResourceManager.GetString("AllChecks", Culture);

        public static string CheckName => ResourceManager.GetString("CheckName", Culture);

        public static string CombiName => ResourceManager.GetString("CombiName", Culture);

        public static string Ready => ResourceManager.GetString("Ready", Culture);
    }
}
