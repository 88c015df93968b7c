/*
 * Cascade-deletes every surface member in the model whose name does not appear in the new geometry
 * selection. Surfaces are matched only by name.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

public sealed class NotSelectedMemberRemover : INotSelectedMemberRemover
{
    private readonly IAnalysisModelItemDeleteService deleteService;
    private readonly IStructuralAnalysisModelQuery modelQuery;

    public NotSelectedMemberRemover(IProxyServiceAdm<IAnalysisModelItemDeleteService> deleteServiceProxy,
        IProxyServiceAdm<IStructuralAnalysisModelQuery> modelQueryProxy)
    {
        deleteService = deleteServiceProxy.GetServiceProxy();
        modelQuery = modelQueryProxy.GetServiceProxy();
    }

    public void Remove(AnalysisModel model, IReadOnlyList<Member2DGeometry> newGeometrySelection)
    {
        // Names are compared exactly, and duplicate selection entries collapse into one. An empty
        // selection keeps no name, so every surface member is deleted.
        var namesOfSurfacesToKeep = new HashSet<string>(newGeometrySelection.Select(selectionItem => selectionItem.Name));
        // ToArray takes a snapshot of the surfaces to delete before the deletion loop changes the
        // model.
        var surfacesToDelete = modelQuery.OfType<StructuralSurfaceMember>(model.StructuralAnalysisModel)
            .Where(surface => !namesOfSurfacesToKeep.Contains(surface.Name)).ToArray();

        foreach (var surface in surfacesToDelete)
        {
            deleteService.CascadingRemoveItemFromModel(model, surface);
        }
    }
}
