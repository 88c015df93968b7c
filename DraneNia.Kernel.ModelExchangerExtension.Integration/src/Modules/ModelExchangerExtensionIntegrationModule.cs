/*
 * Wires the model exchanger extension into the IoC container by binding each contract to its
 * implementation, and declares the kernel's common module as a dependency. Registrations are
 * grouped by area in private helpers that ModuleManualRegistrations calls. Most bindings are plain
 * type registrations. The exchanger service, the model holder, and the BIM+ setting helper and
 * repository are registered as lazy singletons. The holder is wrapped by a logging decorator, and
 * the export item preparers are registered as a collection rather than as a single binding.
 */
using System.Collections.Generic;
using DraneNia.Kernel.Common.Implementation.Ioc;
using DraneNia.Kernel.Common.Integration.Modules;
using DraneNia.Kernel.Common.Models.Ioc;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelInspection;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Export;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.MappingRules;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Saf;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.AnalysisModelInspection;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.AnalysisModelModifications;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.Export;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.Ioc;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.MappingRules;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.Saf;
using DraneNia.Kernel.ModelExchangerExtension.Implementation.Services;
using ModelExchanger.Tools.Excel;

namespace DraneNia.Kernel.ModelExchangerExtension.Integration.Modules
{
    /// <summary>
    /// Registers the model exchanger extension (ADM with JSON, SAF and BIM+, cross-section mapping, mapping rules,
    /// export preparation, model changes) on top of the common kernel services. The model exchanger itself
    /// and the state holders (model holder, BIM+ setting and repository) are one per container.
    /// </summary>
    public sealed class ModelExchangerExtensionIntegrationModule : IntegrationModuleBase
    {
        /// <summary>
        /// The direct registrations come first, then the four area helpers; each helper binds its
        /// own contracts, so none relies on bindings made by another.
        /// </summary>
        protected override void ModuleManualRegistrations()
        {
            // Registered as a lazy singleton, so one exchanger service is created on first resolve
            // and then shared by everyone who asks for it.
            IocContainer.RegisterSingletonLazy<IModelExchangerService, ModelExchangerService>();
            // Open generic registrations: IProxyServiceAdm<T> for a given T resolves to
            // ProxyServiceAdm<T>, so each proxy kind needs one line whatever service it wraps.
            IocContainer.RegisterType(typeof(IProxyServiceAdm<>), typeof(ProxyServiceAdm<>));
            IocContainer.RegisterType(typeof(IProxyServiceJson<>), typeof(ProxyServiceJson<>));
            IocContainer.RegisterType(typeof(IProxyServiceExcel<>), typeof(ProxyServiceExcel<>));
            IocContainer.RegisterType(typeof(IProxyServiceBimPlus<>), typeof(ProxyServiceBimPlus<>));
            IocContainer.RegisterType<ICoreToJsonFileService, CoreToJsonFileService>();
            IocContainer.RegisterType<IJsonToCoreFileService, JsonToCoreFileService>();
            IocContainer.RegisterType<ICoreToExcelFileService, CoreToExcelFileService>();
            IocContainer.RegisterType<IExcelToCoreFileService, ExcelToCoreFileService>();
            IocContainer.RegisterType<ICoreToBimPlusService, CoreToBimPlusService>();
            IocContainer.RegisterType<ISafVersionService, SafVersionService>();
            IocContainer.RegisterType<IExcelWrapper, ExcelWrapper>();
            IocContainer.RegisterType<IMappingRulesStorageService, MappingRulesStorageService>();
            RegisterModelChanges();
            RegisterBimPlus();
            RegisterCrossSection();
            RegisterExport();
        }

        /// <summary>
        /// Declares the common kernel module as a dependency; a fresh list and module instance are
        /// built on every call.
        /// </summary>
        protected override IReadOnlyList<IntegrationModuleBase> DependentModules() => new List<IntegrationModuleBase> { new CommonIntegrationModule() };

        private void RegisterModelChanges()
        {
            IocContainer.RegisterType<IAnalysisModelInfo, AnalysisModelInfo>();
            IocContainer.RegisterType<IAnalysisModelInspector, AnalysisModelInspector>();
            IocContainer.RegisterType<IAnalysisModelErrorWarningInspector, AnalysisModelErrorWarningInspector>();
            IocContainer.RegisterType<IAnalysisModelChanger, AnalysisModelChanger>();
            IocContainer.RegisterType<IAnalysisModelPartialAdder, AnalysisModelPartialAdder>();
            // The holder keeps the current model, so it is a single instance; a per-resolve
            // registration would give each consumer its own separate holder.
            IocContainer.RegisterSingletonLazy<IAnalysisModelHolder, AnalysisModelHolder>();
            // Wraps the holder registered on the line above with the logging holder, so consumers
            // asking for IAnalysisModelHolder get the decorator around the shared holder.
            IocContainer.RegisterDecorator<IAnalysisModelHolder, LoggingAnalysisModelHolder>();
        }

        private void RegisterBimPlus()
        {
            IocContainer.RegisterType<IBimPlusApiConnectionInfoCreator, BimPlusApiConnectionInfoCreator>();
            IocContainer.RegisterType<IBimPlusHttpClientLight, BimPlusHttpClientLight>();
            IocContainer.RegisterType<IBimPlusLinkMaker, BimPlusLinkMaker>();
            // The setting helper and the repository hold BIM+ connection state, so, like the model
            // holder, each is a single instance.
            IocContainer.RegisterSingletonLazy<IBimPlusConnectionSettingHelper, BimPlusConnectionSettingHelper>();
            IocContainer.RegisterSingletonLazy<IBimPlusRepository, BimPlusRepository>();
        }

        private void RegisterCrossSection()
        {
            IocContainer.RegisterType<ICrossSectionMapper, CrossSectionMapper>();
            IocContainer.RegisterType<ICrossSectionMappingService, CrossSectionMappingService>();
            IocContainer.RegisterType<IFormCodeMapper, FormCodeMapper>();
            IocContainer.RegisterType<IProfileLibraryJsonReader, ProfileLibraryJsonReader>();
            IocContainer.RegisterType<IProfileLibraryService, ProfileLibraryService>();
            IocContainer.RegisterType<IRolledProfilesDatabaseEmbeddedFileService, RolledProfilesDatabaseEmbeddedFileService>();
        }

        private void RegisterExport()
        {
            IocContainer.RegisterType<IExportSelectionExtensions, ExportSelectionExtensions>();
            IocContainer.RegisterType<IExportModelPreparer, ExportModelPreparer>();
            IocContainer.RegisterType<IResultProgressMaker, ResultProgressMaker>();
            // Collection registrations: consumers receive all four preparers together, and, per
            // the contract, each one claims the objects it handles through IsResponsible; another
            // object kind needs only one more line here.
            IocContainer.RegisterToCollection<IExportItemPreparer, ExportILoadAnalysisObjectPreparer>();
            IocContainer.RegisterToCollection<IExportItemPreparer, ExportStructuralCurveMemberPreparer>();
            IocContainer.RegisterToCollection<IExportItemPreparer, ExportStructuralCurveMemberRibPreparer>();
            IocContainer.RegisterToCollection<IExportItemPreparer, ExportStructuralPointConnectionPreparer>();
        }
    }
}
