/*
 * Contract for a list of check results built from pairs of ID and check info. Extreme accepts any
 * number of calculation IDs, and ClearCheckValues resets the computed values.
 */
using System.Collections.Generic;
using XEP_SectionCheckInterfaces.Sdf;

namespace XEP_CheckManager.Model.Interfaces
{
    /// <summary>
    /// Pole výsledků oučinitelů využitý v kony.
    /// </summary>
    public interface IXEP_CheckResults
    {
        IXEP_OneCheckResult Extreme(params int[] selectedClcID);

        void ClearCheckValues();

        void CreateFrom(IEnumerable<KeyValuePair<int, IXEP_SDFCheckInfo>> checks);

        List<IXEP_OneCheckResult> Items { get; }
    }
}
