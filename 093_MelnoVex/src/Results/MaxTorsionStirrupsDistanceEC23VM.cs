/*
 * Variant of the torsion stirrup spacing result that also stores the cross-section width and
 * height beside the values held by its base.
 */
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public class MaxTorsionStirrupsDistanceEC23VM : MaxTorsionStirrupsDistanceECVM
    {
        /// <summary>
        /// All arguments except the section width and height go to the base constructor; those two
        /// are stored here and can be reassigned later.
        /// </summary>
        public MaxTorsionStirrupsDistanceEC23VM(
            double value,
            double limitValue,
            double checkValue,
            DetailingItemVM itemVM,
            double d,
            double alpha,
            double u,
            double cssWidth,
            double cssHeight,
            ShearModelItemVM shearItemVM,
            TorsionModelItemVM torsionItemVM)
            : base(
                value,
                limitValue,
                checkValue,
                itemVM,
                d,
                alpha,
                u,
                shearItemVM,
                torsionItemVM)
        {
            CssWidth = cssWidth;
            CssHeight = cssHeight;
        }

        public double CssWidth { get; set; }
        public double CssHeight { get; set; }
    }
}
