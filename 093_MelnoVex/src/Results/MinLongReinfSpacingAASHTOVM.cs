/*
 * Extends the minimum longitudinal bar spacing line with an IsPrecast flag; all other arguments,
 * including the detailing item, pass straight to the base constructor.
 */
namespace MelnoVex.Results
{
    public class MinLongReinfSpacingAASHTOVM : MinLongReinfSpacingVM
    {
        public bool IsPrecast { get; set; }

        public MinLongReinfSpacingAASHTOVM(double value, double limitValue, double checkValue, DetailingItemVM itemVM, double barDiameter, double secondBarDiameter, double k1, double k2, double dg, double minDistance, bool isPrecast) 
            : base(value, limitValue, checkValue, itemVM, barDiameter, secondBarDiameter, k1, k2, dg, minDistance)
        {
            IsPrecast = isPrecast;
        }
    }
}
