/*
 * A stream-loaded file giving all basic reinforcement entries as a list, or the entry for one
 * section id.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Inputs;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_BasicReinfEmdFile:IXEP_BaseEmdFile
    {
        List<IXEP_BasicReinfIO> GetBasicReinforcements();
        IXEP_BasicReinfIO GetBasicReinforcementForSection(int sectionID);
    }
}
