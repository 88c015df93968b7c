/*
 * SLS deformations contract. PrepareDocument takes a section id, and GetDeformations takes a
 * section id and an internal-forces id, both defaulting to -1.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_SLSDeformationsEmdFile : IXEP_BaseEmdFile
    {
        void PrepareDocument(int sectionID);

        List<IXEP_EmdSLSDeformationsData> GetDeformations(int sectionID = -1, int internalForcesID = -1);
    }
}
