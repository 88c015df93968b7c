/*
 * Contract that reports, as a bool, whether a list of points maps onto the given edge curve.
 */
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Geometry;
using Infrastructure.Geometry.Curves;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Shared.Models.Interfaces;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public interface IEdgeMappingService
    {
        bool MapToGivenEdge(Curve<ICoordinate> edge, IReadOnlyList<Point> points);
    }
}
