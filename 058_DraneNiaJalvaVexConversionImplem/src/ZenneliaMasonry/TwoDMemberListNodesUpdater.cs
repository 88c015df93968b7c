/*
 * Rebuilds the nodes of every structural surface in the model from the new strip geometries. The
 * naming counter is loaded once from the existing nodes. That one counter is then handed to the
 * per-surface updater for each surface, so names of new nodes keep rising across all surfaces
 * instead of restarting per surface.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    internal sealed class TwoDMemberListNodesUpdater : ITwoDMemberListNodesUpdater
    {
        private readonly ITwoDMemberNodesUpdater nodesUpdater;
        private readonly IStructuralPointConnectionNamingCounterService namingCounterService;
        private readonly IStructuralAnalysisModelQuery modelQuery;

        public TwoDMemberListNodesUpdater(ITwoDMemberNodesUpdater nodesUpdater,
                                          IStructuralPointConnectionNamingCounterService namingCounterService, 
                                          IProxyServiceAdm<IStructuralAnalysisModelQuery> modelQueryProxy)
        {
            this.nodesUpdater = nodesUpdater;
            this.namingCounterService = namingCounterService;
            modelQuery = modelQueryProxy.GetServiceProxy();
        }

        public void UpdateNodes(AnalysisModel model, IReadOnlyList<Member2DGeometry> newGeometrySelection)
        {
            // Loading the counter before any surface is processed means it reflects only nodes
            // that existed before this run. The per-surface calls then advance the one shared
            // instance.
            var namingCounter = namingCounterService.LoadStructuralPointConnectionNamingCounter(model);
            var surfaces = modelQuery.OfType<StructuralSurfaceMember>(model.StructuralAnalysisModel);
            foreach (var surface in surfaces)
            {
                // Every structural surface is passed on, so each needs a geometry with its name in
                // newGeometrySelection if the per-surface updater looks one up.
                nodesUpdater.UpdateNodesOfSurface(model, surface, newGeometrySelection, namingCounter);
            }
        }
    }
}
