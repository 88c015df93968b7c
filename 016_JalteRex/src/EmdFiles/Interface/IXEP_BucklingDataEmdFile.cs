/*
 * Buckling data per section, either all sections in a dictionary keyed by int id or one section by
 * id.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_BucklingDataEmdFile : IXEP_BaseEmdFile
    {
        Dictionary<int, IXEP_EmdBucklingDataSection> GetAllSectionBucklingData();
        IXEP_EmdBucklingDataSection GetSectionBucklingData(int sectionId);
    }
}
