/*
 * Declares an internal step that takes one original curve edge, the updated surface's geometry and
 * a read-only list of results, and returns a read-only list of results instead of changing a
 * model.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Results;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="ResultsForEdgeUpdater"/>.
    /// </summary>
    internal interface IResultsForEdgeUpdater
    {
        IReadOnlyList<ResultAnalysis2DInternalForces> Update(Curve<StructuralPointConnection> originalEdge, Member2DGeometry geometryOfUpdatedSurface, IReadOnlyList<ResultAnalysis2DInternalForces> results);
    }
}
