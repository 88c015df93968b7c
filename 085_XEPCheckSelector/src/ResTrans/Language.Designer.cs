namespace XEP_CheckSelector.ResTrans {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Language() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("XEP_CheckSelector.ResTrans.Language", typeof(Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string SDF_Capacity {
            get {
                return ResourceManager.GetString("SDF_Capacity", resourceCulture);
            }
        }
        
        public static string SDF_CapacityDiagram {
            get {
                return ResourceManager.GetString("SDF_CapacityDiagram", resourceCulture);
            }
        }
        
        public static string SDF_CapacityResponse {
            get {
                return ResourceManager.GetString("SDF_CapacityResponse", resourceCulture);
            }
        }
        
        public static string SDF_CrackWidth {
            get {
                return ResourceManager.GetString("SDF_CrackWidth", resourceCulture);
            }
        }
        
        public static string SDF_Deflection {
            get {
                return ResourceManager.GetString("SDF_Deflection", resourceCulture);
            }
        }
        
        public static string SDF_Detailing {
            get {
                return ResourceManager.GetString("SDF_Detailing", resourceCulture);
            }
        }
        
        public static string SDF_InternalForces {
            get {
                return ResourceManager.GetString("SDF_InternalForces", resourceCulture);
            }
        }
        
        public static string SDF_Shear {
            get {
                return ResourceManager.GetString("SDF_Shear", resourceCulture);
            }
        }
        
        public static string SDF_Stress {
            get {
                return ResourceManager.GetString("SDF_Stress", resourceCulture);
            }
        }

        public static string SDF_UnknowCheckName {
            get {
                return ResourceManager.GetString("SDF_UnknowCheckName", resourceCulture);
            }
        }
    }
}
