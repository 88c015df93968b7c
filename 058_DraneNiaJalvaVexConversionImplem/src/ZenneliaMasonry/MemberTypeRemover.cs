/*
 * Deletes every object of a given analysis type from a model, using a cascading delete for each
 * object. The query and delete services are resolved from their proxies once, in the constructor,
 * and reused for every call.
 */
using System.Linq;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

public sealed class MemberTypeRemover : IMemberTypeRemover
{
    private readonly IStructuralAnalysisModelQuery modelQuery;
    private readonly IAnalysisModelItemDeleteService deleteService;

    public MemberTypeRemover(IProxyServiceAdm<IAnalysisModelItemDeleteService> deleteService,
        IProxyServiceAdm<IStructuralAnalysisModelQuery> modelQuery)
    {
        this.modelQuery = modelQuery.GetServiceProxy();
        this.deleteService = deleteService.GetServiceProxy();
    }

    public void RemoveAllOfType<TAnalysisObject>(AnalysisModel model) where TAnalysisObject : IStructuralAnalysisObject
    {
        // The matches are copied into a list before any deletion starts, so the cascading removals
        // cannot change the sequence being iterated.
        foreach (var objectToRemove in modelQuery.OfType<TAnalysisObject>(model.StructuralAnalysisModel).ToList())
        {
            deleteService.CascadingRemoveItemFromModel(model, objectToRemove);
        }
    }
}
