/*
 * Result line for the minimum column stirrup diameter, storing a fixed minimum, the largest
 * longitudinal bar diameter and its coefficient beside the base values.
 */
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public class MinColumnStirrupDiameterECVM : OneDetailingRulesLineVM
    {
        /// <summary>
        /// The first four arguments go to the base with the stirrup check type; minValue,
        /// maxLongReinfDiameter and diamCoeff are stored as MinValue, MaxLongReinfDiameter and
        /// MaxLongReinfDiameterCoeff.
        /// </summary>
        public MinColumnStirrupDiameterECVM(double value,
                                            double limitValue,
                                            double checkValue,
                                            DetailingItemVM itemVM,
                                            double minValue,
                                            double maxLongReinfDiameter,
                                            double diamCoeff)
            : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMinColumnStirrupDiameter, itemVM)
        {
            MinValue = minValue;
            MaxLongReinfDiameter = maxLongReinfDiameter;
            MaxLongReinfDiameterCoeff = diamCoeff;
        }

        public double MinValue { get; set; }
        public double MaxLongReinfDiameter { get; set; }
        public double MaxLongReinfDiameterCoeff { get; set; }
    }
}
