using Infrastructure.Geometry;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Shared.Models.Interfaces;

namespace ModelExchanger.AnalysisDataModel.Extensions
{
    public static class AnalysisModelExtensions
    {
        /// <summary>
        /// The coordinate as a point of Infrastructure.Geometry.
        /// </summary>
        public static Point ToGeometryPoint(this ICoordinate coordinate) => new Point(coordinate.X, coordinate.Y, coordinate.Z);

        /// <summary>
        /// True for a local coordinate system that is set without a point or vector (X, Y, Z stay empty).
        /// </summary>
        public static bool IsGeneral(this CurveLCSType lcsType) =>
            lcsType != CurveLCSType.YByPoint && lcsType != CurveLCSType.YByVector && lcsType != CurveLCSType.ZByPoint &&
            lcsType != CurveLCSType.ZByVector && lcsType != CurveLCSType.CoordinatesVect3d;
    }
}
