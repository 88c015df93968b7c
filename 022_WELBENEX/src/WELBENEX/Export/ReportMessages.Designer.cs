namespace WELBENEX.Export
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Runtime.CompilerServices;

    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Resources;

    [CompilerGenerated()]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode()]
    internal class ReportMessages
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ReportMessages() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WELBENEX.WELBENEX.Export.ReportMessages", typeof(ReportMessages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        
        internal static string ARBIT_PROFIL_LOADED {
            get {
                return ResourceManager.GetString("ARBIT_PROFIL_LOADED", resourceCulture);
            }
        }
        
        internal static string BEAMS_LOADED {
            get {
                return ResourceManager.GetString("BEAMS_LOADED", resourceCulture);
            }
        }
        
        internal static string CROSSSECTION_LOADED {
            get {
                return ResourceManager.GetString("CROSSSECTION_LOADED", resourceCulture);
            }
        }
        
        internal static string HAUNCH_LOADED {
            get {
                return ResourceManager.GetString("HAUNCH_LOADED", resourceCulture);
            }
        }
        
        internal static string HINGES2DMEMBER_LOADED {
            get {
                return ResourceManager.GetString("HINGES2DMEMBER_LOADED", resourceCulture);
            }
        }
        
        internal static string HINGES_LOADED {
            get {
                return ResourceManager.GetString("HINGES_LOADED", resourceCulture);
            }
        }
        
        internal static string INTERNAL_EDGES_LOADED {
            get {
                return ResourceManager.GetString("INTERNAL_EDGES_LOADED", resourceCulture);
            }
        }
        
        internal static string LAYER_LOADED {
            get {
                return ResourceManager.GetString("LAYER_LOADED", resourceCulture);
            }
        }
        
        internal static string LINEFORCEEDGE_LOADED {
            get {
                return ResourceManager.GetString("LINEFORCEEDGE_LOADED", resourceCulture);
            }
        }
        
        internal static string LINEFORCEFREE_LOADED {
            get {
                return ResourceManager.GetString("LINEFORCEFREE_LOADED", resourceCulture);
            }
        }
        
        internal static string LINEFORCELINE_LOADED {
            get {
                return ResourceManager.GetString("LINEFORCELINE_LOADED", resourceCulture);
            }
        }
        
        internal static string LINEMOMENTEDGE_LOADED {
            get {
                return ResourceManager.GetString("LINEMOMENTEDGE_LOADED", resourceCulture);
            }
        }
        
        internal static string LINEMOMENTLINE_LOADED {
            get {
                return ResourceManager.GetString("LINEMOMENTLINE_LOADED", resourceCulture);
            }
        }
        
        internal static string LINEROTATIONLINE_LOADED {
            get {
                return ResourceManager.GetString("LINEROTATIONLINE_LOADED", resourceCulture);
            }
        }
        
        internal static string LINESUPPORTEDGE_LOADED {
            get {
                return ResourceManager.GetString("LINESUPPORTEDGE_LOADED", resourceCulture);
            }
        }
        
        internal static string LINESUPPORTLINE_LOADED {
            get {
                return ResourceManager.GetString("LINESUPPORTLINE_LOADED", resourceCulture);
            }
        }
        
        internal static string LINETHERMAL_LOADED {
            get {
                return ResourceManager.GetString("LINETHERMAL_LOADED", resourceCulture);
            }
        }
        
        internal static string LINETRANSLATIONLINE_LOADED {
            get {
                return ResourceManager.GetString("LINETRANSLATIONLINE_LOADED", resourceCulture);
            }
        }
        
        internal static string LOADCASES_LOADED {
            get {
                return ResourceManager.GetString("LOADCASES_LOADED", resourceCulture);
            }
        }
        
        internal static string LOADCOMBINATION_LOADED {
            get {
                return ResourceManager.GetString("LOADCOMBINATION_LOADED", resourceCulture);
            }
        }
        
        internal static string LOADGROUPS_LOADED {
            get {
                return ResourceManager.GetString("LOADGROUPS_LOADED", resourceCulture);
            }
        }
        
        internal static string MATERIALS_LOADED {
            get {
                return ResourceManager.GetString("MATERIALS_LOADED", resourceCulture);
            }
        }
        
        internal static string MAX_LENGTH_LAYER_NAME {
            get {
                return ResourceManager.GetString("MAX_LENGTH_LAYER_NAME", resourceCulture);
            }
        }
        
        internal static string NODES_LOADED {
            get {
                return ResourceManager.GetString("NODES_LOADED", resourceCulture);
            }
        }
        
        internal static string OPENING_LOADED {
            get {
                return ResourceManager.GetString("OPENING_LOADED", resourceCulture);
            }
        }
        
        internal static string POINT_FORCELINE_LOADED {
            get {
                return ResourceManager.GetString("POINT_FORCELINE_LOADED", resourceCulture);
            }
        }
        
        internal static string POINTFORCEFREE_LOADED {
            get {
                return ResourceManager.GetString("POINTFORCEFREE_LOADED", resourceCulture);
            }
        }
        
        internal static string POINTFORCEPOINT_LOADED {
            get {
                return ResourceManager.GetString("POINTFORCEPOINT_LOADED", resourceCulture);
            }
        }
        
        internal static string POINTMOMENTFREE_LOADED {
            get {
                return ResourceManager.GetString("POINTMOMENTFREE_LOADED", resourceCulture);
            }
        }
        
        internal static string POINTMOMENTLINE_LOADED {
            get {
                return ResourceManager.GetString("POINTMOMENTLINE_LOADED", resourceCulture);
            }
        }
        
        internal static string POINTMOMENTPOINT_LOADED {
            get {
                return ResourceManager.GetString("POINTMOMENTPOINT_LOADED", resourceCulture);
            }
        }
        
        internal static string POINTROATIONLINE_LOADED {
            get {
                return ResourceManager.GetString("POINTROATIONLINE_LOADED", resourceCulture);
            }
        }
        
        internal static string POINTSUPPORT_LOADED {
            get {
                return ResourceManager.GetString("POINTSUPPORT_LOADED", resourceCulture);
            }
        }
        
        internal static string POINTSUPPORTLINE_LOADED {
            get {
                return ResourceManager.GetString("POINTSUPPORTLINE_LOADED", resourceCulture);
            }
        }
        
        internal static string POINTTRANSLATIONLINE_LOADED {
            get {
                return ResourceManager.GetString("POINTTRANSLATIONLINE_LOADED", resourceCulture);
            }
        }
        
        internal static string SLABS_LOADED {
            get {
                return ResourceManager.GetString("SLABS_LOADED", resourceCulture);
            }
        }
        
        internal static string SUBREGION_LOADED {
            get {
                return ResourceManager.GetString("SUBREGION_LOADED", resourceCulture);
            }
        }
        
        internal static string SURFACEFORCEFREE_LOADED {
            get {
                return ResourceManager.GetString("SURFACEFORCEFREE_LOADED", resourceCulture);
            }
        }
        
        internal static string SURFACEFORCESURFACE_LOADED {
            get {
                return ResourceManager.GetString("SURFACEFORCESURFACE_LOADED", resourceCulture);
            }
        }
        
        internal static string SURFACETHERMALSURFACE_LOADED {
            get {
                return ResourceManager.GetString("SURFACETHERMALSURFACE_LOADED", resourceCulture);
            }
        }
        
        internal static string UNSUPPORTED_CONTAINER_DROPPED {
            get {
                return ResourceManager.GetString("UNSUPPORTED_CONTAINER_DROPPED", resourceCulture);
            }
        }
    }
}
