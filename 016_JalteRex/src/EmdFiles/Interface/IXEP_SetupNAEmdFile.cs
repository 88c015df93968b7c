/*
 * Setup NA EMD file contract that returns one IXEP_EmdSetupNAData object.
 */
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_SetupNAEmdFile : IXEP_BaseEmdFile
    {
        IXEP_EmdSetupNAData GetSetupNAData();
    }
}
