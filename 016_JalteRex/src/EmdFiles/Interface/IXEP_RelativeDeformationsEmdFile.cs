/*
 * Relative-deformations EMD file contract. PrepareDocument takes a section id, and GetDeformations
 * takes one that defaults to -1.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_RelativeDeformationsEmdFile : IXEP_BaseEmdFile
    {
        void PrepareDocument(int sectionID);

        List<IXEP_EmdDeformationsData> GetDeformations(int sectionID = -1);
    }
}
