/*
 * Collects the mass components of a surface load from a parsed XML element into one list. Eight
 * optional arrays are read in a fixed order, so the list is grouped by kind and does not follow
 * document order; a null array adds nothing. The non-local linear, 3-node and radial kinds also
 * receive the owning VelkaData, while the local kinds and uniform_mass are built from their XML
 * entry alone.
 */
using static SolverMc.Functions;

namespace SolverM;

public partial class VelkaData
{
    [Serializable]
    public class SurfaceLoad_Mass : SurfaceLoad_base
    {
        /// <summary>
        /// Filled only by the constructor, so a load with none of the eight arrays ends up with an
        /// empty list, not null.
        /// </summary>
        public List<SurfaceLoad_Mass_base> components { get; private set; } = new List<SurfaceLoad_Mass_base>();
        public SurfaceLoad_Mass(SolverMi.XML.surface_mass mf, VelkaData vd) : base()
        {
            // Local linear entries come first in the list, then the non-local linear ones, and so
            // on in the order of these blocks.
            if (mf.linear_in_local_mass != null)
            {
                for (int i = 0; i < mf.linear_in_local_mass.Length; i++)
                {
                    components.Add(new SurfaceLoad_linear_mass_local(mf.linear_in_local_mass[i]));
                }
            }
            if (mf.linear_in_mass != null)
            {
                for (int i = 0; i < mf.linear_in_mass.Length; i++)
                {
                    components.Add(new SurfaceLoad_linear_mass(mf.linear_in_mass[i], vd));
                }
            }
            if (mf.linear_3nodes_local_mass != null)
            {
                for (int i = 0; i < mf.linear_3nodes_local_mass.Length; i++)
                {
                    components.Add(new SurfaceLoad_linear_mass_3nodes_local(mf.linear_3nodes_local_mass[i]));
                }
            }
            if (mf.linear_3nodes_mass != null)
            {
                for (int i = 0; i < mf.linear_3nodes_mass.Length; i++)
                {
                    components.Add(new SurfaceLoad_linear_mass_3nodes(mf.linear_3nodes_mass[i], vd));
                }
            }
            if (mf.radial_local_mass != null)
            {
                for (int i = 0; i < mf.radial_local_mass.Length; i++)
                {
                    components.Add(new SurfaceLoad_radial_mass_local(mf.radial_local_mass[i]));
                }
            }
            if (mf.radial_mass != null)
            {
                for (int i = 0; i < mf.radial_mass.Length; i++)
                {
                    components.Add(new SurfaceLoad_radial_mass(mf.radial_mass[i], vd));
                }
            }
            if (mf.uniform_local_mass != null)
            {
                for (int i = 0; i < mf.uniform_local_mass.Length; i++)
                {
                    components.Add(new SurfaceLoad_uniform_local_mass(mf.uniform_local_mass[i]));
                }
            }
            if (mf.uniform_mass != null)
            {
                for (int i = 0; i < mf.uniform_mass.Length; i++)
                {
                    components.Add(new SurfaceLoad_uniform_mass(mf.uniform_mass[i]));
                }
            }
        }

    }
}
