/*
 * Matches a FEM edge to a straight model edge by testing whether every FEM point lies on the line
 * through the edge's start and end nodes.
 */
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Geometry;
using Infrastructure.Geometry.Curves;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Shared.Models.Interfaces;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public sealed class EdgeMappingForLineService : IEdgeMappingService
    {
        public bool MapToGivenEdge(Curve<ICoordinate> edge, IReadOnlyList<Point> points)
        {
            var start = new Point(edge.NodeStart.X, edge.NodeStart.Y, edge.NodeStart.Z);
            var end = new Point(edge.NodeEnd.X, edge.NodeEnd.Y, edge.NodeEnd.Z);
            var edgeLine = new Line(start, end);

            // All is true for an empty list, and point order does not matter here, unlike in the
            // default end-point matcher.
            return points.All(item => edgeLine.IsPointOn(item));
        }
    }
}
