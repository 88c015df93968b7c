using System;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Material
        {
            /// <summary>
            /// What FemPnLin needs to size the state values of a material: its code is the material
            /// label used in the PNL_INB file (the class name in capitals, e.g.
            /// MATERIAL_ISOTROPIC_DAMAGE_MAZARS), and four integer parameters: the number of
            /// nodes of the material's stress-strain diagram, the linear type, the creep flag and
            /// the chain size (0 here; the caller puts the visco chain size there).
            /// </summary>
            static void GetDataForFemPnLinStateValue(Material material, out string nonlinearityCode, out int[] parameters)
            {
                nonlinearityCode = material?.GetType().Name.ToUpperInvariant() ?? "";
                int diagramNodes = 0;
                var diagramProperty = material?.GetType().GetProperty("diagram");
                if (diagramProperty?.GetValue(material) is Function f)
                    diagramNodes = f.nodes?.Count ?? 0;
                parameters = new int[4]
                {
                    diagramNodes,
                    (int)(material?.linear_type ?? e_linear_type.Linear),
                    material?.creep == true ? 1 : 0,
                    0,
                };
            }
        }
    }
}
