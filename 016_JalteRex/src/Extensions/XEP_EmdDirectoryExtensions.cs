/*
 * Pairs each internal-forces entry for a section with the load combination at the same position in
 * the load file. Zip stops at the shorter list, so unmatched trailing entries of either list are
 * dropped. sectionID is passed through unchanged and defaults to -1.
 */
using System.Collections.Generic;
using System.Linq;
using JalteRex.EmdData.Interface;
using JalteRex.EmdDirectory.Interface;

namespace JalteRex.Extensions
{
    public static class XEP_EmdDirectoryExtensions
    {
        public static IEnumerable<KeyValuePair<IXEP_EmdInternalForcesData, IXEP_EmdLoadCombiData>>
            ZipInternalForceAndLoad(this IXEP_EmdDirectory emdDir, int sectionID = -1)
        {
            List<IXEP_EmdInternalForcesData> internalForces = emdDir.InternalForcesFile.GetInternalForces(sectionID);
            List<IXEP_EmdLoadCombiData> loads = emdDir.LoadFile.GetLoad();

            return internalForces.Zip(loads, (first, second) => new KeyValuePair<IXEP_EmdInternalForcesData, IXEP_EmdLoadCombiData>(first, second));
        }
    }
}
