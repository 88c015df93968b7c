namespace XEP_SectionCheckCommonLibrary.ResTrans {
    /// <summary>
    ///   Třída zdrojů se silným typem zajišťující mimo jiné následující:
    ///ke každé hodnotě řetězce jsou dostupné vlastnosti typů pro určité řetězce v angličtině.
    /// </summary>
    // Třída byla automaticky vygenerována pro nástroj StronglyTypedResourceBuilder
    // založený na programu ResGen nebo Visual Studio
    // Pokud chcete přidat nebo odebrat člena, upravte soubor .ResX a
    // spusťte ResGen s parametry /str nebo proveďte nové sestavení projektu ve VS.
    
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
        ///   Vrátí instanci ResourceManager použitou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("XEP_SectionCheckCommonLibrary.ResTrans.Language", typeof(Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   vyhledávání prostředků pomocí této třídy zdrojů se silným typem.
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
        ///   Vyhledá loc. řetězec, který odpovídá ACCIDENTAL.
        /// </summary>
        public static string ACCIDENTAL {
            get {
                return ResourceManager.GetString("ACCIDENTAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá loc. řetězec, který odpovídá could not be nullwill not be typeof.
        /// </summary>
        public static string ARGUMENT_S_NULL {
            get {
                return ResourceManager.GetString("ARGUMENT_S_NULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá loc. řetězec, který odpovídá BEAM.
        /// </summary>
        public static string BEAM {
            get {
                return ResourceManager.GetString("BEAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá loc. řetězec, který odpovídá BEAM_ASS_LAB.
        /// </summary>
        public static string BEAMASSLAB {
            get {
                return ResourceManager.GetString("BEAMASSLAB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá loc. řetězec, který odpovídá CHARACTERISTIC.
        /// </summary>
        public static string CHARACTERISTIC {
            get {
                return ResourceManager.GetString("CHARACTERISTIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá loc. řetězec, který odpovídá COLUMN.
        /// </summary>
        public static string COLUMN {
            get {
                return ResourceManager.GetString("COLUMN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá loc. řetězec, který odpovídá Kombinace.
        /// </summary>
        public static string COMBINATION {
            get {
                return ResourceManager.GetString("COMBINATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá loc. řetězec, který odpovídá OBÁLKA.
        /// </summary>
        public static string ENVELOPE {
            get {
                return ResourceManager.GetString("ENVELOPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá loc. řetězec, který odpovídá FREQUENT.
        /// </summary>
        public static string FREQUENT {
            get {
                return ResourceManager.GetString("FREQUENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá loc. řetězec, který odpovídá LINEAR.
        /// </summary>
        public static string LINEAR {
            get {
                return ResourceManager.GetString("LINEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá loc. řetězec, který odpovídá Zatěž. Stav.
        /// </summary>
        public static string LOAD_CASE {
            get {
                return ResourceManager.GetString("LOAD_CASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá loc. řetězec, který odpovídá member could not be converted.
        /// </summary>
        public static string MEMBER_TYPE_CONVERTOR_CONVERT {
            get {
                return ResourceManager.GetString("MEMBER_TYPE_CONVERTOR_CONVERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá loc. řetězec, který odpovídá NOLIN.
        /// </summary>
        public static string NOLIN_COMBI {
            get {
                return ResourceManager.GetString("NOLIN_COMBI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá loc. řetězec, který odpovídá is not implemented, call before.
        /// </summary>
        public static string NOT_IMPLEMENTED_EXCEPTION {
            get {
                return ResourceManager.GetString("NOT_IMPLEMENTED_EXCEPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá loc. řetězec, který odpovídá OCCASIONAL.
        /// </summary>
        public static string OCCASIONAL {
            get {
                return ResourceManager.GetString("OCCASIONAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá loc. řetězec, který odpovídá QUASI_PERMANET.
        /// </summary>
        public static string QUASI_PERMANET {
            get {
                return ResourceManager.GetString("QUASI_PERMANET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá loc. řetězec, který odpovídá SEISMIC.
        /// </summary>
        public static string SEISMIC {
            get {
                return ResourceManager.GetString("SEISMIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá loc. řetězec, který odpovídá STANDARD.
        /// </summary>
        public static string STANDARD {
            get {
                return ResourceManager.GetString("STANDARD", resourceCulture);
            }
        }
    }
}
