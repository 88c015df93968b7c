/*
 * Contract for an internal-forces EMD file. PrepareDocument takes a section id, and the three list
 * getters each take an optional section id that defaults to -1.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_InternalForcesEmdFile : IXEP_BaseEmdFile
    {
        void PrepareDocument(int sectionID);

        List<IXEP_EmdInternalForcesData> GetInternalForces(int sectionID = -1);

        List<IXEP_EmdInternalForcesData> GetInternalForcesLongterm(int sectionID = -1);

        List<IXEP_EmdLoadCasesData> GetLoadCases(int sectionID = -1);
    }
}
