/*
 * EMD file contract that returns load-combination data as a list.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_LoadEmdFile : IXEP_BaseEmdFile
    {
        List<IXEP_EmdLoadCombiData> GetLoad();
    }
}
