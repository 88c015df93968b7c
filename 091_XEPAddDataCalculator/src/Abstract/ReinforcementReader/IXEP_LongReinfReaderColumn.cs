/*
 * Turns a collection of bar inputs for a column into a single string.
 */
using System;
using System.Collections.Generic;
using JalteRex.EmdData.Inputs;

namespace XEP_AddDataCalculator.Abstract.ReinforcementReader
{
    public interface IXEP_LongReinfReaderColumn
    {
        String Read(ICollection<IXEP_BarIO> barsIO);
    }
}
