/*
 * Six settable internal force components, with CreateFrom copying them from an EMD internal-force
 * record.
 */
using JalteRex.EmdData.Interface;

namespace XEP_CheckManager.Model.Interfaces
{
    public interface IXEP_Force
    {
        double N { get; set; }

        double My { get; set; }

        double Mz { get; set; }

        double Mx { get; set; }

        double Vy { get; set; }

        double Vz { get; set; }

        void CreateFrom(IXEP_EmdInternalForcesData load);
    }
}
