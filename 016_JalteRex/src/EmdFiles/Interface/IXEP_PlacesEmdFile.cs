/*
 * Contract for a places EMD file: the sequence of section data, the section count, and a section's
 * position by id.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_PlacesEmdFile : IXEP_BaseEmdFile
    {
        IEnumerable<IXEP_EmdSectionData> GetSectionsData();
        int GetSectionCount();
        double GetSectionPos(int sectionID);
    }
}
