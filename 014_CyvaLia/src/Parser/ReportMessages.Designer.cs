namespace CyvaLia.Parser {
    /// <summary>
    ///   Třída se zdroji řetězců, specifických atd. lokalizace.
    /// </summary>
    // Tato třída byla automaticky vygenerována třídou StronglyTypedResourceBuilder
    // pomocí nástroje, jako je ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a znovu spusťte ResGen
    // se zadaným parametrem /str nebo přestavte svůj projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ReportMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ReportMessages() {
        }
        
        /// <summary>
        ///   Vrátí instanci ResourceManager používanou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CyvaLia.Parser.ReportMessages", typeof(ReportMessages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost aktuálního podprocesu CurrentThread.CurrentUICulture
        ///   pro všechna vyhledávání prostředků provedená pomocí této silně typované třídy prostředků.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Author -  .
        /// </summary>
        internal static string AUTHOR {
            get {
                return ResourceManager.GetString("AUTHOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Imported beams &lt;{0}&gt;..
        /// </summary>
        internal static string BEAMS_IMPORTED {
            get {
                return ResourceManager.GetString("BEAMS_IMPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Profile &lt;{0}&gt; referenced in &lt;{1}&gt; couldn&apos;t be converted..
        /// </summary>
        internal static string ERROR_CSS_CANT_CONVERT {
            get {
                return ResourceManager.GetString("ERROR_CSS_CANT_CONVERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Opening &lt;{0}&gt; not supported due to invalid geometry!.
        /// </summary>
        internal static string ERROR_OPENING_INVALID_GEOMETRY {
            get {
                return ResourceManager.GetString("ERROR_OPENING_INVALID_GEOMETRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný ETABS version -  .
        /// </summary>
        internal static string ETABS_VERSION {
            get {
                return ResourceManager.GetString("ETABS_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Imported load combinations &lt;{0}&gt;..
        /// </summary>
        internal static string LOADCOMB_IMPOERTED {
            get {
                return ResourceManager.GetString("LOADCOMB_IMPOERTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Imported line loads &lt;{0}&gt;..
        /// </summary>
        internal static string LOADLFL_IMPORTED {
            get {
                return ResourceManager.GetString("LOADLFL_IMPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Imported line moment loads &lt;{0}&gt;..
        /// </summary>
        internal static string LOADLML_IMPORTED {
            get {
                return ResourceManager.GetString("LOADLML_IMPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Imported point force loads &lt;{0}&gt;..
        /// </summary>
        internal static string LOADPFP_IMPORTED {
            get {
                return ResourceManager.GetString("LOADPFP_IMPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Imported point moment loads &lt;{0}&gt;..
        /// </summary>
        internal static string LOADPML_IMPORTED {
            get {
                return ResourceManager.GetString("LOADPML_IMPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Imported point moment loads &lt;{0}&gt;..
        /// </summary>
        internal static string LOADPMP_IMPORTED {
            get {
                return ResourceManager.GetString("LOADPMP_IMPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Imported loads &lt;{0}&gt;..
        /// </summary>
        internal static string LOADS_IMPORTED {
            get {
                return ResourceManager.GetString("LOADS_IMPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Imported face line loads &lt;{0}&gt;..
        /// </summary>
        internal static string LOADSFS_IMPORTED {
            get {
                return ResourceManager.GetString("LOADSFS_IMPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Imported face surface loads &lt;{0}&gt;..
        /// </summary>
        internal static string LOADSTS_IMPORTED {
            get {
                return ResourceManager.GetString("LOADSTS_IMPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Imported openings &lt;{0}&gt;..
        /// </summary>
        internal static string OPENINGS_IMPORTED {
            get {
                return ResourceManager.GetString("OPENINGS_IMPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Project -  .
        /// </summary>
        internal static string PROJECT {
            get {
                return ResourceManager.GetString("PROJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Imported slabs (plates) &lt;{0}&gt;..
        /// </summary>
        internal static string SLABS_IMPORTED {
            get {
                return ResourceManager.GetString("SLABS_IMPORTED", resourceCulture);
            }
        }
    }
}
