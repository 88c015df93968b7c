/*
 * Builds an XEP_Rectangle from the first four points of a shape's inner working polygon, taken in
 * the order bottom-right, top-right, top-left, bottom-left. The side lengths are measured from
 * those points.
 */
namespace ZalraVanProperties.Model.Concrete.ReinfPosition
{
    using System.Windows.Media;

    using ZalraVan.Model.Abstract.CrossSection;

    using static XEP_ReinfPositionsCalculator;

    /// <summary>
    /// Prove some extra method for preparation for positions calculation.
    /// </summary>
    public static class XEP_PositionsCalcHelp
    {
        /// <summary>
        /// Create <see cref="XEP_Rectangle"/> from <see cref="XEP_Polygon"/>.
        /// </summary>
        /// <param name="cssShape">Input shape.</param>
        /// <returns>Output rectangle.</returns>
        public static XEP_Rectangle CreateRectFromPoints(IXEP_Shape cssShape)
        {
            // The shape must implement IXEP_ShapeInner and its polygon must hold at least four
            // points; otherwise the cast or the indexing below throws.
            var points = GetPointCollection4Shape(cssShape);

            // (2)        (1)
            // topleft    topright
            // (3)        (0)
            // bottomLeft bottomright
            var widthVec = points[2] - points[1];
            // Width is measured from top-right to top-left, and height from bottom-right to
            // top-right. Only the lengths are used, so the direction of each vector does not
            // matter. For example, the points (2,0), (2,1), (0,1), (0,0) give width 2 and height
            // 1.
            var heightVec = points[1] - points[0];

            var width = widthVec.Length;
            var height = heightVec.Length;

            var rectangle4Output = new XEP_Rectangle()
                                   {
                                       Width = width,
                                       Height = height,
                                       BottomRight = points[0],
                                       TopRight = points[1],
                                       TopLeft = points[2],
                                       BottomLeft = points[3]
                                   };

            return rectangle4Output;
        }

        private static PointCollection GetPointCollection4Shape(IXEP_Shape cssShape)
        {
            // The rectangle gets its points from a clone, so the shape's own polygon collection
            // stays separate from it.
            return ((IXEP_ShapeInner)cssShape).InnerWorkingPolygon.Points.Clone();
        }
    }
}
