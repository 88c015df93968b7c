/*
 * Result lines for the minimum total longitudinal reinforcement area. The base line stores the
 * axial force, steel design strength, concrete area and the two coefficients beside the usual
 * values. The DIN variant adds a maximum area and the UNE variant a concrete design strength.
 */
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public class MinTotalLongReinfAsECVM : OneDetailingRulesLineVM
    {
        /// <summary>
        /// No item is passed in, so the base gets a new DetailingItemVM(0) with the fixed check
        /// type; the five extra inputs are kept as settable properties.
        /// </summary>
        public MinTotalLongReinfAsECVM(double value,
                                       double limitValue,
                                       double checkValue,
                                       double nEd,
                                       double fyd,
                                       double ac,
                                       double coeffForce,
                                       double coeffConcreteArea)
        : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMinTotalLongReinfAs, new DetailingItemVM(0))
        {
            NEd = nEd;
            Fyd = fyd;
            Ac = ac;
            CoeffForce = coeffForce;
            CoeffConcreteArea = coeffConcreteArea;
        }

        public double NEd { get; set; }
        public double Fyd { get; set; }
        public double Ac { get; set; }
        public double CoeffForce { get; set; }
        public double CoeffConcreteArea { get; set; }
    }

    /// <summary>
    /// DIN variant: all shared arguments are forwarded, and maxArea is stored as MaxArea.
    /// </summary>
    public class MinTotalLongReinfAsEC_DIN_VM : MinTotalLongReinfAsECVM
    {
        public MinTotalLongReinfAsEC_DIN_VM(double value,
                                       double limitValue,
                                       double checkValue,
                                       double nEd,
                                       double fyd,
                                       double ac,
                                       double coeffForce,
                                       double coeffConcreteArea,
                                       double maxArea)
        : base(value, limitValue, checkValue, nEd, fyd, ac, coeffForce, coeffConcreteArea)
        {
            MaxArea = maxArea;
        }

        public double MaxArea { get; set; }

    }

    /// <summary>
    /// UNE variant: all shared arguments are forwarded, and fcd is stored as Fcd.
    /// </summary>
    public class MinTotalLongReinfAsEC_UNE_VM : MinTotalLongReinfAsECVM
    {
        public MinTotalLongReinfAsEC_UNE_VM(double value,
                                       double limitValue,
                                       double checkValue,
                                       double nEd,
                                       double fyd,
                                       double ac,
                                       double coeffForce,
                                       double coeffConcreteArea,
                                       double fcd)
        : base(value, limitValue, checkValue, nEd, fyd, ac, coeffForce, coeffConcreteArea)
        {
            Fcd = fcd;
        }

        public double Fcd { get; set; }

    }
}
