namespace RalviFen.Section.ResTrans {
    /// <summary>
    ///   Třída prostředku se silnými typy pro vyhledávání přeložených řetězců atd.
    /// </summary>
    // Tato třída byla automaticky generována třídou StronglyTypedResourceBuilder
    // pomocí nástroje, jako je ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a potom znovu spusťte ResGen
    // s přepínačem /str nebo přestavte svůj projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Language() {
        }
        
        /// <summary>
        ///   Vrací instanci ResourceManager používanou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RalviFen.Section.ResTrans.Language", typeof(Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   vyhledávání prostředků pomocí této třídy prostředků se silnými typy.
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
        ///   Hledá přeložený řetězec, který odpovídá Point.
        /// </summary>
        public static string ACT_POINT {
            get {
                return ResourceManager.GetString("ACT_POINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Axis.
        /// </summary>
        public static string AXIS {
            get {
                return ResourceManager.GetString("AXIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Bar position.
        /// </summary>
        public static string BAR_POSITION {
            get {
                return ResourceManager.GetString("BAR_POSITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Bars.
        /// </summary>
        public static string BARS {
            get {
                return ResourceManager.GetString("BARS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Callback for change visual not set.
        /// </summary>
        public static string CHANGE_VISUAL_CALLBACK_NOT_SET {
            get {
                return ResourceManager.GetString("CHANGE_VISUAL_CALLBACK_NOT_SET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Cover.
        /// </summary>
        public static string COVER {
            get {
                return ResourceManager.GetString("COVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Callback for create visual not set.
        /// </summary>
        public static string CREATE_VISUAL_CALLBACK_NOT_SET {
            get {
                return ResourceManager.GetString("CREATE_VISUAL_CALLBACK_NOT_SET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Callback for delete visual not set.
        /// </summary>
        public static string DELETE_VISUAL_CALLBACK_NOT_SET {
            get {
                return ResourceManager.GetString("DELETE_VISUAL_CALLBACK_NOT_SET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Free bar info.
        /// </summary>
        public static string FREE_BAR_INFO {
            get {
                return ResourceManager.GetString("FREE_BAR_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Grid.
        /// </summary>
        public static string GRID {
            get {
                return ResourceManager.GetString("GRID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Grid size.
        /// </summary>
        public static string GRID_SIZE {
            get {
                return ResourceManager.GetString("GRID_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Layer.
        /// </summary>
        public static string LAYER {
            get {
                return ResourceManager.GetString("LAYER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Layer bar info.
        /// </summary>
        public static string LAYER_BAR_INFO {
            get {
                return ResourceManager.GetString("LAYER_BAR_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Not implmemented exception.
        /// </summary>
        public static string NOT_IMPLEMENTED_EXCEPTION {
            get {
                return ResourceManager.GetString("NOT_IMPLEMENTED_EXCEPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Callback for render all not set.
        /// </summary>
        public static string RENDER_ALL_CALLBACK_NOT_SET {
            get {
                return ResourceManager.GetString("RENDER_ALL_CALLBACK_NOT_SET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Shape point info.
        /// </summary>
        public static string SHAPE_POINT_INFO {
            get {
                return ResourceManager.GetString("SHAPE_POINT_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Stirrup.
        /// </summary>
        public static string STIRRUP {
            get {
                return ResourceManager.GetString("STIRRUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Stirrup info.
        /// </summary>
        public static string STIRRUP_INFO {
            get {
                return ResourceManager.GetString("STIRRUP_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Strirr..
        /// </summary>
        public static string STRIRR {
            get {
                return ResourceManager.GetString("STRIRR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá přeložený řetězec, který odpovídá Tool Tip.
        /// </summary>
        public static string TOOL_TIP {
            get {
                return ResourceManager.GetString("TOOL_TIP", resourceCulture);
            }
        }
    }
}
