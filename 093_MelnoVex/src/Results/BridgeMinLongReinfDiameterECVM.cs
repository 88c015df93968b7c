/*
 * Result line for the bridge minimum longitudinal reinforcement diameter check; it adds nothing of
 * its own and hands the measured, limit and check values and the item to the base with the fixed
 * check type.
 */
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public class BridgeMinLongReinfDiameterECVM : OneDetailingRulesLineVM
    {
        public BridgeMinLongReinfDiameterECVM(double value,
                                            double limitValue,
                                            double checkValue,
                                            DetailingItemVM itemVM)
            : base(value, limitValue, checkValue, EDetailingRuleCheckType.eBridgeMinLongReinfDiameter, itemVM)
        { }
    }
}
