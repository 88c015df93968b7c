/*
 * Result line for the maximum distance between longitudinal bars in a column; it reuses the
 * bar-distance base class with the column check type.
 */
using System.Collections.Generic;
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public class MaxColumnLongReinfDistanceECVM : MaxLongReinfBarsDistanceVM
    {
        /// <summary>
        /// Arguments are passed through in order; only the check type
        /// EDetailingRuleCheckType.eMaxColumnLongReinfDistance is added here.
        /// </summary>
        public MaxColumnLongReinfDistanceECVM(
            double value,
            double limitValue,
            double checkValue,
            double barDiameter,
            DetailingItemVM itemVM,
            IList<Point2D> bars)
            : base(
                value,
                limitValue,
                checkValue,
                barDiameter,
                itemVM,
                bars,
                EDetailingRuleCheckType.eMaxColumnLongReinfDistance)
        { }
    }
}
