/*
 * Replaces one surface's outline with nodes made from its new strip geometry. It finds the
 * geometry whose Name equals the surface name and creates a new model node for each strip point.
 * It then sets the surface's edges to line curves through those nodes and writes the surface back
 * through the model service. Nodes that were there before are not reused or removed here.
 */
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Geometry;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    internal sealed class TwoDMemberNodesUpdater : ITwoDMemberNodesUpdater
    {
        private readonly IStructuralPointConnectionService pointCreator;
        private readonly ILineCurvesCreator lineCurvesCreator;
        private readonly IAnalysisModelService modelService;

        public TwoDMemberNodesUpdater(IStructuralPointConnectionService pointCreator,
                                      ILineCurvesCreator lineCurvesCreator, 
                                      IProxyServiceAdm<IAnalysisModelService> modelServiceProxy)
        {
            this.pointCreator = pointCreator;
            this.lineCurvesCreator = lineCurvesCreator;
            modelService = modelServiceProxy.GetServiceProxy();
        }

        public void UpdateNodesOfSurface(AnalysisModel model, StructuralSurfaceMember surfaceToUpdate, IReadOnlyList<Member2DGeometry> newGeometrySelection, NamingCounter namingCounter)
        {
            // Single requires exactly one geometry with the surface's name; none or several throw
            // InvalidOperationException.
            var newGeometry = newGeometrySelection.Single(item => item.Name == surfaceToUpdate.Name);
            // ToArray runs all point creations now, adding every node to the model and using
            // counter numbers in strip order before the edges are built.
            var points = newGeometry.Strip.Select(vertex => pointCreator.Create(model, vertex, namingCounter)).ToArray();
            surfaceToUpdate.Edges = lineCurvesCreator.Create(points);
            // The surface object was already changed in place; this call passes the change on
            // through the model service.
            modelService.Update(model, surfaceToUpdate);
        }
    }
}
