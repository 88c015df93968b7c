/*
 * Tendon EMD file contract that returns tendon bar data as a list.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_TendonEmdFile : IXEP_BaseEmdFile
    {
        List<IXEP_EmdTendonData> GetTendonBars();
    }
}
