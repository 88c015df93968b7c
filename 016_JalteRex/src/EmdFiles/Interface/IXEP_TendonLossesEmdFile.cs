/*
 * Tendon losses file contract that returns one list of tendon loss data.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_TendonLossesEmdFile : IXEP_BaseEmdFile
    {
        List<IXEP_EmdTendonLossesData> GetTendonLosses();
    }
}
