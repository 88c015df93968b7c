namespace XEP_ESA_ATL.ResTrans {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("XEP_ESA_ATL.ResTrans.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string CallFromWrongThread {
            get {
                return ResourceManager.GetString("CallFromWrongThread", resourceCulture);
            }
        }

        internal static string EsaAsViewer {
            get {
                return ResourceManager.GetString("EsaAsViewer", resourceCulture);
            }
        }

        internal static string EsaBusy {
            get {
                return ResourceManager.GetString("EsaBusy", resourceCulture);
            }
        }

        internal static string EsaNotRunning {
            get {
                return ResourceManager.GetString("EsaNotRunning", resourceCulture);
            }
        }

        internal static string NewEsaProject {
            get {
                return ResourceManager.GetString("NewEsaProject", resourceCulture);
            }
        }

        internal static string OpeningEsaFile {
            get {
                return ResourceManager.GetString("OpeningEsaFile", resourceCulture);
            }
        }

        internal static string OpeningEsaTemplateFile {
            get {
                return ResourceManager.GetString("OpeningEsaTemplateFile", resourceCulture);
            }
        }

        internal static string ProjectPathDoesNotExists {
            get {
                return ResourceManager.GetString("ProjectPathDoesNotExists", resourceCulture);
            }
        }

        internal static string UnableToRunESA {
            get {
                return ResourceManager.GetString("UnableToRunESA", resourceCulture);
            }
        }
    }
}
