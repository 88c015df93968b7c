namespace XEP_ProjectManager.CommonResources.ResTrans {
    /// <summary>
    /// Texts shared by the start-up screen's panes (resource XEP_ProjectManager.CommonResources.ResTrans.Resources).
    /// </summary>
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("XEP_ProjectManager.CommonResources.ResTrans.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string BrowseProject {
            get {
                return ResourceManager.GetString("BrowseProject", resourceCulture);
            }
        }

        public static string RecentProjects {
            get {
                return ResourceManager.GetString("RecentProjects", resourceCulture);
            }
        }

        public static string StartUp {
            get {
                return ResourceManager.GetString("StartUp", resourceCulture);
            }
        }
    }
}
