/*
 * Maps the results of a single edge onto an updated surface geometry, one load case or combination
 * at a time. The grouper splits the edge's results by load case and combination. Each group is
 * passed to the mapping updater together with the original edge and the new geometry. The mapped
 * results are concatenated in group order and returned.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Results;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

internal sealed class ResultsForEdgeUpdater : IResultsForEdgeUpdater
{
    private readonly IResultsToEdgeMappingUpdater updater;
    private readonly IResultGrouper resultGrouper;

    public ResultsForEdgeUpdater(IResultsToEdgeMappingUpdater updater,
                                 IResultGrouper resultGrouper)
    {
        this.updater = updater;
        this.resultGrouper = resultGrouper;
    }

    public IReadOnlyList<ResultAnalysis2DInternalForces> Update(Curve<StructuralPointConnection> originalEdge,
                                                                Member2DGeometry geometryOfUpdatedSurface,
                                                                IReadOnlyList<ResultAnalysis2DInternalForces> results)
    {
        var internalForcesToAdd = new List<ResultAnalysis2DInternalForces>();
        // Grouping keeps results of different load cases and combinations apart, so each Map call
        // sees only one of them.
        var formForEachLoadCaseAndLoadCombination = resultGrouper.Group(results);

        foreach (var formForLoadCaseAndLoadCombination in formForEachLoadCaseAndLoadCombination)
        {
            var mappedResult = updater.Map(originalEdge,
                                           geometryOfUpdatedSurface,
                                           formForLoadCaseAndLoadCombination);
            internalForcesToAdd.AddRange(mappedResult);
        }

        return internalForcesToAdd;
    }
}
