namespace ZalraVan.UI.ResTrans {
    /// <summary>
    /// The texts of the property panels (resource ZalraVan.UI.ResTrans.Language).
    /// </summary>
    public class Language {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZalraVan.UI.ResTrans.Language", typeof(Language).Assembly);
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

        public static string Angle_EM {
            get {
                return ResourceManager.GetString("Angle_EM", resourceCulture);
            }
        }

        public static string BarDiameter_EM {
            get {
                return ResourceManager.GetString("BarDiameter_EM", resourceCulture);
            }
        }

        public static string BARS {
            get {
                return ResourceManager.GetString("BARS", resourceCulture);
            }
        }

        public static string BOTTOM {
            get {
                return ResourceManager.GetString("BOTTOM", resourceCulture);
            }
        }

        public static string BRANCH_DISTANCE {
            get {
                return ResourceManager.GetString("BRANCH_DISTANCE", resourceCulture);
            }
        }

        public static string DIAMETER {
            get {
                return ResourceManager.GetString("DIAMETER", resourceCulture);
            }
        }

        public static string INVALID_PROPERTY_SET {
            get {
                return ResourceManager.GetString("INVALID_PROPERTY_SET", resourceCulture);
            }
        }

        public static string LONG_REINF_LAYOUT_VM_MODEL_NULL {
            get {
                return ResourceManager.GetString("LONG_REINF_LAYOUT_VM_MODEL_NULL", resourceCulture);
            }
        }

        public static string Mandrel_EM {
            get {
                return ResourceManager.GetString("Mandrel_EM", resourceCulture);
            }
        }

        public static string OFFSET {
            get {
                return ResourceManager.GetString("OFFSET", resourceCulture);
            }
        }

        public static string POINTS_IN_SHAPE_VIEW_MODEL_NULL {
            get {
                return ResourceManager.GetString("POINTS_IN_SHAPE_VIEW_MODEL_NULL", resourceCulture);
            }
        }

        public static string SHEAR_REINF_COVER_VM_MODEL_NULL {
            get {
                return ResourceManager.GetString("SHEAR_REINF_COVER_VM_MODEL_NULL", resourceCulture);
            }
        }

        public static string SHEAR_REINF_LAYOUT_VM_MODEL_NULL {
            get {
                return ResourceManager.GetString("SHEAR_REINF_LAYOUT_VM_MODEL_NULL", resourceCulture);
            }
        }

        public static string SIDE {
            get {
                return ResourceManager.GetString("SIDE", resourceCulture);
            }
        }

        public static string SPACING {
            get {
                return ResourceManager.GetString("SPACING", resourceCulture);
            }
        }

        public static string TOP {
            get {
                return ResourceManager.GetString("TOP", resourceCulture);
            }
        }

        public static string UNIFORM {
            get {
                return ResourceManager.GetString("UNIFORM", resourceCulture);
            }
        }
    }
}
