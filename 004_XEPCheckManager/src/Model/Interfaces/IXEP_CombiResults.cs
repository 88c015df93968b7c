/*
 * Contract for combination results kept in a dictionary keyed by integer ID. They are built from
 * paired force and load lists, filled with check results per check, reset, and queried for the
 * extreme combination.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;
using XEP_SectionCheckInterfaces.Sdf;


namespace XEP_CheckManager.Model.Interfaces
{
    /// <summary>
    /// Pole výsledků oučinitelů využitý v kony.
    /// </summary>
    public interface IXEP_CombiResults
    {
        IXEP_OneCombiResult Extreme();

        Dictionary<int, IXEP_OneCombiResult> Items { get; }

        void CreateFrom(List<IXEP_EmdInternalForcesData> forceInfo, List<IXEP_EmdLoadCombiData> loadInfo);

        void UpdateChecks(IEnumerable<KeyValuePair<int, IXEP_SDFCheckInfo>> checks);

        void ClearCheckValues();
    }
}
