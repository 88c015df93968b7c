/*
 * Carries combination rule data in one of two forms, chosen by the constructor: permanent and
 * variable load case lists, or a single rules string.
 */
using System.Collections.Generic;

namespace MelnoVex.Results
{
    public class CombinationRulesDataVM
    {
        public CombinationRulesDataVM(List<TimePointPermLcInfoVM> permLCs, List<TimePointPermLcInfoVM> varLCs)
        {
            PermLCs = permLCs;
            VarLCs = varLCs;
            CombinationRulesReinforcedCss = string.Empty;
        }
        /// <summary>
        /// This form leaves both lists null rather than empty, while the list form sets the string
        /// to empty. Readers must therefore test PermLCs and VarLCs for null.
        /// </summary>
        public CombinationRulesDataVM(string combinationRulesReinforcedCss)
        {
            CombinationRulesReinforcedCss = combinationRulesReinforcedCss;
            PermLCs = null;
            VarLCs = null;
        }

        #region Properties
        public List<TimePointPermLcInfoVM> PermLCs { get; private set; }
        public List<TimePointPermLcInfoVM> VarLCs { get; private set; }
        public string CombinationRulesReinforcedCss { get; private set; }
        #endregion
    }
}
