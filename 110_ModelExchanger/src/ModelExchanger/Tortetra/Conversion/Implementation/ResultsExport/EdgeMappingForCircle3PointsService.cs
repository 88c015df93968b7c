/*
 * Matches a FEM edge to a circular model edge by building a circle from all of the edge's nodes
 * and requiring every FEM point to lie on it.
 */
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Geometry;
using Infrastructure.Geometry.Curves;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Extensions;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Shared.Models.Interfaces;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public sealed class EdgeMappingForCircle3PointsService : IEdgeMappingService
    {
        public bool MapToGivenEdge(Curve<ICoordinate> edge, IReadOnlyList<Point> points)
        {
            IEnumerable<Point> nodes = edge.Nodes.Select(node => node.ToGeometryPoint());

            // Only Arc3Points builds a Circle3Points; any other shape that reaches here, which the
            // strategy limits to CircleCenterPoint, is read as a center-based circle.
            CircularBase circle = edge.GeometricalShape == CurveGeometricalShape.Arc3Points 
                ? (CircularBase)new Circle3Points(nodes) 
                : new CircleCenterPoint(nodes);

            // All returns true for an empty point list, so an empty FEM edge matches any circle.
            return points.All(item => circle.IsPointOn(item));
        }
    }
}
