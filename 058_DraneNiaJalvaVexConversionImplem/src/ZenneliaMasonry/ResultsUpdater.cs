/*
 * Cleans up results after surface geometry has been replaced. It runs two removers in a fixed
 * order. First, results on 2D edges are removed against the new geometry selection. Then
 * out-of-bounds results are removed using the original surface edges, keyed by surface name.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;
using Subtypes = ModelExchanger.AnalysisDataModel.Subtypes;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    public sealed class ResultsUpdater : IResultsUpdater
    {
        private readonly IObsoleteInternalForcesOn2DEdgeResultsRemover resultsRemover;
        private readonly IOutOfBoundsResultsRemover outOfBoundsResultsRemover;

        public ResultsUpdater(IObsoleteInternalForcesOn2DEdgeResultsRemover resultsRemover, IOutOfBoundsResultsRemover outOfBoundsResultsRemover)
        {
            this.resultsRemover = resultsRemover;
            this.outOfBoundsResultsRemover = outOfBoundsResultsRemover;
        }

        public void Update(AnalysisModel model, IReadOnlyList<Member2DGeometry> newGeometrySelection, IReadOnlyDictionary<string, IReadOnlyList<Subtypes.Curve<StructuralPointConnection>>> originalSurfaceEdgeStartPoints)
        {
            resultsRemover.Remove(model, newGeometrySelection);
            outOfBoundsResultsRemover.Remove(model, originalSurfaceEdgeStartPoints);
        }
    }
}
