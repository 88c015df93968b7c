/*
 * A stream-loaded file giving beam-in-section data looked up by section id.
 */
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_BeamMappingEmdFile :IXEP_BaseEmdFile
    {
        IXEP_EmdBeamInSectionData GetBeamInSectionData(int sectionID);
    }
}
