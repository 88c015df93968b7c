using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Subtypes.CrossSectionShape;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.DataBuilders.SubTypes.CrossSectionShape
{
    /// <summary>
    /// Builds a point of a cross-section outline, at the origin unless WithCoordinates moves it.
    /// </summary>
    public class Point2DBuilder : BuilderBase<Point2D, Point2DBuilder>
    {
        private Length coordinateX = Length.Zero;
        private Length coordinateY = Length.Zero;

        protected override string NamePrefix => "P";

        protected override Point2D CreateModel() => new Point2D(coordinateX, coordinateY);

        public Point2DBuilder WithCoordinates(Length x, Length y)
        {
            coordinateX = x;
            coordinateY = y;
            return this;
        }
    }
}
