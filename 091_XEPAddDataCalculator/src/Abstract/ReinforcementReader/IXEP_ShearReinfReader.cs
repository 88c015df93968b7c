/*
 * Turns one stirrup zone input into a single string.
 */
using System;
using JalteRex.EmdData.Inputs;

namespace XEP_AddDataCalculator.Abstract.ReinforcementReader
{
    public interface IXEP_ShearReinfReader
    {
        String Read(IXEP_StirrupZoneIO zoneIO);
    }
}
