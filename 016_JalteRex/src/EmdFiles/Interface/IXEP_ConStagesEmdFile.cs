/*
 * A stream-loaded file returning its IXEP_EmdConStagesData entries as a list.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_ConStagesEmdFile:IXEP_BaseEmdFile
    {
        List<IXEP_EmdConStagesData> GetConStages();
    }
}
