/*
 * A file with a per-section PrepareDocument step. GetDeformations uses -1 as the section id when
 * none is given.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_DeformationsEmdFile:IXEP_BaseEmdFile
    {
        void PrepareDocument(int sectionID);
        List<IXEP_EmdDeformationsData> GetDeformations(int sectionID = -1);
    }
}
