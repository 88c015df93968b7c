/*
 * Builds a deformation surface load from its XML description. Every uniform entry, then every
 * linear entry, becomes a local force component appended to one list in input order. A null array
 * is skipped, so input with neither yields an empty list.
 */
using System;
using System.Collections.Generic;

namespace SolverM
{
public partial class VelkaData
    {
    [Serializable]
    public class SurfaceLoad_Deformation : SurfaceLoad_base
        {
        public List<SurfaceLoad_Force_base> components { get; private set; } = new List<SurfaceLoad_Force_base>();

        public SurfaceLoad_Deformation(SolverMi.XML.surface_deformation mf)
            {
            if (mf.uniform != null)
                {
                for (int i = 0; i < mf.uniform.Length; i++)
                    {
                    components.Add(new SurfaceLoad_uniform_force_local(mf.uniform[i]));
                    }
                }

            if (mf.linear_in != null)
                {
                for (int i = 0; i < mf.linear_in.Length; i++)
                    {
                    components.Add(new SurfaceLoad_linear_force_local(mf.linear_in[i]));
                    }
                }
            }
        }
    }
}
