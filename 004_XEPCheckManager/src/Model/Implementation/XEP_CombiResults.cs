/*
 * Keeps combination results keyed by internal-force record ID. CreateFrom rebuilds the dictionary
 * from paired force and load lists, and UpdateChecks then gives each combination one check result
 * per check. ClearCheckValues resets the computed values, and Extreme picks the combination with
 * the largest CheckValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XEP_CheckManager.Model.Interfaces;
using PrideLor.Exceptions;
using PrideLor.Math;
using JalteRex.EmdData.Interface;
using XEP_SectionCheckInterfaces.Sdf;


namespace XEP_CheckManager.Model.Implementation
{
    class XEP_CombiResults : IXEP_CombiResults
    {
		public XEP_CombiResults()
		{
			Items = new Dictionary<int, IXEP_OneCombiResult>();
		}
        public Dictionary<int, IXEP_OneCombiResult> Items { get; set; }

        public void CreateFrom(List<IXEP_EmdInternalForcesData> forceInfo, List<IXEP_EmdLoadCombiData> loadInfo)
        {
            // Vymazu kolekci;

            Items.Clear();

            // Naplnim kolekci

            if (forceInfo == null || loadInfo == null) return;

            // The condition is true when the counts differ; the loop below pairs the two lists by
            // index.
            XEP_Exceptions.CheckBool<NotImplementedException>(XEP_CheckManager.ResTrans.Language.SIZES_HAVE_TO_BE_SAME, !(forceInfo.Count == loadInfo.Count));

            for (int i = 0; i < forceInfo.Count; i++)
            {
                // Only records with IsCritical equal to 1 are kept, so flags 1, 0, 1 yield two
                // entries.
                if(forceInfo[i].IsCritical == 1)
                {
                    IXEP_OneCombiResult oneCombi = Infrastructure.XEP_CheckManagerFactory.CreateOneCombiResult();
                    oneCombi.CreateFrom(forceInfo[i], loadInfo[i]);
                    // A repeated ID overwrites the earlier entry.
                    Items[forceInfo[i].ID] = oneCombi;
                }
            }
        }

        public IXEP_OneCombiResult Extreme()
        {
            return XEP_MathUtils.FindMaxValue<IXEP_OneCombiResult>(Items.Values.ToList(), (IXEP_OneCombiResult item) => item.CheckValue);
        }

        public void UpdateChecks(IEnumerable<KeyValuePair<int, IXEP_SDFCheckInfo>> checks)
        {
            // Update checks all combinations with checks names

            foreach (IXEP_OneCombiResult oneCombi in Items.Values)
            {
                // Clearing first means a second call does not duplicate results; checks is
                // enumerated once per combination.
                oneCombi.Items.Clear();

                foreach(KeyValuePair<int, IXEP_SDFCheckInfo> check in checks)
                {
                    IXEP_OneCheckResult result = Infrastructure.XEP_CheckManagerFactory.CreateOneCheckResult();

                    result.CreateFrom(check.Value);
                    // Runs after CreateFrom and shares the combination's Force instance instead of
                    // copying it.
                    result.UpdateCombiData(oneCombi);

                    oneCombi.Items.Add(result);
                }
            }
        }

        public void ClearCheckValues()
        {
            foreach (IXEP_OneCombiResult oneCombi in Items.Values)
            {
                // Keys, forces, loads and check lists remain; in each check result only CheckValue
                // is reset.
                oneCombi.CheckValue = 0;
                oneCombi.IsCalculated = false;
                oneCombi.IsExtreme = false;

                foreach (IXEP_OneCheckResult result in oneCombi.Items)
                {
                    result.CheckValue = 0;
                }
            }
        }
    }
}
