/*
 * Builds the temperature components of a surface load from a parsed XML element. Four optional
 * arrays are read in a fixed order: uniform local, 3-node linear local, linear-in local, then
 * radial local. Each XML entry becomes one component built from that entry alone, a null array
 * adds nothing, and the list starts empty.
 */
using static SolverMc.Functions;

namespace SolverM;

public partial class VelkaData
{
    [Serializable]
    public class SurfaceLoad_Temperature : SurfaceLoad_base
    {
        public List<SurfaceLoad_Temperature_base> components { get; private set; } = new List<SurfaceLoad_Temperature_base>();
        /// <summary>
        /// The list order follows these four blocks, not the order of the XML document.
        /// </summary>
        public SurfaceLoad_Temperature(SolverMi.XML.surface_temperature mf) : base()
        {
            if (mf.uniform_local_temperature != null)
            {
                for (int i = 0; i < mf.uniform_local_temperature.Length; i++)
                {
                    components.Add(new SurfaceLoad_temperature_uniform_local(mf.uniform_local_temperature[i]));
                }
            }
            if (mf.linear_3nodes_local_temperature != null)
            {
                for (int i = 0; i < mf.linear_3nodes_local_temperature.Length; i++)
                {
                    components.Add(new SurfaceLoad_temperature_3nodes_linear_local(mf.linear_3nodes_local_temperature[i]));
                }
            }
            if (mf.linear_in_local_temperature != null)
            {
                for (int i = 0; i < mf.linear_in_local_temperature.Length; i++)
                {
                    components.Add(new SurfaceLoad_temperature_linear_local(mf.linear_in_local_temperature[i]));
                }
            }
            if (mf.radial_local_temperature != null)
            {
                for (int i = 0; i < mf.radial_local_temperature.Length; i++)
                {
                    components.Add(new SurfaceLoad_radial_temperature_local(mf.radial_local_temperature[i]));
                }
            }
        }
    }
}
