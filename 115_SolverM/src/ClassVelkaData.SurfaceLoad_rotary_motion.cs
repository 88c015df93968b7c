/*
 * Wraps each rotary_motion entry of a parsed XML surface rotary motion in one
 * Surface_rotary_motion_base component, in array order; a null array leaves the list empty.
 */
namespace SolverM;

public partial class VelkaData
{
    [Serializable]
    public class SurfaceLoad_rotary_motion : SurfaceLoad_base
    {
        public List<SurfaceLoad_rotary_motion_base> components { get; private set; } = new List<SurfaceLoad_rotary_motion_base>();
        public SurfaceLoad_rotary_motion(SolverMi.XML.surface_rotary_motion mrm)
            : base()
        {
            if (mrm.rotary_motion != null)
                for (int i = 0; i < mrm.rotary_motion.Length; i++)
                {
                    components.Add(new Surface_rotary_motion_base(mrm.rotary_motion[i]));
                }
        }
    }
}
