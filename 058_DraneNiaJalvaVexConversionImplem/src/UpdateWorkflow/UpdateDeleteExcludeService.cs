/*
 * Turns ignored object kinds and ignored groups from model information into a set of model types,
 * using the model-information service. That set is then used to drop containers of those types
 * from a list meant for deletion. The flattening variant returns the items held in the remaining
 * containers. Null inputs give empty results.
 */
using GarveNor.CodeContracts;
using DataModelDataAccess;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.Conversion.Contracts.ModelInfo;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using DraneNia.JalvaVex.Conversion.Contracts.UpdateWorkflow;
using DraneNia.JalvaVex.Conversion.Implementation.Ioc;
using DraneNia.JalvaVex.Conversion.Models.NordevanData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraneNia.JalvaVex.Conversion.Implementation.UpdateWorkflow;

internal sealed class UpdateDeleteExcludeService : IUpdateDeleteExcludeService, IJalvaVexService
{
    private readonly ISafAdmSafNordevanTypesInformation modelInfo;

    public UpdateDeleteExcludeService(IProxyServiceNordevan<ISafAdmSafNordevanTypesInformation> modelInfo)
    {
        this.modelInfo = Guard.IsNotNull(modelInfo, nameof(modelInfo)).GetServiceProxy();
    }

    public ISet<Type> Prepare(ISet<IgnoredObject>? elementsTypes)
    {
        if (elementsTypes == null)
        {
            return new HashSet<Type>();
        }

        var types = new HashSet<Type>();

        foreach (var item in elementsTypes)
        {
            // Types from all entries are merged; a type named by several entries appears once.
            types.UnionWith(modelInfo.GetTypesNordevan(item));
        }

        return types;
    }

    public ISet<Type> Prepare(ISet<IgnoredGroups>? elementsGroups)
    {
        if (elementsGroups == null)
        {
            return new HashSet<Type>();
        }

        var types = new HashSet<Type>();

        foreach (var item in elementsGroups)
        {
            types.UnionWith(modelInfo.GetTypesNordevan(item));
        }

        return types;
    }

    public ISet<Type> Prepare(NordevanModelInformation? modelInformation)
    {
        if (modelInformation == null)
        {
            return new HashSet<Type>();
        }

        // The set from ignored objects is widened with the group types, so the result covers both.
        var types = Prepare(modelInformation.IgnoredObjects);
        types.UnionWith(Prepare(modelInformation.IgnoredGroups));

        return types;
    }

    public IList<INordevanDataServerContainer> RemoveExcluded(IList<INordevanDataServerContainer>? itemsForDelete, NordevanModelInformation? modelInformation)
    {
        // A null or empty list gives a new empty list.
        if ((itemsForDelete?.Any() ?? false) == false)
        {
            return new List<INordevanDataServerContainer>();
        }

        var excluded = Prepare(modelInformation);
        if (!excluded.Any())
        {
            // With nothing excluded, the caller's own list is returned rather than a copy, so
            // changes to the result reach the input.
            return itemsForDelete;
        }

        // Otherwise a new list keeps only the containers whose type is not excluded.
        return itemsForDelete.Where(item => !excluded.Contains(item.NordevanType)).ToList();
    }

    public IList<INordevanDataServerItem> RemoveExcludedItems(IList<INordevanDataServerContainer>? itemsForDelete, NordevanModelInformation? modelInformation)
    {
        // Each remaining container contributes every item from GetAll, in container order.
        return RemoveExcluded(itemsForDelete, modelInformation)
                .SelectMany(item => item.GetAll())
                .ToList();
    }
}
