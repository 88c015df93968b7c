/*
 * Result line for the minimum column longitudinal bar diameter; the value, limit, check value and
 * item go to the base with the fixed check type, and national variants derive from it.
 */
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public class MinColumnLongReinfDiameterECVM : OneDetailingRulesLineVM
    {
        public MinColumnLongReinfDiameterECVM(double value,
                                              double limitValue,
                                              double checkValue,
                                              DetailingItemVM itemVM) : base(value, limitValue, checkValue,
                                              EDetailingRuleCheckType.eMinColumnLongReinfDiameter, itemVM) { }
    }
}
