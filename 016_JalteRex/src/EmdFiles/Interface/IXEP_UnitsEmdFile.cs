/*
 * Units file contract that gives a read-only map from string keys to UnitInfo.
 */
using System.Collections.Generic;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_UnitsEmdFile : IXEP_BaseEmdFile
    {
        IReadOnlyDictionary<string, UnitInfo> GetUnitMappings();
    }
}
