/*
 * Contract for an EMD file that yields its load cases as an enumerable sequence.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_ListOfLoadCasesEmdFile : IXEP_BaseEmdFile
    {
        IEnumerable<IXEP_EmdListOfLoadCasesData> GetLoadCases();
    }
}
