/*
 * Tendon stresses file contract that returns one list of tendon stress data.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_TendonStressesEmdFile : IXEP_BaseEmdFile
    {
        List<IXEP_EmdTendonStressData> GetTendonStresses();
    }
}
