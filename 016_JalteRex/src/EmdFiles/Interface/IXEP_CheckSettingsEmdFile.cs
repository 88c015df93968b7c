/*
 * A stream-loaded file exposing a single check settings data object.
 */
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_CheckSettingsEmdFile : IXEP_BaseEmdFile
    {
        IXEP_EmdCheckSettingsData GetCheckSettingsData();
    }
}
