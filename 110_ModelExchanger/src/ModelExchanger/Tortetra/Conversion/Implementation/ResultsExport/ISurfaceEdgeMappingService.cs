/*
 * Contract for finding the MappedEdgeIndex of the 2D member edge that matches a given list of
 * points.
 */
using GarveNor.Exceptions;
using Infrastructure.Geometry;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public interface ISurfaceEdgeMappingService
    {
        MappedEdgeIndex GetMappedEdgeIndexOfSameEdge(StructuralSurfaceMember member2D, IReadOnlyList<Point> points);
    }
}
