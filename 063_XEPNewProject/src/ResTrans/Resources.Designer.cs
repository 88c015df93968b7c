namespace XEP_NewProject.ResTrans {
    /// <summary>
    ///   Trida s prostredky, pouzivana ke kontrole stringu s vazbou na jazyk atd.
    /// </summary>
    // Tato trida byla automaticky vygenerovana zavadecim StronglyTypedResourceBuilder
    // ve ztridene podobe prostrednictvim nastroje jako treba ResGen nebo Visual Studio.
    // Chcete-li pridat nebo odebrat clena, upravte soubor zdroje .ResX a pak znovu spustte ruczne ResGen
    // s prepinacem /str nebo znovu sestavte sve Vstudio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Vrati tridu ResourceManager pouzivanou touto tridou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("XEP_NewProject.ResTrans.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Prepise vlastnost CurrentUICulture aktualniho vlakna pro vsechna
        ///   prohledani zdroju pomoci teto tridy silneho typu.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny Analysis.
        /// </summary>
        public static string Analysis {
            get {
                return ResourceManager.GetString("Analysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny Colapse All.
        /// </summary>
        public static string ColapseAll {
            get {
                return ResourceManager.GetString("ColapseAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny Date.
        /// </summary>
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny No new project allowed..
        /// </summary>
        public static string DisplayNoNewProjects {
            get {
                return ResourceManager.GetString("DisplayNoNewProjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny Drawing templates.
        /// </summary>
        public static string DrawingTemplates {
            get {
                return ResourceManager.GetString("DrawingTemplates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny Expand All.
        /// </summary>
        public static string ExpandAll {
            get {
                return ResourceManager.GetString("ExpandAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny File has not been found..
        /// </summary>
        public static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny Problem during finding templates, try to repair ESA installation..
        /// </summary>
        public static string InternalProblem {
            get {
                return ResourceManager.GetString("InternalProblem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny LTA.
        /// </summary>
        public static string LTA {
            get {
                return ResourceManager.GetString("LTA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny Name.
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny New Project.
        /// </summary>
        public static string NewProject {
            get {
                return ResourceManager.GetString("NewProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny New project from a template.
        /// </summary>
        public static string NewProjectfromTemplate {
            get {
                return ResourceManager.GetString("NewProjectfromTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny No selected template..
        /// </summary>
        public static string NoSelectedTemplate {
            get {
                return ResourceManager.GetString("NoSelectedTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny Projects in Project path.
        /// </summary>
        public static string ProjectFromProjectDir {
            get {
                return ResourceManager.GetString("ProjectFromProjectDir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny Search for project.
        /// </summary>
        public static string SearchForProject {
            get {
                return ResourceManager.GetString("SearchForProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny Search.
        /// </summary>
        public static string SearchLabel {
            get {
                return ResourceManager.GetString("SearchLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny Size.
        /// </summary>
        public static string Size {
            get {
                return ResourceManager.GetString("Size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny Structural.
        /// </summary>
        public static string StructuralEdition {
            get {
                return ResourceManager.GetString("StructuralEdition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny System templates.
        /// </summary>
        public static string SystemTemplates {
            get {
                return ResourceManager.GetString("SystemTemplates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hleda lokalizovany retezec podobny User templates.
        /// </summary>
        public static string UserTemplates {
            get {
                return ResourceManager.GetString("UserTemplates", resourceCulture);
            }
        }
    }
}
