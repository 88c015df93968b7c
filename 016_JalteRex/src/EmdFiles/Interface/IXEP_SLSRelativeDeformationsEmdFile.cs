/*
 * SLS relative deformations contract. Unlike the SLS deformations file, its GetDeformations takes
 * only a section id, defaulting to -1.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_SLSRelativeDeformationsEmdFile : IXEP_BaseEmdFile
    {
        void PrepareDocument(int sectionID);

        List<IXEP_EmdSLSDeformationsData> GetDeformations(int sectionID = -1);
    }
}
