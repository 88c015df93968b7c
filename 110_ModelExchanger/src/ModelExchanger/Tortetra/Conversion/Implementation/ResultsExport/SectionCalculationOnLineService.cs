/*
 * Measures a point's section on a straight edge as its straight distance from the edge's start
 * node, in meters.
 */
using Infrastructure.Geometry;
using Infrastructure.Geometry.Curves;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Shared.Models.Interfaces;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public sealed class SectionCalculationOnLineService : ISectionCalculationService
    {
        public Length Calculate(Point pointOnCurve, Curve<ICoordinate> edge)
        {
            var start = new Point(edge.NodeStart.X, edge.NodeStart.Y, edge.NodeStart.Z);
            // For example, start (0,0,0) and point (3,4,0) give 5 m, and the point is not
            // projected onto the edge first.
            var curve = new Line(start, pointOnCurve);

            return Length.FromMeters(curve.Length());
        }
    }
}
