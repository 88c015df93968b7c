/*
 * Re-maps the internal-force results of one updated surface onto its new geometry. UpdateEdges
 * looks up the surface's results by its name, keyed by edge index. For each original edge that has
 * results, it removes them from the model and passes them, with the original edge curve and the
 * new geometry, to the per-edge updater. The mapped results from all edges are collected and added
 * back in one call at the end.
 */
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Subtypes;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Results;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using System.Collections.Generic;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

internal sealed class ResultsEdgeUpdater : IResultsEdgeUpdater
{
    private readonly IInternalForcesOn2DEdgeQuery query;
    private readonly IResultsForEdgeUpdater resultsEdgeUpdater;
    private readonly IAnalysisModelService modelService;

    public ResultsEdgeUpdater(IInternalForcesOn2DEdgeQuery query,
                              IProxyServiceAdm<IAnalysisModelService> modelServiceProxy,
                              IResultsForEdgeUpdater resultsEdgeUpdater)
    {
        this.query = query;
        this.resultsEdgeUpdater = resultsEdgeUpdater;
        this.modelService = modelServiceProxy.GetServiceProxy();
    }

    public void UpdateEdges(AnalysisModel model,
                            IReadOnlyList<Curve<StructuralPointConnection>> originalEdges,
                            Member2DGeometry geometryOfUpdatedSurface)
    {
        var resultsPerEdge = query.GetResultsForSurface(model, geometryOfUpdatedSurface.Name);

        var results = new List<ResultAnalysis2DInternalForces>();

        // Only indices below the count of original edges are visited, so results keyed to higher
        // edge indices stay in the model untouched.
        for (int i = 0; i < originalEdges.Count; i++)
        {
            if (resultsPerEdge.ContainsKey(i))
            {
                foreach (var item in resultsPerEdge[i])
                {
                    modelService.RemoveItemFromModel(model, item);
                }

                // The removed results are still passed on here, because the mapped replacements
                // are built from them.
                var mapResult = resultsEdgeUpdater.Update(originalEdges[i], geometryOfUpdatedSurface, resultsPerEdge[i]);
                results.AddRange(mapResult);
            }
        }
        
        // Additions run only after every removal has happened; when no edge had results, an empty
        // list is added.
        modelService.AddItemsToModel(model, results);
    }
}
