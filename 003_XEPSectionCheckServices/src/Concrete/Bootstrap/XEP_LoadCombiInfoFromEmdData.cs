using System.Linq;
using System.Collections.Generic;

using JalteRex.EmdData.Interface;
using JalteRex.Extensions;
using JalteRex.EmdDirectory.Interface;

using XEP_SectionCheckInterfaces.Sdf;

using XEP_SectionCheckServices.Abstract.Bootstrap;
using XEP_SectionCheckServices.Entities;

namespace XEP_SectionCheckServices.Concrete.Bootstrap
    {
    /// <summary>
    /// Concrete implementation of Load combinations info from emd data service.
    /// </summary>
    public class XEP_LoadCombiInfoFromEmdData : IXEP_LoadCombiInfoFromEmdData
        {
        /// <summary>
        /// Store combination names and ids from EMD into the provided <see cref="IXEP_SDFCalcCheckSettings"/> service class.
        /// </summary>
        /// <param name="emdDirService">The EMD directory service as a source.</param>
        /// <param name="settingService">The settings service as a target.</param>
        public void Load(IXEP_EmdDirectory emdDirService, IXEP_SDFCalcCheckSettings settingService)
            {
            // Store data from the EMD to the settings
            List<IXEP_CombiInfo> combiInfo = new List<IXEP_CombiInfo>();
            // Pairs each internal forces record with its load combination; -1 is passed through as
            // it stands.
            IEnumerable<KeyValuePair<IXEP_EmdInternalForcesData, IXEP_EmdLoadCombiData>> output = emdDirService.ZipInternalForceAndLoad(-1);
            foreach (KeyValuePair<IXEP_EmdInternalForcesData, IXEP_EmdLoadCombiData> item in output)
                {
                // Only combinations flagged critical, with a value of exactly 1, are kept.
                if (item.Key.IsCritical == 1)
                    {
                    XEP_CombiInfo newCombi = new XEP_CombiInfo(item.Key.ID, item.Key.Name(), item.Value.CombiType);
                    combiInfo.Add(newCombi);
                    }
                }

            // Replaces the whole list, so combinations from an earlier load do not stay behind.
            settingService.CombiInfo = combiInfo;
            }
        }
    }
