/*
 * Builds a ponding surface load from its XML description, turning each uniform entry into a
 * ponding component in input order. A null uniform array leaves the component list empty.
 */
using System;
using System.Collections.Generic;

namespace SolverM
{
public partial class VelkaData
    {
    [Serializable]
    public class SurfaceLoad_Ponding : SurfaceLoad_base
        {
        public List<SurfaceLoad_Ponding_base> components { get; private set; } = new List<SurfaceLoad_Ponding_base>();

        public SurfaceLoad_Ponding(SolverMi.XML.surface_ponding mf)
            {
            if (mf.uniform != null)
                {
                for (int i = 0; i < mf.uniform.Length; i++)
                    {
                    components.Add(new SurfaceLoad_uniform_ponding(mf.uniform[i]));
                    }
                }
            }
        }
    }
}
