using System.Collections.Generic;
using MelnoVex.Document;

namespace MelnoVex.Results
{
    /// <summary>
    /// Result line for the maximum spacing of longitudinal bars under torsion. It carries the
    /// wall-shape limit points, per-layer spacing lines and optional data for the offending corner
    /// and bars.
    /// </summary>
    public class MaxTorsionLongReinfDistanceECVM : OneDetailingRulesLineVM
    {
        /// <summary>
        /// The check type is fixed to eMaxTorsionLongReinfSpacing. The error corner and bar data
        /// start as null and are filled in only through SetErrCornerData and SetBarsData.
        /// </summary>
        public MaxTorsionLongReinfDistanceECVM(
            double value,
            double limitValue,
            double checkValue,
            DetailingItemVM itemVM,
            IList<Point2D> limitPoints)
            : base(
                value,
                limitValue,
                checkValue,
                EDetailingRuleCheckType.eMaxTorsionLongReinfSpacing,
                itemVM)
        {
            LimitPoints = limitPoints;
            // Starts as an empty list so callers can add layers without a null check.
            LayersBars = new List<MaxLongReinfBarsDistanceVM>();
            ErrCornerPoint = null;
            ErrBarsPoint = null;
            Bar1Name = null;
            Bar2Name = null;
        }

        /// <summary>
        /// Limit points as begin and end of wall shapes
        /// </summary>
        public IList<Point2D> LimitPoints { get; private set; }

        /// <summary>
        /// Spacing results for each layer, filled in by the caller after construction.
        /// </summary>
        public List<MaxLongReinfBarsDistanceVM> LayersBars { get; set; }

        /// <summary>
        /// Error corner point as end of wall shape
        /// </summary>
        public Point2D ErrCornerPoint { get; private set; }
        /// <summary>
        /// Error bar points as a begin of a wall shape, for example if two bars are close to each other
        /// </summary>
        public IList<Point2D> ErrBarsPoint { get; private set; }

        /// <summary>
        /// Stores both error locations together so the corner and bar points always describe the
        /// same failure. Either argument may be null.
        /// </summary>
        public void SetErrCornerData(Point2D errCornerPoint, IList<Point2D> errBarsPoint)
        {
            ErrCornerPoint = errCornerPoint;
            ErrBarsPoint = errBarsPoint;
        }

        public double BarDiameter1 { get; private set; }
        public double BarDiameter2 { get; private set; }
        public VALTETIAString Bar1Name { get; private set; }
        public VALTETIAString Bar2Name { get; private set; }

        /// <summary>
        /// bar1Data must not be null, because its name is read directly. bar2Data may be null,
        /// which leaves Bar2Name null, for example when only one bar is involved.
        /// </summary>
        public void SetBarsData(double barDiameter1, double barDiameter2, DetailingItemVM bar1Data, DetailingItemVM bar2Data)
        {
            BarDiameter1 = barDiameter1;
            BarDiameter2 = barDiameter2;
            Bar1Name = bar1Data.ItemName;
            Bar2Name = bar2Data?.ItemName;
        }
    }

}
