/*
 * SLS internal-forces contract. PrepareDocument takes a section id, and GetInternalForces takes
 * one that defaults to -1.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_SLSInternalForcesEmdFile : IXEP_BaseEmdFile
    {
        void PrepareDocument(int sectionID);

        List<IXEP_EmdSLSInternalForcesData> GetInternalForces(int sectionID = -1);
    }
}
