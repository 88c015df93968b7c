/*
 * Builds a snow surface load from its XML description, turning each according-inclination entry
 * into a snow component in input order and passing the shared VelkaData to each. A null array
 * leaves the list empty.
 */
using System;
using System.Collections.Generic;

namespace SolverM
{
public partial class VelkaData
   {
    [Serializable]
    public class SurfaceLoad_Snow : SurfaceLoad_base
        {
        public List<SurfaceLoad_Snow_base> components { get; private set; } = new List<SurfaceLoad_Snow_base>();

        public SurfaceLoad_Snow(SolverMi.XML.surface_snow mf, VelkaData vd)
            {
            if (mf.according_inclination != null)
                {
                for (int i = 0; i < mf.according_inclination.Length; i++)
                    {
                    components.Add(new SurfaceLoad_accordingInclination_snow(mf.according_inclination[i], vd));
                    }
                }
            }
        }
    }
}
