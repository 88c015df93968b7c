/*
 * A stream-loaded file exposing a single buckling system data object.
 */
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_BucklingSystemEmdFile:IXEP_BaseEmdFile
    {
        IXEP_EmdBucklingSystemData GetBucklingSystemData();
    }
}
