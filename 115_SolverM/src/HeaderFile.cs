/*
 * Gathers model-wide counts and flags into one object whose properties can only be set from inside
 * the class. Those values come from a mesh, its supports and the analysis settings. The
 * constructor stamps version values. One Create factory reads everything from a VelkaData and its
 * Analysis. The other uses only a mesh and model types, so subsoil, contact and nonlinearity
 * fields keep their defaults. number_support_parametrs is set by neither factory and must be
 * supplied afterwards through SetNumberSupportParametrs.
 */
using System;

namespace SolverM
{
    public class HeaderFile
    {

        public int version { get; private set; }
        public int sub_version { get; private set; }

        public int model { get; private set; }
        public int model_real { get; private set; }

        public int dimension { get; private set; }
        public int DOF { get; private set; }
        
        //mesh
        public int number_nodes { get; private set; }
        public int number_beam { get; private set; }
        public int number_element { get; private set; }
        public int number_brick { get; private set; }

        public bool subsoil_member { get; private set; }
        public bool subsoil_surface { get; private set; }
        public int number_bondary_conditions { get; private set; }

        public bool nonlinearity_geometric { get; private set; }
        public bool nonlinearity_physical { get; private set; }
        public int order_calculation { get; private set; }
        public VelkaData.plate_theory plate_theory { get; private set; }


        public int exclude_member { get; private set; }
        public int plastic_hinge { get; private set; }

        public int nonlinearity_supports { get; private set; }

        public int contact_solids { get; private set; }
        public bool number_surfaces_types { get; private set; }
        public bool number_solids_types { get; private set; }

        public int number_support_parametrs { get; private set; }


        public HeaderFile()
        {
            // Packs the assembly version as major*100 + minor. For example, 3.12 gives 312.
            version = Convert.ToInt32(typeof(HeaderFile).Assembly.GetName().Version.Major) * 100 + Convert.ToInt32(typeof(HeaderFile).Assembly.GetName().Version.Minor);
            // Fixed constant that is not derived from the assembly.
            sub_version = 20231024;
        }


        

        public static HeaderFile Create(VelkaData VD, VelkaData.Analysis VDa)
        {
            var h = new HeaderFile();
            // model and model_real are stored as the hash codes of the enum values, not as the
            // enums themselves.
            h.model = VD.globalStructureSettings.model.GetHashCode();
            h.model_real = VD.globalStructureSettings.model_real.GetHashCode();
            h.dimension = VelkaData.GlobalStructureSettings.GetDimension(VD.globalStructureSettings.model);
            h.DOF       = VelkaData.GlobalStructureSettings.GetDOF(VD.globalStructureSettings.model);

            h.number_nodes   = VD.mesh.xyz.count;
            h.number_beam    = VD.mesh.elem1d.count;
            h.number_element = VD.mesh.elem2d.count;
            h.number_brick   = VD.mesh.elem3d.count;

            h.subsoil_member = VD.supports.member_subsoil.Count > 0;

            // True if any surface subsoil exists, or if the geotechnical settings are one of the
            // three listed types. Any other settings type, or null, adds nothing.
            h.subsoil_surface = VD.supports.surface_subsoil.Count > 0
                                || VDa.geotechnicalSettings is VelkaData.GeotechnicalSoilinSettings
                                || VDa.geotechnicalSettings is VelkaData.GeotechnicalPasternakSettings
                                || VDa.geotechnicalSettings is VelkaData.GeotechnicalAssignStiffnessSettings;

            // Holds a count of contact solid ids, not a yes/no flag.
            h.contact_solids = VD.solids.contactSolidIds.Count;


            // Always 0 in both factories.
            h.nonlinearity_supports = 0;

            // Only static analysis settings fill plate theory, calculation order and the
            // nonlinearity flags. Any other settings type leaves them as 0, false or the enum
            // default.
            if (VDa.settings is VelkaData.StaticAnalysisSettings  s)
            {
                h.plate_theory = s.plate_theory;
                h.order_calculation = s.geometric_nonlinearity.GetHashCode();
                // Geometric nonlinearity is flagged only when the order code exceeds 1. A code of
                // 1 gives false and 2 gives true.
                h.nonlinearity_geometric = s.geometric_nonlinearity.GetHashCode() > 1;
                h.nonlinearity_physical = s.Physical_nonlinearity();
            }

            return h;
        }




        /// <summary>
        /// Needs no supports or analysis, so subsoil flags, contact_solids and plate_theory stay at
        /// their defaults.
        /// </summary>
        public static HeaderFile Create(VelkaData.Mesh mesh, VelkaData.model_type model, VelkaData.model_type model_real)
        {
            var h = new HeaderFile();

            h.model = model.GetHashCode();
            h.model_real = model_real.GetHashCode();
            h.dimension = VelkaData.GlobalStructureSettings.GetDimension(model);
            h.DOF = VelkaData.GlobalStructureSettings.GetDOF(model);

            h.number_nodes    = mesh.xyz.count;
            h.number_beam     = mesh.elem1d.count;
            h.number_element  = mesh.elem2d.count;
            h.number_brick    = mesh.elem3d.count;

            h.nonlinearity_supports = 0;

            return h;
        }


        /// <summary>
        /// This is the only way to set number_support_parametrs, so call it after Create.
        /// </summary>
        public void SetNumberSupportParametrs(int number_support_parametrs) 
        {
            this.number_support_parametrs = number_support_parametrs;
        }





    }
}
