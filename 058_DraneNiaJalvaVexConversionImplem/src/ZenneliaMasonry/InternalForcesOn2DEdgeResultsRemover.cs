/*
 * Deletes a named 2D member's internal-force results on every edge except the listed ones, by
 * changing the model in place through the analysis model service.
 */
using System.Linq;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Results;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    public sealed class InternalForcesOn2DEdgeResultsRemover : IInternalForcesOn2DEdgeResultsRemover
    {
        private readonly IResultsModelQuery resultsModelQuery;
        private readonly IAnalysisModelService modelService;

        public InternalForcesOn2DEdgeResultsRemover(IProxyServiceAdm<IAnalysisModelService> admProxy,
            IResultsModelQuery resultsModelQuery)
        {
            this.resultsModelQuery = resultsModelQuery;
            this.modelService = admProxy.GetServiceProxy();
        }

        public void Remove(AnalysisModel model, string name, params int[] indexesOfEdgesToKeep)
        {
            var internalForcesOn2DEdgeResults = resultsModelQuery.GetResultAnalysis2DInternalForces(model);
            // ToArray builds the full list before any removal, so the model is not changed while
            // the query is still reading it. For edges 0 to 3 with keep = {1}, edges 0, 2 and 3
            // are removed. An empty keep list removes all results for that name.
            var resultsToRemove = internalForcesOn2DEdgeResults
                .Where(result => result.Member2D.Name == name && !indexesOfEdgesToKeep.Contains(result.Edge))
                .ToArray();

            foreach (ResultAnalysis2DInternalForces resultToRemove in resultsToRemove)
            {
                modelService.RemoveItemFromModel(model, resultToRemove);
            }
        }
    }
}
