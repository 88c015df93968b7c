/*
 * Moves model data between the main program's data server and Nordevan models in both directions.
 * On export, TortetraToNordevanExchange hands the server and a selection to
 * CReverseNordevanMapping, whose ProcessType reads the selected elements of each type through a
 * NordevanDsElementMapper and runs that type's fixers over them. On import and update, a mapper is
 * built on the server and the model goes to DataServerWriter, which writes objects type by type
 * through the fixers of CFixersToTortetraRepository. The update first reads an image of the server
 * with TortetraDataServerDataReader and deletes through CAdmDelete. The export, import and update
 * entry points catch exceptions into their result with the Error status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Export;
using DataModelConversion.ConversionUtils.NordevanData;
using DataModelConversion.ConversionUtils.Utils;
using DataModelConversionNative;
using DataModelDataAccess;
using DataServer;
using DraneNia.JalvaVex.Conversion.Contracts.NordevanModelUtils;
using DraneNia.JalvaVex.Conversion.Integration.Tortetra;
using DraneNia.JalvaVex.Conversion.Models.NordevanData;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace DataModelConversion
{
    /// <summary>
    /// The main program's data server to a Nordevan model.
    /// </summary>
    public partial class TortetraToNordevanExchange
    {
        /// <summary>
        /// The selection arrives as a number and is reinterpreted as a pointer to an sDsItemMap.
        /// The flags argument is always 0.
        /// </summary>
        public unsafe AdmModelExportResult Exchange(ExportConfigurationTortetraToNordevan exportConfiguration, IUnknown* dataServer, long selection)
        {
            return ExchangeInternal(exportConfiguration, dataServer, 0, (sDsItemMap*)selection);
        }

        /// <summary>
        /// Overload for callers that hold the server as a ulong address; it casts the address to
        /// IUnknown* and forwards.
        /// </summary>
        public unsafe AdmModelExportResult Exchange(ExportConfigurationTortetraToNordevan exportConfiguration, ulong dataServer, long selection)
        {
            return Exchange(exportConfiguration, (IUnknown*)dataServer, selection);
        }

        private static unsafe AdmModelExportResult ExchangeInternal(ExportConfigurationTortetraToNordevan exportConfiguration, void* dataServer, int flags, sDsItemMap* selection)
        {
            // Failure is the starting status. It is kept only when the configuration is missing or
            // DsServer.From finds no server behind the pointer.
            var result = new AdmModelExportResult { Status = AdmChangeStatus.Failure };
            if (exportConfiguration == null || DsServer.From(dataServer) == null)
            {
                return result;
            }

            try
            {
                var dependencyTree = JalvaVexConversionIntegrationService.Instance().GetConversionService<INordevanModelService>().GetDependencyTreeForTortetra();
                // Disposing the mapping right after Map drops its element mapper; result.Mapping
                // keeps only what Map returned.
                using (var mapping = new CReverseNordevanMapping((IEP_DsHandler*)dataServer, selection))
                {
                    result.Mapping = mapping.Map(exportConfiguration, dependencyTree);
                }

                // Map can report a failure through ExportException instead of throwing. That
                // exception's OriginalException then decides between Ok and Error.
                result.Exception = result.Mapping.ExportException?.OriginalException;
                result.Status = result.Exception == null ? AdmChangeStatus.Ok : AdmChangeStatus.Error;
            }
            catch (Exception exception)
            {
                result.Exception = exception;
                result.Status = AdmChangeStatus.Error;
            }

            return result;
        }
    }

    public partial class CReverseNordevanMapping
    {
        /// <summary>
        /// Set by PrepareExportContext and read by ProcessType and Mapper. DisposeInternal clears
        /// it, so ProcessType relies on PrepareExportContext having run first.
        /// </summary>
        private NordevanDsElementMapper m_mapper;

        /// <summary>
        /// Only the server handler and selection pointers are stored here; the element mapper is
        /// made later, in PrepareExportContext.
        /// </summary>
        public unsafe CReverseNordevanMapping(IEP_DsHandler* dataServer, sDsItemMap* selection)
        {
            m_pDS = dataServer;
            m_selection = selection;
            m_reflectionCache = new ReflectionCache();
        }

        private unsafe ExportContextTortetraToNordevan PrepareExportContext(ExportConfigurationTortetraToNordevan exportConfiguration)
        {
            // The mapper works on the server behind m_pDS, with the dependency tree from the
            // conversion service.
            m_mapper = new NordevanDsElementMapper(DsServer.From(m_pDS), JalvaVexConversionIntegrationService.Instance().GetConversionService<INordevanModelService>().GetDependencyTreeForTortetra());
            return new ExportContextTortetraToNordevan(null) { ExportConfiguaration = exportConfiguration };
        }

        /// <summary>
        /// Makes the Nordevan objects of one type from the elements of its class that the selection takes; the
        /// fixers of the type decide which elements are exported and finish each object.
        /// </summary>
        private unsafe void ProcessType(ExportContextTortetraToNordevan exportContext, Type nordevanType, AdmModelExchangeInformation exchangeInformation)
        {
            // A type with no valid class id, or whose container the selection leaves out, is
            // skipped and reports no progress.
            _GUID classId = NordevanDsElementMapper.ClassId(nordevanType);
            if (!NordevanPropertyUtils.IsGuidValid(classId) || !IsContainerInSelection(&classId))
            {
                return;
            }

            // The properties of the type that hold a material are found once per type, so every
            // object read below can register the materials it uses.
            var materialProperties = m_reflectionCache.GetReflection(nordevanType).GetPropertyInfo().Where(property => property.PropertyType == typeof(NordevanStructuralMaterial)).ToList();
            // Iterates a copy of the class's elements taken before any fixer runs.
            foreach (var element in m_mapper.Server.OfClass(classId).ToList())
            {
                // An element is taken only when the selection contains it and the fixers accept it
                // for export.
                if (!IsElementInSelection(&classId, element.Id) || !exportContext.Fixers.IsElementForExport(m_pDS, element.Pointer, nordevanType))
                {
                    continue;
                }

                try
                {
                    // The object is read first and then completed by the fixers from its source
                    // element. Only after that does IsValidType decide, so a rejected object is
                    // neither cached nor counted.
                    var item = m_mapper.Read(element, nordevanType);
                    exportContext.Fixers.FixWithSourceElem(m_pDS, element.Pointer, new FixWithSourceElemContext(null, exchangeInformation, item));
                    if (!exportContext.Fixers.IsValidType(item))
                    {
                        continue;
                    }

                    exportContext.NordevanProcessingCache.AddElem4Type(nordevanType, item);
                    foreach (var property in materialProperties)
                    {
                        exportContext.NordevanProcessingCache.AddUsedMaterial(item, property);
                    }

                    exportContext.NordevanProcessingCache.AddMaterialFromCompositeShapeDefinition(item);
                }
                catch (Exception exception)
                {
                    // The first failing element stops the whole type. The exception is stored in
                    // the cache, together with the object the mapper had already made for that
                    // element, if any, and the method returns without reporting progress.
                    exportContext.NordevanProcessingCache.ExportException = new ExportTortetraToNordevanException { OriginalException = exception, ExceptionObject = m_mapper.Objects.TryGetValue(element, out var failed) ? failed : null };
                    return;
                }
            }

            // Progress is the number of objects of the type that the cache holds, or 0 when it has
            // none. For example, if this call added 4 objects to an empty entry, it reports 4.
            exportContext.ExportConfiguaration.MakeProgress(nordevanType, exportContext.NordevanProcessingCache.NordevanProcessedTypes.TryGetValue(nordevanType, out var done) ? done.Count : 0);
        }

        private void DisposeInternal(bool disposing)
        {
            // The disposed flag makes later calls no-ops. Only the mapper reference is dropped;
            // the server and selection pointers stay as they are.
            if (!disposed)
            {
                m_mapper = null;
                disposed = true;
            }
        }

        internal NordevanDsElementMapper Mapper => m_mapper;
    }

    public partial class ProjectInformationConverter
    {
        /// <summary>
        /// The model and project information that the data server holds.
        /// </summary>
        public static unsafe void AddModelInfoToNordevan(IEP_DsHandler* dataServer, NordevanModel nordevanModel)
        {
            var server = DsServer.From(dataServer);
            // Nothing is added when there is no server or no model.
            if (server == null || nordevanModel == null)
            {
                return;
            }

            var mapper = new NordevanDsElementMapper(server, null);
            foreach (var informationType in new[] { typeof(NordevanModelInformation), typeof(NordevanProjectInformation) })
            {
                // Only the first element of each information class is read.
                var element = server.OfClass(NordevanDsElementMapper.ClassId(informationType)).FirstOrDefault();
                // Information the model already holds of that type is kept. Because of `?.Any() !=
                // true`, a null element list counts as empty, so the element is added.
                if (element != null && nordevanModel.DependencyModel.GetElements(informationType)?.Any() != true)
                {
                    nordevanModel.Add(mapper.Read(element, informationType));
                }
            }
        }
    }

    /// <summary>
    /// A Nordevan model into the main program's data server.
    /// </summary>
    public partial class NordevanToTortetraExchange
    {
        public unsafe AdmImportResultNordevanToTortetra Exchange(AdmModelExchangeContex context, NordevanModel nordevanModel, IUnknown* dataServer)
        {
            // CreateResult starts as an empty result, so callers can read it even on Failure. If
            // Create throws, it stays that empty result.
            var result = new AdmImportResultNordevanToTortetra { Status = AdmChangeStatus.Failure, CreateResult = new AdmModelCreateResult() };
            var server = DsServer.From(dataServer);
            if (context == null || nordevanModel == null || server == null)
            {
                return result;
            }

            try
            {
                // The dependency tree is fetched from the proxy twice: once for the mapper and
                // once for the writer's type order.
                var mapper = new NordevanDsElementMapper(server, context.AdmChangeBaseProxy.GetDependecyTree());
                result.CreateResult = DataServerWriter.Create(mapper, nordevanModel, context.AdmChangeBaseProxy.GetDependecyTree());
                result.Status = result.CreateResult.Status;
            }
            catch (Exception exception)
            {
                result.Exception = exception;
                result.Status = AdmChangeStatus.Error;
            }

            return result;
        }
    }

    /// <summary>
    /// Updates the main program's data server from a Nordevan model: what the model no longer holds is deleted
    /// (or kept out), what it holds anew is created, the rest updated.
    /// </summary>
    public partial class NordevanToTortaRia
    {
        public unsafe AdmUpdateResultNordevanToTortetra Update(AdmModelExchangeContex context, NordevanModel nordevanModel, void* dataServer)
        {
            var result = new AdmUpdateResultNordevanToTortetra();
            var server = DsServer.From(dataServer);
            if (context == null || nordevanModel == null || server == null)
            {
                return result;
            }

            try
            {
                var changeBase = context.AdmChangeBaseProxy;
                // Reads the server image for the classes the change base lists for model
                // preparation, with no item restriction.
                var stored = new TortetraDataServerDataReader().Read((ulong)dataServer, null, changeBase.GetAllNordevanClassGuidsForModelPreparation().ToArray());
                result.ChangeData = new AdmModelChangePreparator(changeBase).PrepareUpdateModel(stored, nordevanModel, context.DeleteElements);
                // Any preparation status other than Ok returns before the server is changed.
                if (result.ChangeData.Status != AdmChangeStatus.Ok)
                {
                    return result;
                }

                // The delete model is applied before creating and updating. Its result's status
                // does not enter the final status.
                var delete = new CAdmDelete();
                result.DeleteResult = delete.DeleteObjectsInNordevanDs((ulong)dataServer, result.ChangeData.DeleteModel);
                var mapper = new NordevanDsElementMapper(server, changeBase.GetDependecyTree());
                result.CreateResult = DataServerWriter.Create(mapper, result.ChangeData.CreateModel, changeBase.GetDependecyTree());
                result.UpdateResult = DataServerWriter.Update(mapper, result.ChangeData.UpdateModel, changeBase.GetDependecyTree());
                // The updated cross-sections stay while members use them; the final delete takes those no longer used.
                delete.DeleteObjectsInNordevanDs((ulong)dataServer, result.ChangeData.FinalDeleteModel.GetAllItems().Where(item => !NordevanDsElementMapper.IsReferenced(server, server.Find(item.DsType, item.DsId))).ToList());
                // Ok only when both the create and the update writes are Ok. A Warning from either
                // one, meaning objects the fixers rejected, makes the whole update Error.
                result.Status = result.CreateResult.Status == AdmChangeStatus.Ok && result.UpdateResult.Status == AdmChangeStatus.Ok ? AdmChangeStatus.Ok : AdmChangeStatus.Error;
            }
            catch (Exception exception)
            {
                result.Exception = exception;
                result.Status = AdmChangeStatus.Error;
            }

            return result;
        }
    }

    /// <summary>
    /// Writes the objects of a model, type by type in dependency order, through the fixers of their type: the
    /// fixer prepares the object, the element is written, then the fixer finishes it (the creation chain of the
    /// converter's file fixers).
    /// </summary>
    internal static class DataServerWriter
    {
        /// <summary>
        /// Create and Update differ only in the isUpdate flag passed to Write, which picks the
        /// fixer calls.
        /// </summary>
        public static AdmModelCreateResult Create(NordevanDsElementMapper mapper, NordevanModel model, Queue<Type> dependencyTree)
        {
            var result = new AdmModelCreateResult();
            result.Status = Write(mapper, model, dependencyTree, result.ExchangeInformation, result.Ingnored, false);
            return result;
        }

        public static AdmModelUpdateResult Update(NordevanDsElementMapper mapper, NordevanModel model, Queue<Type> dependencyTree)
        {
            var result = new AdmModelUpdateResult();
            result.Status = Write(mapper, model, dependencyTree, result.ExchangeInformation, result.Ingnored, true);
            return result;
        }

        private static unsafe AdmChangeStatus Write(NordevanDsElementMapper mapper, NordevanModel model, Queue<Type> dependencyTree, AdmModelExchangeInformation information, NordevanModel ignored, bool isUpdate)
        {
            var fixers = new CFixersToTortetraRepository();
            var pDs = mapper.Server.Handler;
            var invalid = new List<INordevanObject>();
            // Types come in dependency-tree order first, then types of model objects missing from
            // the tree; Distinct keeps each type once, at its first place. For example, a tree of
            // Material and CrossSection with objects of CrossSection and Storey gives Material,
            // CrossSection, Storey.
            var types = dependencyTree.Concat(model.AllObjects.Select(item => item.GetType())).Distinct().ToList();
            foreach (var type in types)
            {
                // An exact-type fixer wins, and the parent-type fixer is used only without one.
                // With neither, fixer is null and the object is written with no fixer steps after
                // the write.
                var fixer = fixers.GetFixerForType(type) ?? fixers.GetParentFixerForType(type);
                // Objects match on their exact runtime type, so each one is handled once, under
                // its own type.
                foreach (var item in model.AllObjects.Where(item => item.GetType() == type).ToList())
                {
                    // An object whose type has no valid class id goes to ignored without being
                    // written. It is not added to invalid, so on its own it leaves the status Ok.
                    if (!NordevanPropertyUtils.IsGuidValid(NordevanDsElementMapper.ClassId(type)))
                    {
                        ignored.Add(item);
                        continue;
                    }

                    var source = new FixWithSourceElemContext(model, information, item);
                    var context = new FixersTortetraContext { DataServer = pDs };
                    // Pre-write fixing runs before the element exists, and it is called even when
                    // fixer is null.
                    CFixersToTortetraRepository.FixSourceWithContext(fixer, &context, source);
                    var element = mapper.Write(item);
                    if (fixer != null)
                    {
                        // The fixer works on the written element first. The object is then written
                        // again into the same element, so changes the fixers made to it reach the
                        // server.
                        var done = isUpdate ? fixer.FixWithSourceElemUpdate(pDs, element.Pointer, source) : fixer.FixWithSourceElem(pDs, element.Pointer, source);
                        fixer.FixWithSourceElemAfterCreation(element.Pointer, item);
                        mapper.Write(item, element);
                        // The validity check receives the invalid list as it stands so far.
                        var valid = isUpdate ? fixer.IsUpdateValid(pDs, invalid, source) : fixer.IsCreationValid(pDs, invalid, source);
                        // An object whose fix step or validity check fails stays written in the
                        // server and is also reported in ignored.
                        if (!done || !valid)
                        {
                            invalid.Add(item);
                        }
                    }
                }
            }

            foreach (var item in invalid)
            {
                ignored.Add(item);
            }

            // Any rejected object turns the status to Warning.
            return invalid.Any() ? AdmChangeStatus.Warning : AdmChangeStatus.Ok;
        }
    }

    public partial class CFixersToTortetraRepository
    {
        public CFixersToTortetraRepository()
        {
            // Exact-type fixers, looked up first by DataServerWriter.
            m_fixers = new Dictionary<Type, CFixerToTortetra>
            {
                { typeof(NordevanStructuralMaterial), new CMaterialFixerToTortetra() },
                { typeof(NordevanStructuralCrossSection), new CCrossSectionFixerToTortetra() },
                { typeof(ModelExchanger.Tortetra.DataAccess.Models.Model.NordevanStructuralCurveMemberRib), new CStructuralCurveMemberRibFixerToTortetra() },
                { typeof(NordevanStructuralCurveActionOnBeam), new CurveActionOnBeamFixerToTortetra() },
                { typeof(NordevanStructuralCurveActionOnRib), new CurveActionOnRibFixerToTortetra() },
                { typeof(NordevanStructuralCurveActionOnSlabEdge), new CurveActionOnSlabEdgeToTortetra() },
                { typeof(NordevanStructuralCurveActionMomentOnSlabEdge), new StructuralCurveActionMomentOnSlabEdgeFixerToTortetra() },
                { typeof(NordevanStructuralPointActionOnNode), new CStructuralPointActionOnNodeFixerToTortetra() },
                { typeof(NordevanStructuralPointActionOnBeam), new CStructuralPointActionOnBeamFixerToTortetra() },
                { typeof(ModelExchanger.Tortetra.DataAccess.Models.Connections.NordevanRelConnectsRigidLink), new RigidArmFixerToTortetra() },
                { typeof(ModelExchanger.Tortetra.DataAccess.Models.Connections.NordevanRelConnectsRigidMember), new RigidLineFixerToTortetra() },
                { typeof(ModelExchanger.Tortetra.DataAccess.Models.Connections.NordevanRelConnectsRigidCross), new CrossLinkFixerToTortetra() },
                { typeof(ModelExchanger.Tortetra.DataAccess.Models.Model.NordevanStructuralSurfaceActionDistribution), new SurfaceActionDistributionFixerToTortetra() },
                { typeof(ModelExchanger.Tortetra.DataAccess.Models.Model.NordevanStructuralPointSupportNode), new PointSupportPointFixerToTortetra() },
                { typeof(ModelExchanger.Tortetra.DataAccess.Models.Model.NordevanStructuralPointConnectionAsInternalNode), new InternalNodeFixer() },
            };
            // The fallback for types that have no exact entry.
            m_parentFixers = new Dictionary<Type, CFixerToTortetra>
            {
                { typeof(NordevanStructuralCurveActionBase), new CurveActionFixerToTortetra() },
            };
        }
    }

    /// <summary>
    /// Reads the data server into its image: the items of the classes asked for.
    /// </summary>
    public partial class TortetraDataServerDataReader
    {
        /// <summary>
        /// The order of this array matters: the class ids and the combination index below follow
        /// it.
        /// </summary>
        private static readonly Type[] LoadTypes = { typeof(NordevanStructuralLoadGroup), typeof(NordevanStructuralLoadCase), typeof(NordevanStructuralLoadCombination) };

        public TortetraDataServerDataReader()
        {
            m_nordevanLoadGuids = LoadTypes.Select(NordevanDsElementMapper.ClassId).ToArray();
            // The position of the combination type in LoadTypes, which is 2.
            m_combinationContainerId = Array.IndexOf(LoadTypes, typeof(NordevanStructuralLoadCombination));
        }

        /// <param name="restriction">The items to read (by class and id); null: all of the classes.</param>
        /// <param name="classIds">The classes to read; none: every class.</param>
        public NordevanDataServer Read(ulong dataServer, NordevanDataServer restriction, params Guid[] classIds)
        {
            var image = new NordevanDataServer();
            var server = DsServer.From(dataServer);
            if (server == null)
            {
                // With no server behind the address, the result is an empty image.
                return image;
            }

            // A null or empty class list means no class filter. In that case no empty containers
            // are added below.
            var classes = classIds == null || classIds.Length == 0 ? null : new HashSet<Guid>(classIds);
            foreach (var element in server.Elements.Where(element => classes == null || classes.Contains(element.ClassId)))
            {
                // With a restriction, an element is kept only if the restriction's container for
                // its class holds an item with the same DsId. A class the restriction lacks loses
                // all of its elements.
                if (restriction == null || restriction.GetContainer(element.ClassId)?.GetAll().Any(item => item.DsId == element.Id) == true)
                {
                    // SpecificData is null when the dependency tree has no type for the class.
                    image.AddItem(new NordevanDataServerItem(element.ClassId, element.AdmId, element.Id, element.Name) { SpecificData = SpecificData(element.ClassId) });
                }
            }

            // Every class asked for gets a container even when the server holds no element of it,
            // so callers find it empty rather than missing.
            foreach (var classId in classes ?? Enumerable.Empty<Guid>())
            {
                if (image.GetContainer(classId) == null)
                {
                    image.AddContainer(new NordevanDataServerContainer(classId, NordevanType(classId)));
                }
            }

            return image;
        }

        /// <summary>
        /// Marks the combinations of the image as such.
        /// </summary>
        public void ReadCombinations(ulong dataServer, INordevanDataServerContainer combinations)
        {
            // A null container means nothing to do. Specific data already set is kept; only
            // missing data is filled in.
            foreach (var item in combinations?.GetAll() ?? new List<INordevanDataServerItem>())
            {
                item.SpecificData = item.SpecificData ?? new NordevanDataServerItemSpecificDataBase(typeof(NordevanStructuralLoadCombination));
            }
        }

        /// <summary>
        /// False when there is no server behind the address.
        /// </summary>
        public bool AreFEMResults(ulong dataServer) => DsServer.From(dataServer)?.AreFemResults == true;

        private static INordevanDataServerItemSpecificData SpecificData(Guid classId)
        {
            var type = NordevanType(classId);
            return type == null ? null : new NordevanDataServerItemSpecificDataBase(type);
        }

        private static Type NordevanType(Guid classId)
        {
            // Linear search of the dependency tree, which is fetched from the service on every
            // call; the result is null when no type has the class id.
            return JalvaVexConversionIntegrationService.Instance().GetConversionService<INordevanModelService>().GetDependencyTreeForTortetra()
                                                       .FirstOrDefault(type => NordevanDsElementMapper.ClassId(type) == classId);
        }
    }

    public partial class CAdmDelete
    {
        public AdmDeleteModelResult DeleteObjectsInNordevanDs(ulong pTortetraDsTarget, IList<INordevanDataServerItem> dataForDelete)
        {
            // Failure is returned only when there is no server. Otherwise the status is Ok, or
            // Warning if any item stays in NotDeletedElements.
            var result = new AdmDeleteModelResult { Status = AdmChangeStatus.Failure, NotDeletedElements = new NordevanDataServer() };
            var server = DsServer.From(pTortetraDsTarget);
            if (server == null)
            {
                return result;
            }

            foreach (var item in dataForDelete)
            {
                // An item whose element is not removed, whether it was not found or the removal
                // failed, is listed in NotDeletedElements.
                if (!server.Remove(server.Find(item.DsType, item.DsId)))
                {
                    result.NotDeletedElements.AddItem(item);
                }
            }

            result.Status = result.NotDeletedElements.IsEmpty() ? AdmChangeStatus.Ok : AdmChangeStatus.Warning;
            return result;
        }
    }

    public partial class CAdmIdHandler
    {
        /// <summary>
        /// Forgets which analysis-model object each element of the data server was made from or exported to.
        /// </summary>
        public static bool ReleaseAdmIdConnections(ulong dataServer)
        {
            var server = DsServer.From(dataServer);
            if (server == null)
            {
                // False when there is no server behind the address; otherwise every element is
                // cleared and the method returns true.
                return false;
            }

            foreach (var element in server.Elements)
            {
                // Guid.Empty marks an element that is linked to no analysis-model object.
                element.AdmId = Guid.Empty;
            }

            return true;
        }

        /// <summary>
        /// Overload that casts the pointer to a ulong address and forwards.
        /// </summary>
        public static unsafe bool ReleaseAdmIdConnections(IUnknown* dataServer) => ReleaseAdmIdConnections((ulong)dataServer);
    }
}

namespace DataModelConversion
{
    public partial class ModelExchangerServiceCallHelper
    {
        public static unsafe AdmUpdateResultNordevanToTortetra AdmUpdate(AdmModelExchangeContex exchangeContext, NordevanModel source, ulong dataServer)
        {
            // Overload that casts the ulong address to a pointer and forwards.
            return AdmUpdate(exchangeContext, source, (void*)dataServer);
        }

        /// <summary>
        /// Updates the target data server with the model of the source one (no results, with the loads).
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool UpdateWithRoundTrip(ulong dataServerSource, ulong dataServerTarget)
        {
            // The export takes the load objects and, through PrepareNoResultsExport, leaves
            // results out.
            var exportConfiguration = new ExportConfigurationTortetraToNordevan { ExportLoadObjects = true };
            exportConfiguration.PrepareNoResultsExport();
            // A selection of 0 passes a null sDsItemMap pointer.
            var export = new TortetraToNordevanExchange().Exchange(exportConfiguration, dataServerSource, 0L);
            // Any export status other than Ok stops the method before the target is touched.
            if (export.Status != AdmChangeStatus.Ok)
            {
                return false;
            }

            // The exported model goes into the target through a freshly prepared exchange context,
            // and only an Ok update result counts as success.
            return AdmUpdate(ModelExchangerUtils.PrepareExchangeContext(), export.Mapping.Model, dataServerTarget).Status == AdmChangeStatus.Ok;
        }
    }

    /// <summary>
    /// The exchange context and error texts of the main program's model exchange.
    /// </summary>
    public static class ModelExchangerUtils
    {
        public static AdmModelExchangeContex PrepareExchangeContext()
        {
            // The context is built with a null argument and a new, empty context data object.
            return new AdmModelExchangeContex(null) { Data = new AdmModelExchangeContextData() };
        }

        /// <summary>
        /// Forwards to the managed helper of the conversion utilities.
        /// </summary>
        public static string GetTortetraErrorMsg(Exception ex, string direction) => ConversionUtils.SafExchange.ModelExchangerUtilsManaged.GetTortetraErrorMsg(ex, direction);
    }
}
