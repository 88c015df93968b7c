/*
 * Records each structural surface's current edges, keyed by surface name. The dictionary has the
 * same shape as the original-edges argument that ResultsUpdater.Update takes.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    public sealed class SurfaceEdgesStartPointsQuery : ISurfaceEdgesStartPointsQuery
    {
        private readonly IStructuralAnalysisModelQuery modelQuery;

        public SurfaceEdgesStartPointsQuery(IProxyServiceAdm<IStructuralAnalysisModelQuery> modelQueryProxy)
        {
            modelQuery = modelQueryProxy.GetServiceProxy();
        }

        public IReadOnlyDictionary<string, IReadOnlyList<Curve<StructuralPointConnection>>> Get(AnalysisModel model)
        {
            var surfaces = modelQuery.OfType<StructuralSurfaceMember>(model.StructuralAnalysisModel);
            // ToDictionary throws if two surfaces share a name. The dictionary keeps the Edges
            // collections present at this call, so a later assignment of new edges to a surface
            // does not change it.
            return surfaces.ToDictionary(surface => surface.Name, surface => surface.Edges);
        }
    }
}
