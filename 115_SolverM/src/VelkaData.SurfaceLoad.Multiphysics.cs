/*
 * Declares a multiphysics surface load holding a heat component and a fluid component, each
 * settable only inside the class.
 */
using System;

namespace SolverM
{
public partial class VelkaData
{
    [Serializable]
    public partial class SurfaceLoad_Multiphysics : SurfaceLoad_base
    {
	public ComponentBase heat { get; private set; }
	public ComponentBase fluid { get; private set; }
    }
}
}
