/*
 * Setup NA23 EMD file contract that returns one IXEP_EmdSetupNA23Data object.
 */
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_SetupNA23EmdFile : IXEP_BaseEmdFile
    {
        IXEP_EmdSetupNA23Data GetSetupNAData();
    }
}
