/*
 * Builds a new model from a source model by copying its elements type by type, in the order the
 * dependency tree service gives. Subsoil elements come first and storeys last. When preparing for
 * import, storeys pass through the storey service, which sorts them and sets their heights. Plain
 * reordering copies every type unchanged. Internal-node point connections from one model can be
 * added to a target model, which is then reordered. Varying-section curve members are placed only
 * right after plain curve members, both in the copy and in the type queue handed out for the
 * exchange.
 */
using GarveNor.CodeContracts;
using DataModelDataAccess;
using ModelExchanger.Tortetra.Conversion.Contracts;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using DraneNia.JalvaVex.Conversion.Contracts.NordevanModelUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using DraneNia.JalvaVex.Conversion.Contracts.Storey;
using DraneNia.JalvaVex.Conversion.Implementation.Ioc;
using INordevanStoreyService = DraneNia.JalvaVex.Conversion.Contracts.Storey.INordevanStoreyService;

namespace DraneNia.JalvaVex.Conversion.Implementation.NordevanModelUtils;

internal sealed class NordevanModelService : INordevanModelService, IJalvaVexService
{
    private readonly INordevanModelDependencyTreeService dependencyTreeMaker;
    /// <summary>
    /// Per-type transforms that replace a plain copy of a type's elements. Only storeys have one,
    /// and it runs only when the context asks for workers.
    /// </summary>
    private readonly IDictionary<Type, Func<IList<INordevanObject>, INordevanObject[]>> workers = new Dictionary<Type, Func<IList<INordevanObject>, INordevanObject[]>>();

    public NordevanModelService(IProxyServiceNordevan<INordevanModelDependencyTreeService> dependencyTreeMaker, INordevanStoreyService storeyService)
    {
        this.dependencyTreeMaker = Guard.IsNotNull(dependencyTreeMaker, nameof(dependencyTreeMaker)).GetServiceProxy();
        workers.Add(typeof(NordevanStructuralStorey),
                    elementsForType =>
                    {
                        // Elements are cast to storeys, then deduplicated by height level, sorted
                        // and given heights by the storey service. The processed list goes into
                        // the new model in place of the original elements.
                        var storeyList = elementsForType!.Select(item => item as NordevanStructuralStorey).ToList();
                        var processedList = storeyService.PrepareStoreyList(storeyList);
                        return processedList.Select(item => item as INordevanObject).ToArray();
                    });
    }

    public NordevanModel? AddInternalNodes(NordevanModel? target, NordevanModel? source)
    {
        // Only internal-node point connections are taken. With no source, no such points or no
        // target, nothing is added, but a present target is still reordered.
        var points = source?.DependencyModel.GetElements(typeof(NordevanStructuralPointConnectionAsInternalNode));
        if (points is null || target is null)
        {
            return target is not null ? PutElementsInOrder(target) : null;
        }

        var joints = points.Select(item => item as NordevanStructuralPointConnectionAsInternalNode).ToList();

        foreach (var point in joints)
        {
            // A point is added only when the source holds a stored name entry for its parent's
            // type and name. A point without a parent passes nulls to that lookup.
            if (source.ContainsModelNameStorage(point?.Parent?.GetType(), point?.Parent?.Name))
            {
                target.Add(point!);
            }
        }

        return PutElementsInOrder(target);
    }

    public Queue<Type> GetDependencyTreeForTortetra()
    {
        var nordevanTypesQueue = new Queue<Type>();
        var dependencyTree = dependencyTreeMaker.MakeTree();

        while (dependencyTree.Count > 0)
        {
            var classType = dependencyTree.Dequeue();

            // Example: a tree of A, varying curve member, curve member, B gives A, curve member,
            // varying curve member, B. If plain curve members are absent from the tree, varying
            // ones are dropped entirely.
            if (classType == typeof(NordevanStructuralCurveMemberVarying))
            {
                continue;
            }

            nordevanTypesQueue.Enqueue(classType);

            if (classType != typeof(NordevanStructuralCurveMember))
            {
                continue;
            }

            nordevanTypesQueue.Enqueue(typeof(NordevanStructuralCurveMemberVarying));
        }

        return nordevanTypesQueue;
    }

    public NordevanModel? PrepareModelForImport(NordevanModel? nordevanModel)
    {
        var context = new NordevanModelServiceContext(nordevanModel, isRunWorkers: true);

        return PrepareModelInternal(context);
    }

    public NordevanModel? PutElementsInOrder(NordevanModel? nordevanModel)
    {
        var context = new NordevanModelServiceContext(nordevanModel, isRunWorkers: false);

        return PrepareModelInternal(context);
    }

    private NordevanModel? PrepareModelInternal(NordevanModelServiceContext context)
    {
        // Subsoil is copied before the tree run and storeys after it, so the tree run excludes
        // both. The new model receives elements in this order.
        var inAdvanceExcluded = new HashSet<Type> { typeof(NordevanSubsoil), };

        DoSet(inAdvanceExcluded, context);

        var doAfterExcluded = new HashSet<Type> { typeof(NordevanStructuralStorey), };
        RunTree(CreateForTreeRun(inAdvanceExcluded, doAfterExcluded), context);

        DoSet(doAfterExcluded, context);

        return context.ImprovedModel;
    }

    private ISet<Type> CreateForTreeRun(ISet<Type> inAdvance, ISet<Type> doAfter)
    {
        var result = new HashSet<Type>();
        result.UnionWith(inAdvance);
        result.UnionWith(doAfter);

        return result;
    }

    private void RunTree(ISet<Type> excluded, NordevanModelServiceContext context)
    {
        var dependencyTree = dependencyTreeMaker.MakeTree();

        while (dependencyTree.Count > 0)
        {
            var nordevanTypeForJob = dependencyTree.Dequeue();
            if (excluded.Contains(nordevanTypeForJob) || nordevanTypeForJob == typeof(NordevanStructuralCurveMemberVarying))
            {
                continue;
            }

            AddElementsForType(nordevanTypeForJob, context);

            if (nordevanTypeForJob != typeof(NordevanStructuralCurveMember))
            {
                continue;
            }

            AddElementsForType(typeof(NordevanStructuralCurveMemberVarying), context);
        }
    }

    private void DoSet(ISet<Type> data, NordevanModelServiceContext context)
    {
        foreach (var nordevanTypeForJob in data)
        {
            AddElementsForType(nordevanTypeForJob, context);
        }
    }

    private void AddElementsForType(Type nordevanTypeForJob, NordevanModelServiceContext context)
    {
        var nordevanObjectsForType = context.Source.DependencyModel.GetElements(nordevanTypeForJob);

        if (nordevanObjectsForType == null || nordevanObjectsForType.Any() == false)
        {
            return;
        }

        // The worker runs only for import preparation; otherwise the elements are copied as they
        // are. Types with no elements add nothing.
        context.ImprovedModel.Add(workers.ContainsKey(nordevanTypeForJob) && context.IsRunWorkers ? workers[nordevanTypeForJob](nordevanObjectsForType) : nordevanObjectsForType.ToArray());
    }
}

/// <summary>
/// Holds one preparation run: the source to read from, whether workers run, and a new empty model
/// that the run fills and returns.
/// </summary>
internal sealed class NordevanModelServiceContext
{
    public NordevanModelServiceContext(NordevanModel source, bool isRunWorkers)
    {
        IsRunWorkers = isRunWorkers;
        Source = Guard.IsNotNull(source, nameof(source));
    }

    public NordevanModel ImprovedModel { get; } = new NordevanModel();

    public bool IsRunWorkers { get; }

    public NordevanModel Source { get; }
}
