namespace StartUpScreen.ViewModel.ResTrans {
    /// <summary>
    /// The texts of the start-up screen (resource StartUpScreen.ViewModel.ResTrans.Resources).
    /// </summary>
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("StartUpScreen.ViewModel.ResTrans.Resources", typeof(Resources).Assembly);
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

        public static string AntivirusActive {
            get {
                return ResourceManager.GetString("AntivirusActive", resourceCulture);
            }
        }

        public static string CancelingOperation {
            get {
                return ResourceManager.GetString("CancelingOperation", resourceCulture);
            }
        }

        public static string DatabaseFiles {
            get {
                return ResourceManager.GetString("DatabaseFiles", resourceCulture);
            }
        }

        public static string ETABSFiles {
            get {
                return ResourceManager.GetString("ETABSFiles", resourceCulture);
            }
        }

        public static string EsaFiles {
            get {
                return ResourceManager.GetString("EsaFiles", resourceCulture);
            }
        }

        public static string EsaFilesDemo {
            get {
                return ResourceManager.GetString("EsaFilesDemo", resourceCulture);
            }
        }

        public static string EsaFilesViewer {
            get {
                return ResourceManager.GetString("EsaFilesViewer", resourceCulture);
            }
        }

        public static string EsaStudent {
            get {
                return ResourceManager.GetString("EsaStudent", resourceCulture);
            }
        }

        public static string EsaViewer {
            get {
                return ResourceManager.GetString("EsaViewer", resourceCulture);
            }
        }

        public static string EsaViewerDescription {
            get {
                return ResourceManager.GetString("EsaViewerDescription", resourceCulture);
            }
        }

        public static string FirewallActive {
            get {
                return ResourceManager.GetString("FirewallActive", resourceCulture);
            }
        }

        public static string IFCFiles {
            get {
                return ResourceManager.GetString("IFCFiles", resourceCulture);
            }
        }

        public static string LockManClosed {
            get {
                return ResourceManager.GetString("LockManClosed", resourceCulture);
            }
        }

        public static string ProSteelFiles {
            get {
                return ResourceManager.GetString("ProSteelFiles", resourceCulture);
            }
        }

        public static string ProtectionInfo {
            get {
                return ResourceManager.GetString("ProtectionInfo", resourceCulture);
            }
        }

        public static string RevitFiles {
            get {
                return ResourceManager.GetString("RevitFiles", resourceCulture);
            }
        }

        public static string SNDFFiles {
            get {
                return ResourceManager.GetString("SNDFFiles", resourceCulture);
            }
        }

        public static string StepSteelFiles {
            get {
                return ResourceManager.GetString("StepSteelFiles", resourceCulture);
            }
        }

        public static string TeklaFiles {
            get {
                return ResourceManager.GetString("TeklaFiles", resourceCulture);
            }
        }

        public static string URI_TortetraWhatsNew {
            get {
                return ResourceManager.GetString("URI_TortetraWhatsNew", resourceCulture);
            }
        }

        public static string ViewerModeProtection {
            get {
                return ResourceManager.GetString("ViewerModeProtection", resourceCulture);
            }
        }

        public static string WindowsFirewall {
            get {
                return ResourceManager.GetString("WindowsFirewall", resourceCulture);
            }
        }

        public static string XmlEsaFiles {
            get {
                return ResourceManager.GetString("XmlEsaFiles", resourceCulture);
            }
        }
    }
}
