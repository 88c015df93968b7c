/*
 * Holds one result per check, rebuilt from check descriptions, reset to zero between calculations,
 * and searched for the largest check value, either over all items or over a chosen set of ClcIDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XEP_CheckManager.Model.Infrastructure;
using XEP_CheckManager.Model.Interfaces;
using PrideLor.Extensions;
using PrideLor.Math;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_CheckManager.Model.Implementation
{
    class XEP_CheckResults : IXEP_CheckResults
    {
        public XEP_CheckResults()
        {
            Items = new List<IXEP_OneCheckResult>();
        }

        IXEP_OneCheckResult IXEP_CheckResults.Extreme(params int[] selectedClcID)
        {
            if (selectedClcID == null || selectedClcID.Count() == 0)
                return Items.ToList().FindMaxValue(item => item.CheckValue);
            else
            {
                // Unselected items score -1, so any selected item with a value of 0 or more
                // outranks them.
                double negativeValue = -1;
                return Items.ToList().FindMaxValue(item => selectedClcID.Contains(item.ClcID) ? item.CheckValue : negativeValue);
                }
        }

        public void ClearCheckValues()
        {
            foreach (var item in Items)
            {
                // Resets the values but keeps the items, so their ClcIDs stay available for the
                // next calculation.
                item.CheckValue = 0;
                item.IsCalculated = false;
                item.IsExtreme = false;
            }
        }

        public void CreateFrom(IEnumerable<KeyValuePair<int, IXEP_SDFCheckInfo>> checks)
        {
            // Clearing first makes a repeat call replace the list rather than append to it. Only
            // the dictionary values are used, in enumeration order, and the keys are ignored.
            Items.Clear();
            foreach (var item in checks)
            {
                var res = XEP_CheckManagerFactory.CreateOneCheckResult();
                res.CreateFrom(item.Value);
                Items.Add(res);
            }
        }

        #region public properties

        public List<IXEP_OneCheckResult> Items { get; set; }
        #endregion
    }
}
