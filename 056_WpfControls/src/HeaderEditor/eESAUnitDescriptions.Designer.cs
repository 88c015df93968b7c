namespace WpfControls.HeaderEditor {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse mit Zeichenfolgen-Nachschlage usw. für die lokalisierte
    ///   Ressourcen.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourcesBuilder-Klasse
    // automatisch durch ein Tool wie ResGen oder Visual Studio generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der Option "/str" erneut aus, oder erstellen Sie Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class eESAUnitDescriptions {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal eESAUnitDescriptions() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WpfControls.HeaderEditor.eESAUnitDescriptions", typeof(eESAUnitDescriptions).Assembly);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die T_C ähnelt.
        /// </summary>
        public static string T_C {
            get {
                return ResourceManager.GetString("T_C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_C_STRESS ähnelt.
        /// </summary>
        public static string T_C_STRESS {
            get {
                return ResourceManager.GetString("T_C_STRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_COMBINATION_FACTOR ähnelt.
        /// </summary>
        public static string T_COMBINATION_FACTOR {
            get {
                return ResourceManager.GetString("T_COMBINATION_FACTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_CSS_F ähnelt.
        /// </summary>
        public static string T_CSS_F {
            get {
                return ResourceManager.GetString("T_CSS_F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_CSS_KOEF ähnelt.
        /// </summary>
        public static string T_CSS_KOEF {
            get {
                return ResourceManager.GetString("T_CSS_KOEF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_CSS_N__M ähnelt.
        /// </summary>
        public static string T_CSS_N__M {
            get {
                return ResourceManager.GetString("T_CSS_N__M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_CSS_NM ähnelt.
        /// </summary>
        public static string T_CSS_NM {
            get {
                return ResourceManager.GetString("T_CSS_NM", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_CT ähnelt.
        /// </summary>
        public static string T_CT {
            get {
                return ResourceManager.GetString("T_CT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_DA_GL ähnelt.
        /// </summary>
        public static string T_DA_GL {
            get {
                return ResourceManager.GetString("T_DA_GL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_DENSITY_OF_ENERGY ähnelt.
        /// </summary>
        public static string T_DENSITY_OF_ENERGY {
            get {
                return ResourceManager.GetString("T_DENSITY_OF_ENERGY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_DL_GL ähnelt.
        /// </summary>
        public static string T_DL_GL {
            get {
                return ResourceManager.GetString("T_DL_GL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_DOC_LEN ähnelt.
        /// </summary>
        public static string T_DOC_LEN {
            get {
                return ResourceManager.GetString("T_DOC_LEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_EXPO_KOEF ähnelt.
        /// </summary>
        public static string T_EXPO_KOEF {
            get {
                return ResourceManager.GetString("T_EXPO_KOEF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_EXPO_KOEF_M ähnelt.
        /// </summary>
        public static string T_EXPO_KOEF_M {
            get {
                return ResourceManager.GetString("T_EXPO_KOEF_M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_F_LL ähnelt.
        /// </summary>
        public static string T_F_LL {
            get {
                return ResourceManager.GetString("T_F_LL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_FIRE_RESISTANCE_TEMPERATURE ähnelt.
        /// </summary>
        public static string T_FIRE_RESISTANCE_TEMPERATURE {
            get {
                return ResourceManager.GetString("T_FIRE_RESISTANCE_TEMPERATURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_FIRE_RESISTANCE_TIME ähnelt.
        /// </summary>
        public static string T_FIRE_RESISTANCE_TIME {
            get {
                return ResourceManager.GetString("T_FIRE_RESISTANCE_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_G ähnelt.
        /// </summary>
        public static string T_G {
            get {
                return ResourceManager.GetString("T_G", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_G_LLL ähnelt.
        /// </summary>
        public static string T_G_LLL {
            get {
                return ResourceManager.GetString("T_G_LLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_HISTORY ähnelt.
        /// </summary>
        public static string T_HISTORY {
            get {
                return ResourceManager.GetString("T_HISTORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_HZ ähnelt.
        /// </summary>
        public static string T_HZ {
            get {
                return ResourceManager.GetString("T_HZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_J__KGK ähnelt.
        /// </summary>
        public static string T_J__KGK {
            get {
                return ResourceManager.GetString("T_J__KGK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_KG__M ähnelt.
        /// </summary>
        public static string T_KG__M {
            get {
                return ResourceManager.GetString("T_KG__M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_KG__M2 ähnelt.
        /// </summary>
        public static string T_KG__M2 {
            get {
                return ResourceManager.GetString("T_KG__M2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_KG_M2 ähnelt.
        /// </summary>
        public static string T_KG_M2 {
            get {
                return ResourceManager.GetString("T_KG_M2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_KH ähnelt.
        /// </summary>
        public static string T_KH {
            get {
                return ResourceManager.GetString("T_KH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_L ähnelt.
        /// </summary>
        public static string T_L {
            get {
                return ResourceManager.GetString("T_L", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_L_LT ähnelt.
        /// </summary>
        public static string T_L_LT {
            get {
                return ResourceManager.GetString("T_L_LT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_LIFETIME ähnelt.
        /// </summary>
        public static string T_LIFETIME {
            get {
                return ResourceManager.GetString("T_LIFETIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_LL ähnelt.
        /// </summary>
        public static string T_LL {
            get {
                return ResourceManager.GetString("T_LL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_M__S ähnelt.
        /// </summary>
        public static string T_M__S {
            get {
                return ResourceManager.GetString("T_M__S", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_M__S2 ähnelt.
        /// </summary>
        public static string T_M__S2 {
            get {
                return ResourceManager.GetString("T_M__S2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_M4__M ähnelt.
        /// </summary>
        public static string T_M4__M {
            get {
                return ResourceManager.GetString("T_M4__M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_MASS_L ähnelt.
        /// </summary>
        public static string T_MASS_L {
            get {
                return ResourceManager.GetString("T_MASS_L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_MOISTURE ähnelt.
        /// </summary>
        public static string T_MOISTURE {
            get {
                return ResourceManager.GetString("T_MOISTURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_NM2 ähnelt.
        /// </summary>
        public static string T_NM2 {
            get {
                return ResourceManager.GetString("T_NM2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_NS__M ähnelt.
        /// </summary>
        public static string T_NS__M {
            get {
                return ResourceManager.GetString("T_NS__M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_OTHERS_COEFFICIENT ähnelt.
        /// </summary>
        public static string T_OTHERS_COEFFICIENT {
            get {
                return ResourceManager.GetString("T_OTHERS_COEFFICIENT", resourceCulture);
            }
        }
        
        public static string T_INTEGER {
            get {
                return ResourceManager.GetString("T_INTEGER", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_PAR_A ähnelt.
        /// </summary>
        public static string T_PAR_A {
            get {
                return ResourceManager.GetString("T_PAR_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_PAR_CSS_L ähnelt.
        /// </summary>
        public static string T_PAR_CSS_L {
            get {
                return ResourceManager.GetString("T_PAR_CSS_L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_PAR_F ähnelt.
        /// </summary>
        public static string T_PAR_F {
            get {
                return ResourceManager.GetString("T_PAR_F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_PAR_KG ähnelt.
        /// </summary>
        public static string T_PAR_KG {
            get {
                return ResourceManager.GetString("T_PAR_KG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_PAR_KG__M ähnelt.
        /// </summary>
        public static string T_PAR_KG__M {
            get {
                return ResourceManager.GetString("T_PAR_KG__M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_PAR_KG__M2 ähnelt.
        /// </summary>
        public static string T_PAR_KG__M2 {
            get {
                return ResourceManager.GetString("T_PAR_KG__M2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_PAR_L ähnelt.
        /// </summary>
        public static string T_PAR_L {
            get {
                return ResourceManager.GetString("T_PAR_L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_PAR_N__M ähnelt.
        /// </summary>
        public static string T_PAR_N__M {
            get {
                return ResourceManager.GetString("T_PAR_N__M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_PAR_N__M2 ähnelt.
        /// </summary>
        public static string T_PAR_N__M2 {
            get {
                return ResourceManager.GetString("T_PAR_N__M2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_PAR_NM ähnelt.
        /// </summary>
        public static string T_PAR_NM {
            get {
                return ResourceManager.GetString("T_PAR_NM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_PAR_STRESS ähnelt.
        /// </summary>
        public static string T_PAR_STRESS {
            get {
                return ResourceManager.GetString("T_PAR_STRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_PAR_TD_A ähnelt.
        /// </summary>
        public static string T_PAR_TD_A {
            get {
                return ResourceManager.GetString("T_PAR_TD_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_PAR_TD_L ähnelt.
        /// </summary>
        public static string T_PAR_TD_L {
            get {
                return ResourceManager.GetString("T_PAR_TD_L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_Q ähnelt.
        /// </summary>
        public static string T_Q {
            get {
                return ResourceManager.GetString("T_Q", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_RELATIVEDEFORNMATION ähnelt.
        /// </summary>
        public static string T_RELATIVEDEFORNMATION {
            get {
                return ResourceManager.GetString("T_RELATIVEDEFORNMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_RELAX_TIME ähnelt.
        /// </summary>
        public static string T_RELAX_TIME {
            get {
                return ResourceManager.GetString("T_RELAX_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_RF_F_LL ähnelt.
        /// </summary>
        public static string T_RF_F_LL {
            get {
                return ResourceManager.GetString("T_RF_F_LL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_RF_RESL ähnelt.
        /// </summary>
        public static string T_RF_RESL {
            get {
                return ResourceManager.GetString("T_RF_RESL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_RF_RESLL ähnelt.
        /// </summary>
        public static string T_RF_RESLL {
            get {
                return ResourceManager.GetString("T_RF_RESLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_RF_RESLLL ähnelt.
        /// </summary>
        public static string T_RF_RESLLL {
            get {
                return ResourceManager.GetString("T_RF_RESLLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_RF_RESLLLL ähnelt.
        /// </summary>
        public static string T_RF_RESLLLL {
            get {
                return ResourceManager.GetString("T_RF_RESLLLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_RF_RESLLLLLL ähnelt.
        /// </summary>
        public static string T_RF_RESLLLLLL {
            get {
                return ResourceManager.GetString("T_RF_RESLLLLLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_RF_STRESS ähnelt.
        /// </summary>
        public static string T_RF_STRESS {
            get {
                return ResourceManager.GetString("T_RF_STRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_SAFETY_FACTOR ähnelt.
        /// </summary>
        public static string T_SAFETY_FACTOR {
            get {
                return ResourceManager.GetString("T_SAFETY_FACTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_STAGE_ANGLE ähnelt.
        /// </summary>
        public static string T_STAGE_ANGLE {
            get {
                return ResourceManager.GetString("T_STAGE_ANGLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_STAGE_TIME ähnelt.
        /// </summary>
        public static string T_STAGE_TIME {
            get {
                return ResourceManager.GetString("T_STAGE_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_TEMP ähnelt.
        /// </summary>
        public static string T_TEMP {
            get {
                return ResourceManager.GetString("T_TEMP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_TEMP_DELTA ähnelt.
        /// </summary>
        public static string T_TEMP_DELTA {
            get {
                return ResourceManager.GetString("T_TEMP_DELTA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_TENDOM_DIAMETER ähnelt.
        /// </summary>
        public static string T_TENDOM_DIAMETER {
            get {
                return ResourceManager.GetString("T_TENDOM_DIAMETER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_TENDOM_LENGTH ähnelt.
        /// </summary>
        public static string T_TENDOM_LENGTH {
            get {
                return ResourceManager.GetString("T_TENDOM_LENGTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_TENDOM_STRESS ähnelt.
        /// </summary>
        public static string T_TENDOM_STRESS {
            get {
                return ResourceManager.GetString("T_TENDOM_STRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_TIME ähnelt.
        /// </summary>
        public static string T_TIME {
            get {
                return ResourceManager.GetString("T_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_UNITCHECK ähnelt.
        /// </summary>
        public static string T_UNITCHECK {
            get {
                return ResourceManager.GetString("T_UNITCHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_W ähnelt.
        /// </summary>
        public static string T_W {
            get {
                return ResourceManager.GetString("T_W", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_W__M2K ähnelt.
        /// </summary>
        public static string T_W__M2K {
            get {
                return ResourceManager.GetString("T_W__M2K", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_W__MK ähnelt.
        /// </summary>
        public static string T_W__MK {
            get {
                return ResourceManager.GetString("T_W__MK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_W_LLL ähnelt.
        /// </summary>
        public static string T_W_LLL {
            get {
                return ResourceManager.GetString("T_W_LLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die T_WEIGHT ähnelt.
        /// </summary>
        public static string T_WEIGHT {
            get {
                return ResourceManager.GetString("T_WEIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_AREA__M ähnelt.
        /// </summary>
        public static string TC_AREA__M {
            get {
                return ResourceManager.GetString("TC_AREA__M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_CHECK ähnelt.
        /// </summary>
        public static string TC_CHECK {
            get {
                return ResourceManager.GetString("TC_CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_COEFF ähnelt.
        /// </summary>
        public static string TC_COEFF {
            get {
                return ResourceManager.GetString("TC_COEFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_CRACK_L ähnelt.
        /// </summary>
        public static string TC_CRACK_L {
            get {
                return ResourceManager.GetString("TC_CRACK_L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_F_LL ähnelt.
        /// </summary>
        public static string TC_F_LL {
            get {
                return ResourceManager.GetString("TC_F_LL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_F_LL_SQRT ähnelt.
        /// </summary>
        public static string TC_F_LL_SQRT {
            get {
                return ResourceManager.GetString("TC_F_LL_SQRT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_G_LLL ähnelt.
        /// </summary>
        public static string TC_G_LLL {
            get {
                return ResourceManager.GetString("TC_G_LLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_HUMIDITY ähnelt.
        /// </summary>
        public static string TC_HUMIDITY {
            get {
                return ResourceManager.GetString("TC_HUMIDITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_PNLSTRAIN ähnelt.
        /// </summary>
        public static string TC_PNLSTRAIN {
            get {
                return ResourceManager.GetString("TC_PNLSTRAIN", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_R ähnelt.
        /// </summary>
        public static string TC_R {
            get {
                return ResourceManager.GetString("TC_R", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_RATIO ähnelt.
        /// </summary>
        public static string TC_RATIO {
            get {
                return ResourceManager.GetString("TC_RATIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_RF_RES1__LL ähnelt.
        /// </summary>
        public static string TC_RF_RES1__LL {
            get {
                return ResourceManager.GetString("TC_RF_RES1__LL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_RF_RESLL__LL ähnelt.
        /// </summary>
        public static string TC_RF_RESLL__LL {
            get {
                return ResourceManager.GetString("TC_RF_RESLL__LL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_RFAREA ähnelt.
        /// </summary>
        public static string TC_RFAREA {
            get {
                return ResourceManager.GetString("TC_RFAREA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_RFAREA1 ähnelt.
        /// </summary>
        public static string TC_RFAREA1 {
            get {
                return ResourceManager.GetString("TC_RFAREA1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_RFDIAM ähnelt.
        /// </summary>
        public static string TC_RFDIAM {
            get {
                return ResourceManager.GetString("TC_RFDIAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_RFPERC ähnelt.
        /// </summary>
        public static string TC_RFPERC {
            get {
                return ResourceManager.GetString("TC_RFPERC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_SCOEFF ähnelt.
        /// </summary>
        public static string TC_SCOEFF {
            get {
                return ResourceManager.GetString("TC_SCOEFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_STIFF_A ähnelt.
        /// </summary>
        public static string TC_STIFF_A {
            get {
                return ResourceManager.GetString("TC_STIFF_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_STIFF_I ähnelt.
        /// </summary>
        public static string TC_STIFF_I {
            get {
                return ResourceManager.GetString("TC_STIFF_I", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TC_STRAIN ähnelt.
        /// </summary>
        public static string TC_STRAIN {
            get {
                return ResourceManager.GetString("TC_STRAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TD_A ähnelt.
        /// </summary>
        public static string TD_A {
            get {
                return ResourceManager.GetString("TD_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TD_L ähnelt.
        /// </summary>
        public static string TD_L {
            get {
                return ResourceManager.GetString("TD_L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TD_M__S2 ähnelt.
        /// </summary>
        public static string TD_M__S2 {
            get {
                return ResourceManager.GetString("TD_M__S2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TD_RAD__S2 ähnelt.
        /// </summary>
        public static string TD_RAD__S2 {
            get {
                return ResourceManager.GetString("TD_RAD__S2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TDOC_FONT ähnelt.
        /// </summary>
        public static string TDOC_FONT {
            get {
                return ResourceManager.GetString("TDOC_FONT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TDOC_SIZE ähnelt.
        /// </summary>
        public static string TDOC_SIZE {
            get {
                return ResourceManager.GetString("TDOC_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TG_A ähnelt.
        /// </summary>
        public static string TG_A {
            get {
                return ResourceManager.GetString("TG_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TG_L ähnelt.
        /// </summary>
        public static string TG_L {
            get {
                return ResourceManager.GetString("TG_L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TG_LL ähnelt.
        /// </summary>
        public static string TG_LL {
            get {
                return ResourceManager.GetString("TG_LL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TK_L ähnelt.
        /// </summary>
        public static string TK_L {
            get {
                return ResourceManager.GetString("TK_L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TK1M_M__N ähnelt.
        /// </summary>
        public static string TK1M_M__N {
            get {
                return ResourceManager.GetString("TK1M_M__N", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TK1P_M__N ähnelt.
        /// </summary>
        public static string TK1P_M__N {
            get {
                return ResourceManager.GetString("TK1P_M__N", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TK2M_M2__N ähnelt.
        /// </summary>
        public static string TK2M_M2__N {
            get {
                return ResourceManager.GetString("TK2M_M2__N", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TK2P_M2__N ähnelt.
        /// </summary>
        public static string TK2P_M2__N {
            get {
                return ResourceManager.GetString("TK2P_M2__N", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TL_F ähnelt.
        /// </summary>
        public static string TL_F {
            get {
                return ResourceManager.GetString("TL_F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TL_F_L ähnelt.
        /// </summary>
        public static string TL_F_L {
            get {
                return ResourceManager.GetString("TL_F_L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TL_F_LL ähnelt.
        /// </summary>
        public static string TL_F_LL {
            get {
                return ResourceManager.GetString("TL_F_LL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TL_FL ähnelt.
        /// </summary>
        public static string TL_FL {
            get {
                return ResourceManager.GetString("TL_FL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TL_FL_L ähnelt.
        /// </summary>
        public static string TL_FL_L {
            get {
                return ResourceManager.GetString("TL_FL_L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TL_FLL ähnelt.
        /// </summary>
        public static string TL_FLL {
            get {
                return ResourceManager.GetString("TL_FLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TL_L ähnelt.
        /// </summary>
        public static string TL_L {
            get {
                return ResourceManager.GetString("TL_L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TL_LG ähnelt.
        /// </summary>
        public static string TL_LG {
            get {
                return ResourceManager.GetString("TL_LG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TL_LLG ähnelt.
        /// </summary>
        public static string TL_LLG {
            get {
                return ResourceManager.GetString("TL_LLG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TP_L ähnelt.
        /// </summary>
        public static string TP_L {
            get {
                return ResourceManager.GetString("TP_L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TP_LL ähnelt.
        /// </summary>
        public static string TP_LL {
            get {
                return ResourceManager.GetString("TP_LL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TP_LLL ähnelt.
        /// </summary>
        public static string TP_LLL {
            get {
                return ResourceManager.GetString("TP_LLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TP_LLLL ähnelt.
        /// </summary>
        public static string TP_LLLL {
            get {
                return ResourceManager.GetString("TP_LLLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TP_LLLLLL ähnelt.
        /// </summary>
        public static string TP_LLLLLL {
            get {
                return ResourceManager.GetString("TP_LLLLLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TP_RF_RESLL__L ähnelt.
        /// </summary>
        public static string TP_RF_RESLL__L {
            get {
                return ResourceManager.GetString("TP_RF_RESLL__L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TP_SECTION_FACTOR_1__L ähnelt.
        /// </summary>
        public static string TP_SECTION_FACTOR_1__L {
            get {
                return ResourceManager.GetString("TP_SECTION_FACTOR_1__L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TP_THICKNESS ähnelt.
        /// </summary>
        public static string TP_THICKNESS {
            get {
                return ResourceManager.GetString("TP_THICKNESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TS_A ähnelt.
        /// </summary>
        public static string TS_A {
            get {
                return ResourceManager.GetString("TS_A", resourceCulture);
            }
        }
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TS_C1FIB ähnelt.
        /// </summary>
        public static string TS_C1FIB {
            get {
                return ResourceManager.GetString("TS_C1FIB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TS_C1Z ähnelt.
        /// </summary>
        public static string TS_C1Z {
            get {
                return ResourceManager.GetString("TS_C1Z", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TS_C1ZB ähnelt.
        /// </summary>
        public static string TS_C1ZB {
            get {
                return ResourceManager.GetString("TS_C1ZB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TS_C2FIB ähnelt.
        /// </summary>
        public static string TS_C2FIB {
            get {
                return ResourceManager.GetString("TS_C2FIB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TS_C2X ähnelt.
        /// </summary>
        public static string TS_C2X {
            get {
                return ResourceManager.GetString("TS_C2X", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TS_F ähnelt.
        /// </summary>
        public static string TS_F {
            get {
                return ResourceManager.GetString("TS_F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TS_F_LL ähnelt.
        /// </summary>
        public static string TS_F_LL {
            get {
                return ResourceManager.GetString("TS_F_LL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TS_FLL ähnelt.
        /// </summary>
        public static string TS_FLL {
            get {
                return ResourceManager.GetString("TS_FLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TS_FLLA ähnelt.
        /// </summary>
        public static string TS_FLLA {
            get {
                return ResourceManager.GetString("TS_FLLA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TS_L ähnelt.
        /// </summary>
        public static string TS_L {
            get {
                return ResourceManager.GetString("TS_L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TS_R ähnelt.
        /// </summary>
        public static string TS_R {
            get {
                return ResourceManager.GetString("TS_R", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TS_T ähnelt.
        /// </summary>
        public static string TS_T {
            get {
                return ResourceManager.GetString("TS_T", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Undefined ähnelt.
        /// </summary>
        public static string Undefined {
            get {
                return ResourceManager.GetString("Undefined", resourceCulture);
            }
        }
    }
}
