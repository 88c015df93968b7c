/*
 * Result line for the bridge minimum total longitudinal reinforcement area check; it takes no item
 * and gives the base a new DetailingItemVM(0).
 */
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public class BridgeMinTotalLongReinfAsECVM : OneDetailingRulesLineVM
    {
        public BridgeMinTotalLongReinfAsECVM(double value, double limitValue, double checkValue)
            : base(value, limitValue, checkValue, EDetailingRuleCheckType.eBridgeMinTotalLongReinfAs, new DetailingItemVM(0))
        { }
    }
}
