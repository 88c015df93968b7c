using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.Subtypes.CrossSectionShape
{
    /// <summary>
    /// A point in the plane of a cross-section.
    /// </summary>
    public class Point2D
    {
        public Point2D()
        {
        }

        public Point2D(Length coordinateX, Length coordinateY)
        {
            CoordinateX = coordinateX;
            CoordinateY = coordinateY;
        }

        public Length CoordinateX { get; set; }

        public Length CoordinateY { get; set; }
    }
}
