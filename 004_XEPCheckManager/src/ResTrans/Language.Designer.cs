namespace XEP_CheckManager.ResTrans {
    /// <summary>
    ///   Třída prostředků se silnými typy pro vyhledávání překládaných textů atd.
    /// </summary>
    // Tato třída byla automaticky vygenerována třídou StronglyTypedResourceBuilder
    // pomocí programu jako je ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor ResX a potom spusťte nástroj ResGen
    // znovu se zadaným parametrem /str nebo znovu sestavte vaše VS project.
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
        ///   Vrací objekt ResourceManager používaný touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("XEP_CheckManager.ResTrans.Language", typeof(Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost aktuálního vlákna CurrentUICulture pro všechna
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
        ///   Vyhledá přeložený řetězec, který odpovídá CALC_ALL_COMBI.
        /// </summary>
        public static string CALC_ALL_COMBI {
            get {
                return ResourceManager.GetString("CALC_ALL_COMBI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá CALCULATE.
        /// </summary>
        public static string CALCULATE {
            get {
                return ResourceManager.GetString("CALCULATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá CHECK.
        /// </summary>
        public static string CHECK {
            get {
                return ResourceManager.GetString("CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá check.
        /// </summary>
        public static string CHECK_lowerCase {
            get {
                return ResourceManager.GetString("CHECK_lowerCase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá CHECK_TABLE.
        /// </summary>
        public static string CHECK_TABLE {
            get {
                return ResourceManager.GetString("CHECK_TABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá CHECK_TABLE_ERR_SIZE.
        /// </summary>
        public static string CHECK_TABLE_ERR_SIZE {
            get {
                return ResourceManager.GetString("CHECK_TABLE_ERR_SIZE", resourceCulture);
            }
        }
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá CHECK_VIEW.
        /// </summary>
        public static string CHECK_VIEW {
            get {
                return ResourceManager.GetString("CHECK_VIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá CHECK_VIEW_MODEL_MODEL_NULL.
        /// </summary>
        public static string CHECK_VIEW_MODEL_MODEL_NULL {
            get {
                return ResourceManager.GetString("CHECK_VIEW_MODEL_MODEL_NULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá CHECK_VIEW_MODEL_MODEL_TEMPLATE_NULL.
        /// </summary>
        public static string CHECK_VIEW_MODEL_MODEL_TEMPLATE_NULL {
            get {
                return ResourceManager.GetString("CHECK_VIEW_MODEL_MODEL_TEMPLATE_NULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá CHECKS_NOT_CALC.
        /// </summary>
        public static string CHECKS_NOT_CALC {
            get {
                return ResourceManager.GetString("CHECKS_NOT_CALC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá CHECKS_NOT_OK.
        /// </summary>
        public static string CHECKS_NOT_OK {
            get {
                return ResourceManager.GetString("CHECKS_NOT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá CHECKS_OK.
        /// </summary>
        public static string CHECKS_OK {
            get {
                return ResourceManager.GetString("CHECKS_OK", resourceCulture);
            }
        }

        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá COMBI.
        /// </summary>
        public static string COMBI {
            get {
                return ResourceManager.GetString("COMBI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá COMBI_KEY.
        /// </summary>
        public static string COMBI_KEY {
            get {
                return ResourceManager.GetString("COMBI_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá COMBI_KEY_DESCRI.
        /// </summary>
        public static string COMBI_KEY_DESCRI {
            get {
                return ResourceManager.GetString("COMBI_KEY_DESCRI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá "LOAD_CASE_TYPE".
        /// </summary>
        public static string COMBI_LOAD_CASE_TYPE {
            get {
                return ResourceManager.GetString("COMBI_LOAD_CASE_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá COMBINATION_NAME.
        /// </summary>
        public static string COMBINATION_NAME {
            get {
                return ResourceManager.GetString("COMBINATION_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá COMBINATION_TABLE.
        /// </summary>
        public static string COMBINATION_TABLE {
            get {
                return ResourceManager.GetString("COMBINATION_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá COMBINATION_VIEW.
        /// </summary>
        public static string COMBINATION_VIEW {
            get {
                return ResourceManager.GetString("COMBINATION_VIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá COMBINATION_VIEW_MODEL_CHECK_NULL.
        /// </summary>
        public static string COMBINATION_VIEW_MODEL_CHECK_NULL {
            get {
                return ResourceManager.GetString("COMBINATION_VIEW_MODEL_CHECK_NULL", resourceCulture);
            }
        }
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá COMBINATION_VIEW_MODEL_MODEL_NULL.
        /// </summary>
        public static string COMBINATION_VIEW_MODEL_MODEL_NULL {
            get {
                return ResourceManager.GetString("COMBINATION_VIEW_MODEL_MODEL_NULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá CONTENT.
        /// </summary>
        public static string CONTENT {
            get {
                return ResourceManager.GetString("CONTENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá CSS_TO_PIC_CONVERTOR_CONVERT.
        /// </summary>
        public static string CSS_TO_PIC_CONVERTOR_CONVERT {
            get {
                return ResourceManager.GetString("CSS_TO_PIC_CONVERTOR_CONVERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá DESIGN_SITUATION.
        /// </summary>
        public static string DESIGN_SITUATION {
            get {
                return ResourceManager.GetString("DESIGN_SITUATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá EXTREME.
        /// </summary>
        public static string EXTREME {
            get {
                return ResourceManager.GetString("EXTREME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá FORCE_IN_COMBI_VIEW_MODEL_MODEL_NULL.
        /// </summary>
        public static string FORCE_IN_COMBI_VIEW_MODEL_MODEL_NULL {
            get {
                return ResourceManager.GetString("FORCE_IN_COMBI_VIEW_MODEL_MODEL_NULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá FORCE_IN_COMBI_VIEW_VIEW_MODEL_NULL.
        /// </summary>
        public static string FORCE_IN_COMBI_VIEW_VIEW_MODEL_NULL {
            get {
                return ResourceManager.GetString("FORCE_IN_COMBI_VIEW_VIEW_MODEL_NULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá GENERAL.
        /// </summary>
        public static string GENERAL {
            get {
                return ResourceManager.GetString("GENERAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá HOME.
        /// </summary>
        public static string HOME {
            get {
                return ResourceManager.GetString("HOME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá ID.
        /// </summary>
        public static string ID {
            get {
                return ResourceManager.GetString("ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá INFO.
        /// </summary>
        public static string INFO {
            get {
                return ResourceManager.GetString("INFO", resourceCulture);
            }
        }
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá INTERNAL_FORCES_FEM.
        /// </summary>
        public static string INTERNAL_FORCES_FEM {
            get {
                return ResourceManager.GetString("INTERNAL_FORCES_FEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá LIMIT_STATE.
        /// </summary>
        public static string LIMIT_STATE {
            get {
                return ResourceManager.GetString("LIMIT_STATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá LOAD.
        /// </summary>
        public static string LOAD {
            get {
                return ResourceManager.GetString("LOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá MAX.
        /// </summary>
        public static string MAX {
            get {
                return ResourceManager.GetString("MAX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá Mx_DESCRI.
        /// </summary>
        public static string Mx_DESCRI {
            get {
                return ResourceManager.GetString("Mx_DESCRI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá Mx_UNIT.
        /// </summary>
        public static string Mx_UNIT {
            get {
                return ResourceManager.GetString("Mx_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá My_DESCRI.
        /// </summary>
        public static string My_DESCRI {
            get {
                return ResourceManager.GetString("My_DESCRI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá My_UNIT.
        /// </summary>
        public static string My_UNIT {
            get {
                return ResourceManager.GetString("My_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá Mz_DESCRI.
        /// </summary>
        public static string Mz_DESCRI {
            get {
                return ResourceManager.GetString("Mz_DESCRI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá Mz_UNIT.
        /// </summary>
        public static string Mz_UNIT {
            get {
                return ResourceManager.GetString("Mz_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá N_DESCRI.
        /// </summary>
        public static string N_DESCRI {
            get {
                return ResourceManager.GetString("N_DESCRI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá N_UNIT.
        /// </summary>
        public static string N_UNIT {
            get {
                return ResourceManager.GetString("N_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá NAME.
        /// </summary>
        public static string NAME {
            get {
                return ResourceManager.GetString("NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá NOT_IMPLEMENTED_EXCEPTION.
        /// </summary>
        public static string NOT_IMPLEMENTED_EXCEPTION {
            get {
                return ResourceManager.GetString("NOT_IMPLEMENTED_EXCEPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá OVERALL.
        /// </summary>
        public static string OVERALL {
            get {
                return ResourceManager.GetString("OVERALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá OVERALL_CHECK_STATUS.
        /// </summary>
        public static string OVERALL_CHECK_STATUS {
            get {
                return ResourceManager.GetString("OVERALL_CHECK_STATUS", resourceCulture);
            }
        }
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá SELECT_ALL.
        /// </summary>
        public static string SELECT_ALL {
            get {
                return ResourceManager.GetString("SELECT_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá SIZES_HAVE_TO_BE_SAME.
        /// </summary>
        public static string SIZES_HAVE_TO_BE_SAME {
            get {
                return ResourceManager.GetString("SIZES_HAVE_TO_BE_SAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá STATUS.
        /// </summary>
        public static string STATUS {
            get {
                return ResourceManager.GetString("STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá SUMMARY.
        /// </summary>
        public static string SUMMARY {
            get {
                return ResourceManager.GetString("SUMMARY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá TYPE.
        /// </summary>
        public static string TYPE {
            get {
                return ResourceManager.GetString("TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá VALUE.
        /// </summary>
        public static string VALUE {
            get {
                return ResourceManager.GetString("VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá Vy_DESCRI.
        /// </summary>
        public static string Vy_DESCRI {
            get {
                return ResourceManager.GetString("Vy_DESCRI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá Vy_UNIT.
        /// </summary>
        public static string Vy_UNIT {
            get {
                return ResourceManager.GetString("Vy_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá Vz_DESCRI.
        /// </summary>
        public static string Vz_DESCRI {
            get {
                return ResourceManager.GetString("Vz_DESCRI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přeložený řetězec, který odpovídá Vz_UNIT.
        /// </summary>
        public static string Vz_UNIT {
            get {
                return ResourceManager.GetString("Vz_UNIT", resourceCulture);
            }
        }
    }
}
