/*
 * Result line for the bridge maximum longitudinal reinforcement spacing check, passed to the base
 * with that fixed check type.
 */
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public class BridgeMaxLongReinfSpacingECVM : OneDetailingRulesLineVM
    {
        public BridgeMaxLongReinfSpacingECVM(double value, double limitValue, double checkValue, DetailingItemVM itemVM)
            :base(value, limitValue, checkValue, EDetailingRuleCheckType.eBridgeMaxLongReinfSpacing, itemVM)

        { }
    }
}
