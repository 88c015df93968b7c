/*
 * Setup EMD file contract that returns its setup data as one object.
 */
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_SetupEmdFile : IXEP_BaseEmdFile
    {
        IXEP_EmdSetupData GetSetupData();
    }
}
