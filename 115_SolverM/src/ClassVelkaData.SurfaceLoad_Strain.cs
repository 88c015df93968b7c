/*
 * Builds the strain components of a surface load from a parsed XML element. Four optional arrays
 * are read in a fixed order: uniform local strain, 3-node local strain, linear-in local strain,
 * then uniform local precamber. Null arrays are skipped, so the list can be empty but is never
 * null.
 */
using static SolverMc.Functions;

namespace SolverM;

public partial class VelkaData
{
    [Serializable]
    public class SurfaceLoad_Strain : SurfaceLoad_base
    {
        public List<SurfaceLoad_Strain_base> components { get; private set; } = new List<SurfaceLoad_Strain_base>();
        public SurfaceLoad_Strain(SolverMi.XML.surface_strain ss) : base()
        {
            if (ss.uniform_local_strain != null)
            {
                for (int i = 0; i < ss.uniform_local_strain.Length; i++)
                {
                    components.Add(new SurfaceLoad_strain_uniform_local(ss.uniform_local_strain[i]));
                }
            }
            if (ss.linear_3nodes_local_strain != null)
            {
                for (int i = 0; i < ss.linear_3nodes_local_strain.Length; i++)
                {
                    components.Add(new SurfaceLoad_strain_uniform_local_3nodes(ss.linear_3nodes_local_strain[i]));
                }
            }
            if (ss.linear_in_local_strain != null)
            {
                for (int i = 0; i < ss.linear_in_local_strain.Length; i++)
                {
                    components.Add(new SurfaceLoad_strain_uniform_local_linear(ss.linear_in_local_strain[i]));
                }
            }

            // Precamber entries go into the same components list as the strains and come after all
            // of them.
            if (ss.uniform_local_precamber != null)
            {
                for (int i = 0; i < ss.uniform_local_precamber.Length; i++)
                {
                    components.Add(new SurfaceLoad_precamber_uniform_local(ss.uniform_local_precamber[i]));
                }
            }
        }
    }
}
