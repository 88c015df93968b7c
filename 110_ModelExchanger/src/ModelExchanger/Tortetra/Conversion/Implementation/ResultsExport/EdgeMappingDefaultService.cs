/*
 * Decides that a FEM edge matches a model edge when its first and last points equal the edge's
 * start and end nodes.
 */
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Geometry;
using ModelExchanger.AnalysisDataModel.Extensions;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Shared.Models.Interfaces;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public sealed class EdgeMappingDefaultService : IEdgeMappingService
    {
        /// <summary>
        /// Order matters here, so reversed points do not match, and First and Last throw
        /// InvalidOperationException on an empty list.
        /// </summary>
        public bool MapToGivenEdge(Curve<ICoordinate> edge, IReadOnlyList<Point> points) => edge.NodeStart.ToGeometryPoint() == points.First() && edge.NodeEnd.ToGeometryPoint() == points.Last();
    }
}
