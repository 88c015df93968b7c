/*
 * Registers the JalvaVex conversion contracts with their implementations in the module's
 * IocContainer. ModuleManualRegistrations first maps the exchange, modification, store and model
 * services, then calls RegisterUtils for interpolation, registry and process services, and
 * RegisterZenneliaMasonry for the masonry link export and the member, node and result services it
 * uses. Most contracts use RegisterType; the orchestrator and the conversion store use
 * RegisterSingletonLazy, the three item import improvers go into one collection, and one node
 * updater gets a decorator. DependentModules names the model exchanger extension module as the
 * only module this one builds on.
 */
using System.Collections.Generic;
using DraneNia.JalvaVex.Conversion.Contracts.Extensions;
using DraneNia.JalvaVex.Conversion.Contracts.IntegrationUtils;
using DraneNia.JalvaVex.Conversion.Contracts.ModelExchange;
using DraneNia.JalvaVex.Conversion.Contracts.ModelInfo;
using DraneNia.JalvaVex.Conversion.Contracts.Modification;
using DraneNia.JalvaVex.Conversion.Contracts.NordevanModelUtils;
using DraneNia.JalvaVex.Conversion.Contracts.NordevanObject;
using DraneNia.JalvaVex.Conversion.Contracts.Store;
using DraneNia.JalvaVex.Conversion.Contracts.Storey;
using DraneNia.JalvaVex.Conversion.Contracts.UpdateWorkflow;
using DraneNia.JalvaVex.Conversion.Contracts.Utils;
using DraneNia.JalvaVex.Conversion.Contracts.ZenneliaMasonry;
using DraneNia.JalvaVex.Conversion.Implementation.Extensions;
using DraneNia.JalvaVex.Conversion.Implementation.IntegrationUtils;
using DraneNia.JalvaVex.Conversion.Implementation.Ioc;
using DraneNia.JalvaVex.Conversion.Implementation.ModelExchange;
using DraneNia.JalvaVex.Conversion.Implementation.ModelInfo;
using DraneNia.JalvaVex.Conversion.Implementation.Modification;
using DraneNia.JalvaVex.Conversion.Implementation.NordevanModelUtils;
using DraneNia.JalvaVex.Conversion.Implementation.NordevanObject;
using DraneNia.JalvaVex.Conversion.Implementation.Store;
using DraneNia.JalvaVex.Conversion.Implementation.Storey;
using DraneNia.JalvaVex.Conversion.Implementation.UpdateWorkflow;
using DraneNia.JalvaVex.Conversion.Implementation.Utils;
using DraneNia.JalvaVex.Conversion.Implementation.Utils.Interpolation;
using DraneNia.JalvaVex.Conversion.Implementation.Utils.Processes;
using DraneNia.JalvaVex.Conversion.Implementation.Utils.WindowsRegistry;
using DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;
using DraneNia.JalvaVex.Conversion.Models.Configuration;
using ModelExchanger.Tortetra.DataAccess.Contracts;
using ModelExchanger.Tortetra.DataAccess.Implementation.Attributes;
using DraneNia.Kernel.Common.Implementation.Ioc;
using DraneNia.Kernel.ModelExchangerExtension.Integration.Modules;
using UnitsNet;

namespace DraneNia.JalvaVex.Conversion.Integration.Modules
{
    /// <summary>
    /// Registers the main program's conversion services (058) on top of the model exchanger extension; the
    /// Nordevan module (006, 110) is reached through its orchestrator, one per container.
    /// </summary>
    public sealed class JalvaVexConversionIntegrationModule : IntegrationModuleBase
    {
        /// <summary>
        /// Returns a new list on each call, with one ModelExchangerExtensionIntegrationModule as
        /// the only dependency.
        /// </summary>
        protected override IReadOnlyList<IntegrationModuleBase> DependentModules() => new List<IntegrationModuleBase> { new ModelExchangerExtensionIntegrationModule() };

        protected override void ModuleManualRegistrations()
        {
            // RegisterSingletonLazy gives every consumer in this container the same orchestrator
            // instance, so each exchange service resolved here works with the same one.
            IocContainer.RegisterSingletonLazy<INordevanModuleOrchestrator, NordevanModuleOrchestrator>();
            // Uses the Type overload because C# type arguments cannot be open generics; any closed
            // IProxyServiceNordevan<T> then resolves to ProxyServiceNordevan<T> with the same T.
            IocContainer.RegisterType(typeof(IProxyServiceNordevan<>), typeof(ProxyServiceNordevan<>));
            // The two exchange directions are separate contracts, each with its own implementation
            // class.
            IocContainer.RegisterType<IExchangeNordevanToAdm, ExchangeNordevanToAdm>();
            IocContainer.RegisterType<IExchangeAdmToNordevan, ExchangeAdmToNordevan>();
            IocContainer.RegisterType<IAdmModelInformationCalculator, AdmModelInformationCalculator>();
            IocContainer.RegisterType<INordevanModelModificator, NordevanModelModificator>();
            IocContainer.RegisterType<INordevanModelImportImprover, NordevanModelImportImprover>();
            // RegisterToCollection puts these three improvers under one contract,
            // INordevanModelItemImportImprover, instead of one replacing another; a further
            // improver would be added the same way.
            IocContainer.RegisterToCollection<INordevanModelItemImportImprover, NordevanModelImportLoadCaseImprover>();
            IocContainer.RegisterToCollection<INordevanModelItemImportImprover, NordevanModelImportPointActionFreeImprover>();
            IocContainer.RegisterToCollection<INordevanModelItemImportImprover, NordevanModelImportCurveActionFreeImprover>();
            IocContainer.RegisterType<INordevanModelExportNameFixer, NordevanModelExportNameFixer>();
            IocContainer.RegisterType<INordevanModelCrossSectionModificator, NordevanModelCrossSectionModificator>();
            // Registered as a lazy singleton like the orchestrator, so the profile library and
            // file paths one service sets on it are what the next service resolved from this
            // container reads.
            IocContainer.RegisterSingletonLazy<ITortetraConversionStoreService, TortetraConversionStoreService>();
            // The implementation class is named TortetraTortetraConversionUtils, unlike its
            // contract, so searching for the contract's name alone does not find it.
            IocContainer.RegisterType<ITortetraConversionUtils, TortetraTortetraConversionUtils>();
            IocContainer.RegisterType<INordevanObjectExtensions, NordevanObjectExtensions>();
            IocContainer.RegisterType<IIntegrationUtils, IntegrationUtils>();
            IocContainer.RegisterType<INordevanObjectService, NordevanObjectService>();
            IocContainer.RegisterType<INordevanModelInformationService, NordevanModelInformationService>();
            IocContainer.RegisterType<IUpdateDeleteExcludeService, UpdateDeleteExcludeService>();
            IocContainer.RegisterType<INordevanStoreyService, NordevanStoreyService>();
            IocContainer.RegisterType<INordevanModelService, NordevanModelService>();
            // INordevanAttributeService is served by NordevanClassGuidPreparator, whose name does
            // not follow the contract's.
            IocContainer.RegisterType<INordevanAttributeService, NordevanClassGuidPreparator>();
            RegisterUtils();
            RegisterZenneliaMasonry();
        }

        private void RegisterUtils()
        {
            IocContainer.RegisterType<ILinearInterpolationService, LinearInterpolationService>();
            IocContainer.RegisterType<IWindowsRegistryService, WindowsRegistryService>();
            // A factory registration: the container takes the ProcessService from this lambda,
            // built around a ProcessConfiguration from its parameterless constructor, instead of
            // resolving constructor arguments itself.
            IocContainer.RegisterType<IProcessService>(() => new ProcessService(new ProcessConfiguration()));
        }

        private void RegisterZenneliaMasonry()
        {
            // The export service comes first; the registrations after it cover extraction,
            // launching, writing a stream to a file, and the member, node and result services
            // grouped below.
            IocContainer.RegisterType<IZenneliaMasonryLinkExportService, ZenneliaMasonryLinkExportService>();
            IocContainer.RegisterType<IZenneliaMasonryExtractionService, ZenneliaMasonryExtractionService>();
            IocContainer.RegisterType<IZenneliaLauncher, ZenneliaLauncher>();
            IocContainer.RegisterType<IStreamToFileService, StreamToFileService>();
            // Four member remover contracts, each mapped to the class of the same name without the
            // leading I.
            IocContainer.RegisterType<INonSelectedMembersRemover, NonSelectedMembersRemover>();
            IocContainer.RegisterType<INotSelectedMemberRemover, NotSelectedMemberRemover>();
            IocContainer.RegisterType<INon2DMemberRemover, Non2DMemberRemover>();
            IocContainer.RegisterType<IMemberTypeRemover, MemberTypeRemover>();
            IocContainer.RegisterType<ISurfaceEdgesStartPointsQuery, SurfaceEdgesStartPointsQuery>();
            // Node updaters at three levels: node geometry, a list of 2D members, and a single 2D
            // member.
            IocContainer.RegisterType<INodesGeometryUpdater, NodesGeometryUpdater>();
            IocContainer.RegisterType<ITwoDMemberListNodesUpdater, TwoDMemberListNodesUpdater>();
            IocContainer.RegisterType<ITwoDMemberNodesUpdater, TwoDMemberNodesUpdater>();
            // Registers TwoDMemberNodesUpdaterResultEdge as a decorator of the
            // ITwoDMemberNodesUpdater contract registered just above, so it wraps
            // TwoDMemberNodesUpdater rather than replacing it.
            IocContainer.RegisterDecorator<ITwoDMemberNodesUpdater, TwoDMemberNodesUpdaterResultEdge>();
            IocContainer.RegisterType<IUnusedNodesInModelRemover, UnusedNodesInModelRemover>();
            IocContainer.RegisterType<IStructuralPointConnectionService, StructuralPointConnectionService>();
            IocContainer.RegisterType<IStructuralPointConnectionNamingCounterService, StructuralPointConnectionNamingCounterService>();
            IocContainer.RegisterType<ILineCurvesCreator, LineCurvesCreator>();
            IocContainer.RegisterType<IStructuralSurfaceMemberUpdateService, StructuralSurfaceMemberUpdateService>();
            // Result services follow: updaters for results, edges and edge mapping, then a query,
            // a builder, a grouper and an interpolator of magnitudes.
            IocContainer.RegisterType<IResultsUpdater, ResultsUpdater>();
            IocContainer.RegisterType<IResultsEdgeUpdater, ResultsEdgeUpdater>();
            IocContainer.RegisterType<IResultsForEdgeUpdater, ResultsForEdgeUpdater>();
            IocContainer.RegisterType<IResultsToEdgeMappingUpdater, ResultsToEdgeMappingUpdater>();
            IocContainer.RegisterType<IResultsModelQuery, ResultsModelQuery>();
            IocContainer.RegisterType<IResultBuilder, ResultBuilder>();
            IocContainer.RegisterType<IResultGrouper, ResultGrouper>();
            IocContainer.RegisterType<IResultsMagnitudesInterpolator, ResultsMagnitudesInterpolator>();
            // 2D internal forces on edges have their own changer, query and two removers, one of
            // them for obsolete results.
            IocContainer.RegisterType<IResultAnalysis2DInternalForcesEdgeChanger, ResultAnalysis2DInternalForcesEdgeChanger>();
            IocContainer.RegisterType<IInternalForcesOn2DEdgeQuery, InternalForcesOn2DEdgeQuery>();
            IocContainer.RegisterType<IInternalForcesOn2DEdgeResultsRemover, InternalForcesOn2DEdgeResultsRemover>();
            IocContainer.RegisterType<IObsoleteInternalForcesOn2DEdgeResultsRemover, ObsoleteInternalForcesOn2DEdgeResultsRemover>();
            // Out-of-bounds results get a remover, a query and a builder of interpolation
            // parameters, beside ILinearInterpolationService from RegisterUtils.
            IocContainer.RegisterType<IOutOfBoundsResultsRemover, OutOfBoundsResultsRemover>();
            IocContainer.RegisterType<IOutOfBoundsResultsQuery, OutOfBoundsResultsQuery>();
            IocContainer.RegisterType<IOutOfBoundsResultsInterpolationParametersBuilder, OutOfBoundsResultsInterpolationParametersBuilder>();
            IocContainer.RegisterType<IOriginalEdgeToNewEdgeDirectionComparer, OriginalEdgeToNewEdgeDirectionComparer>();
            IocContainer.RegisterType<IStripPointsToSectionsCalculator, StripPointsToSectionsCalculator>();
            // A general contract for the UnitsNet Length type: any service in this container that
            // asks for IEqualityComparer<Length> receives LengthEqualityComparer.
            IocContainer.RegisterType<IEqualityComparer<Length>, LengthEqualityComparer>();
        }
    }
}
