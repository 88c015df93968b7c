/*
 * Folds the results of one calculated load combination into two shared tables: the per-combination
 * results and the per-check results. Both tables are created empty in the constructor and must
 * already hold an entry for the incoming combination ID, or the update does nothing. For each
 * result, the combination's check items are overwritten, the governing item and the governing
 * combination are flagged, and then every check's value is rebuilt as its maximum over all
 * combinations. A single check is then flagged as the overall extreme.
 */
using System;
using System.Linq;
using XEP_CheckManager.Model.Interfaces;
using PrideLor.Math;
using PrideLor.Services;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Input;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_CheckManager.Model.Infrastructure;
using PrideLor.Checkers;
using PrideLor.Exceptions;
using XEP_SectionCheckInterfaces.Extensions;

namespace XEP_CheckManager.Model.Implementation
{
    class XEP_CheckResultManager : IXEP_CheckResultManager
    {
        private readonly IXEP_DialogService m_diaSer;

        public XEP_CheckResultManager(IXEP_DialogService diaSer)
        {
            m_diaSer = diaSer;
            ResultsCombi = XEP_CheckManagerFactory.CreateCombiResults();
            ResultsChecks = XEP_CheckManagerFactory.CreateCheckResults();
        }

        #region public properties

        public IXEP_CombiResults ResultsCombi { get; set; }

        public IXEP_CheckResults ResultsChecks { get; set; }

        #endregion

        public void SubcscribeOneCheckEnd(IXEP_SDFCalcResults results, params int[] selectedClcID)
        {
            // The combination ID is read from the first map entry only, so every entry is treated
            // as belonging to that combination. An empty map makes First throw.
            var id = results.ResultsMap.First().Key.Context.CombiID;
            if (ResultsCombi.Items.ContainsKey(id))
            {
                var comRes = ResultsCombi.Items[id];
                comRes.CheckValue = results.GetOrderedResults().First().CheckValue.CheckCheckValue();
                comRes.IsCalculated = true;
                comRes.IsExtreme = false;

                // Each item is reset to 0 and then takes the value of the first result whose ClcID
                // matches. An item with no match stays at 0 but is still marked calculated. A
                // throw during one comparison is shown in a dialog, and the scan moves on to the
                // next result.
                foreach (var item in comRes.Items)
                {
                    item.CheckValue = 0;
                    item.IsCalculated = true;
                    item.IsExtreme = false;
                    foreach (var oneRes in results.ResultsMap.Values)
                    {
                        try
                        {
                            if (oneRes.ResID.Context.ClcID == item.ClcID)
                            {
                                item.CheckValue = oneRes.CheckValue.CheckCheckValue();
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            m_diaSer.ShowException(ex);
                        }
                    }
                }

                foreach (var item in comRes.Items)
                {
                    item.IsExtreme = false;
                }
                var extremeInCombiItem = comRes.Extreme();
                extremeInCombiItem.IsExtreme = true;

                // All combination flags are cleared so that only the new overall extreme stays
                // flagged.
                foreach (var item in ResultsCombi.Items.Values)
                {
                    item.IsExtreme = false;
                }
                var extremeCombiItem = ResultsCombi.Extreme();
                extremeCombiItem.IsExtreme = true;

                // Check values restart at 0 so they are rebuilt from every combination, not just
                // the one that arrived.
                foreach (var check in ResultsChecks.Items)
                {
                    check.IsExtreme = false;
                    check.CheckValue = 0;
                    check.IsCalculated = true;
                }

                foreach (var check in ResultsChecks.Items)
                {
                    foreach (var resCombi in ResultsCombi.Items.Values)
                    {
                        foreach (var resInCombi in resCombi.Items)
                        {
                            // With a 1e-06 tolerance, an equal value does not replace the stored
                            // one, so a tie keeps the earlier combination. For example, ClcID 3
                            // with values 0.4 in A and 0.7 in B ends at 0.7 with B's data. If all
                            // values are 0, the zero clause lets each combination overwrite the
                            // data, so the last one iterated wins.
                            if ( check.ClcID == resInCombi.ClcID  &&
                                 (XEP_MathUtils.IsGreaterThan(resInCombi.CheckValue, check.CheckValue, 1e-06) ||
                                  (check.CheckValue == 0 && resInCombi.CheckValue == 0) ) )
                            {
                                check.CheckValue = resInCombi.CheckValue;
                                check.UpdateCombiData(resCombi);
                            }
                        }
                    }
                }

                var extremeCheck = ResultsChecks.Extreme(null);
                // A zero maximum means nothing exceeded 0, so the search is repeated over the
                // selected IDs only. A call without IDs passes an empty array and skips this.
                if (extremeCheck.CheckValue == 0 && selectedClcID != null && selectedClcID.Count() > 0)
                {
                    extremeCheck = ResultsChecks.Extreme(selectedClcID);
                }
                extremeCheck.IsExtreme = true;
            }
        }

        /// <summary>
        /// Enumerable.Max throws on an empty list, so the items must already exist.
        /// </summary>
        public double MaxCheckValue()
        {
            var value = ResultsChecks.Items.Max(item => item.CheckValue);
            return value;
        }

        public void ClearCheckValues()
        {
            ResultsCombi.ClearCheckValues();
            ResultsChecks.ClearCheckValues();
        }
    }
}
