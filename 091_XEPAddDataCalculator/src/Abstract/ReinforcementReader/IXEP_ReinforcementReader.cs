/*
 * Reads a reinforcement EMD file into a reinforcement result, with the member type passed
 * alongside the file.
 */
using GalnoNo.Abstract.Results;
using JalteRex.EmdFiles.Interface;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace XEP_AddDataCalculator.Abstract.ReinforcementReader
{
    public interface IXEP_ReinforcementReader
    {
        IXEP_ReinforcementResult Read(IXEP_ReinforcementEmdFile reinforcementFile, XEP_eMemberType memType);
    }
}
