namespace XEP_DrawFramework.Shared.ResTrans {
    
    
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie bitte die ResX-Datei und führen Sie ResGen
    // mit der /str Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class LanguageShared {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LanguageShared() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("XEP_DrawFramework.Shared.ResTrans.LanguageShared", typeof(LanguageShared).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Balken ähnelt.
        /// </summary>
        public static string BEAM {
            get {
                return ResourceManager.GetString("BEAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BeamAssLab ähnelt.
        /// </summary>
        public static string BEAMASSLAB {
            get {
                return ResourceManager.GetString("BEAMASSLAB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die unten ähnelt.
        /// </summary>
        public static string BOTTOM {
            get {
                return ResourceManager.GetString("BOTTOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kreis ähnelt.
        /// </summary>
        public static string CIRCLE {
            get {
                return ResourceManager.GetString("CIRCLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stütze ähnelt.
        /// </summary>
        public static string COLUMN {
            get {
                return ResourceManager.GetString("COLUMN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XEP_CrossSectionTypeConvertor wurde falsch gewählt! ähnelt.
        /// </summary>
        public static string CROSSSECTION_TYPE_CONVERTOR_CONVERT {
            get {
                return ResourceManager.GetString("CROSSSECTION_TYPE_CONVERTOR_CONVERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XEP_CrossSectionTypeConvertor wurde falsch gewählt! ähnelt.
        /// </summary>
        public static string CROSSSECTION_TYPE_CONVERTOR_CONVERTBACK {
            get {
                return ResourceManager.GetString("CROSSSECTION_TYPE_CONVERTOR_CONVERTBACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XEP_LayerPositionConventor um Falsch zu wählen! ähnelt.
        /// </summary>
        public static string LAYER_POSITION_CONVERTOR_CONVERT {
            get {
                return ResourceManager.GetString("LAYER_POSITION_CONVERTOR_CONVERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die XEP_LayerPositionConventor um Falsch zu wählen! ähnelt.
        /// </summary>
        public static string LAYER_POSITION_CONVERTOR_CONVERTBACK {
            get {
                return ResourceManager.GetString("LAYER_POSITION_CONVERTOR_CONVERTBACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die links ähnelt.
        /// </summary>
        public static string LEFT {
            get {
                return ResourceManager.GetString("LEFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LShape ähnelt.
        /// </summary>
        public static string LSHAPE {
            get {
                return ResourceManager.GetString("LSHAPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die none ähnelt.
        /// </summary>
        public static string NONE {
            get {
                return ResourceManager.GetString("NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechteck ähnelt.
        /// </summary>
        public static string RECTANGLE {
            get {
                return ResourceManager.GetString("RECTANGLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die rechts ähnelt.
        /// </summary>
        public static string RIGHT {
            get {
                return ResourceManager.GetString("RIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seite ähnelt.
        /// </summary>
        public static string SIDE {
            get {
                return ResourceManager.GetString("SIDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die oben ähnelt.
        /// </summary>
        public static string TOP {
            get {
                return ResourceManager.GetString("TOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TShape ähnelt.
        /// </summary>
        public static string TSHAPE {
            get {
                return ResourceManager.GetString("TSHAPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die unrecognized ähnelt.
        /// </summary>
        public static string UNRECOGNIZED {
            get {
                return ResourceManager.GetString("UNRECOGNIZED", resourceCulture);
            }
        }
    }
}
