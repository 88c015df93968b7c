/*
 * Deletes structural point connections that no other object in the analysis model references. This
 * clears nodes left unused after surfaces get new nodes, while keeping any node that a surface or
 * another object still points to.
 */
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    public sealed class UnusedNodesInModelRemover : IUnusedNodesInModelRemover
    {
        private readonly IAnalysisModelService modelService;
        private readonly IStructuralAnalysisModelQuery structuralAnalysisModelQuery;
        private readonly IAnalysisModelQuery modelQuery;

        public UnusedNodesInModelRemover(IProxyServiceAdm<IStructuralAnalysisModelQuery> structuralAnalysisModelQueryProxy,
                                         IProxyServiceAdm<IAnalysisModelQuery> modelQueryProxy,
                                         IProxyServiceAdm<IAnalysisModelService> modelServiceProxy)
        {
            modelService = modelServiceProxy.GetServiceProxy();
            structuralAnalysisModelQuery = structuralAnalysisModelQueryProxy.GetServiceProxy();
            modelQuery = modelQueryProxy.GetServiceProxy();
        }

        public void Remove(AnalysisModel model)
        {
            // Only StructuralPointConnection objects are considered; other model items are never
            // removed here.
            var nodes = structuralAnalysisModelQuery.OfType<StructuralPointConnection>(model.StructuralAnalysisModel);
            foreach (var node in nodes)
            {
                // The reference check runs for each node just before its own removal, so a node is
                // deleted only if nothing references it at that moment.
                if (!modelQuery.IsReferencedByOtherObjects(model, node))
                {
                    modelService.RemoveItemFromModel(model, node);
                }
            }
        }
    }
}
