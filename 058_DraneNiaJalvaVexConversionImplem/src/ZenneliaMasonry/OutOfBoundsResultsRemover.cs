/*
 * Replaces the 2D internal-force results that the injected query reports as out of bounds for a
 * model. Remove asks the query for its responses, deletes every item listed in ResultsToRemove one
 * at a time through the model service, and then adds all ResultsToAdd from every response in one
 * batch.
 */
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.AnalysisDataModel.Results;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using System.Linq;
using System.Collections.Generic;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

public sealed class OutOfBoundsResultsRemover : IOutOfBoundsResultsRemover
{
    private readonly IAnalysisModelService modelService;
    private readonly IOutOfBoundsResultsQuery outOfBoundsResultsQuery;

    public OutOfBoundsResultsRemover(IProxyServiceAdm<IAnalysisModelService> admProxy,
                                     IOutOfBoundsResultsQuery outOfBoundsResultsQuery)
    {
        // The service proxy is fetched once, at construction, and reused for every Remove call on
        // this instance.
        this.modelService = admProxy.GetServiceProxy();
        this.outOfBoundsResultsQuery = outOfBoundsResultsQuery;
    }

    public void Remove(AnalysisModel model, IReadOnlyDictionary<string, IReadOnlyList<Curve<StructuralPointConnection>>> originalSurfaceEdgeStartPoints)
    {
        var results = outOfBoundsResultsQuery.Get(model, originalSurfaceEdgeStartPoints);
        foreach (var item in results.SelectMany(result => result.ResultsToRemove))
        {
            modelService.RemoveItemFromModel(model, item);
        }

        // ToArray turns the flattened additions into one array, so the service gets a single call
        // covering all responses; when the query returns nothing, an empty array is still passed.
        modelService.AddItemsToModel(model, results.SelectMany(result => result.ResultsToAdd).ToArray());
    }
}
