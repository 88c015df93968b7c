/*
 * Coordinates cross-section changes to a model on import and on export. Both HandleImport and
 * HandleExport first call Read. Read loads the profile library from the store's path only once and
 * caches it, but reloads the mapping rules on every call. Import applies the mapping rules to
 * cross sections, optionally runs the transformation service in the Import workflow, and then runs
 * the import improver and wraps its result. Export rewrites cross sections through form codes
 * found in the profile library, then runs the export name fixer.
 */
using System.IO;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.MappingRules;
using DraneNia.Kernel.ModelExchangerExtension.Models.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Models.MappingRules;
using DraneNia.JalvaVex.Conversion.Contracts.Modification;
using DraneNia.JalvaVex.Conversion.Contracts.Store;
using DraneNia.JalvaVex.Conversion.Implementation.Ioc;
using DraneNia.JalvaVex.Conversion.Models.Modification;

namespace DraneNia.JalvaVex.Conversion.Implementation.Modification
{
    /// <summary>
    ///     Entry point for Tortetra model modification on import or export.
    /// </summary>
    internal sealed class NordevanModelModificator : INordevanModelModificator
    {
        private readonly INordevanModelImportImprover modelImportImprover;
        private readonly INordevanModelExportNameFixer nameFixer;

        private readonly IFormCodeMapper formCodeMapper;
        private readonly ITortetraConversionStoreService store;
        private readonly IProfileLibraryJsonReader profileLibraryJsonReader;
        private readonly IProfileLibraryService profileLibraryService;
        private readonly IMappingRulesStorageService rulesStorageService;
        private readonly ModelExchanger.Tortetra.DataAccess.Contracts.Modification.INordevanModelTransformationService transformationService;
        private readonly INordevanModelCrossSectionModificator cssModificator;

        /// <summary>
        /// This field is cached across calls. It stays null while the library file is absent, and
        /// once it has been read it is never reloaded.
        /// </summary>
        private ProfileLibraryModel profileLibrary;
        /// <summary>
        /// This field is replaced on every Read and holds an empty storage when the rules file is
        /// absent.
        /// </summary>
        private MappingRulesStorage rules;

        public NordevanModelModificator(
            INordevanModelCrossSectionModificator cssModificator,
            IFormCodeMapper formCodeMapper,
            ITortetraConversionStoreService store,
            IProfileLibraryJsonReader profileLibraryJsonReader,
            IProfileLibraryService profileLibraryService,
            IMappingRulesStorageService rulesStorageService,
            IProxyServiceNordevan<ModelExchanger.Tortetra.DataAccess.Contracts.Modification.INordevanModelTransformationService> transformationService,
            INordevanModelExportNameFixer nameFixer,
            INordevanModelImportImprover modelImportImprover)
        {
            this.modelImportImprover = Guard.IsNotNull(modelImportImprover, nameof(modelImportImprover));
            this.nameFixer = Guard.IsNotNull(nameFixer, nameof(nameFixer));
            this.cssModificator = Guard.IsNotNull(cssModificator, nameof(cssModificator));
            this.formCodeMapper = Guard.IsNotNull(formCodeMapper, nameof(formCodeMapper));
            this.store = Guard.IsNotNull(store, nameof(store));
            this.rulesStorageService = Guard.IsNotNull(rulesStorageService, nameof(rulesStorageService));
            this.profileLibraryJsonReader = Guard.IsNotNull(profileLibraryJsonReader, nameof(profileLibraryJsonReader));
            this.profileLibraryService = Guard.IsNotNull(profileLibraryService, nameof(profileLibraryService));
            // The field keeps the proxy returned by GetServiceProxy, not the proxy-service wrapper
            // that was injected.
            this.transformationService = Guard.IsNotNull(transformationService, nameof(transformationService)).GetServiceProxy();
        }

        public NordevanModelModificatorResult HandleImport(NordevanModelModificatorImportContext context)
        {
            Guard.IsNotNull(context, nameof(context));

            // Read must come first so that MapCrossSections uses the rules currently in the file.
            Read();
            MapCrossSections(context.Model);
            // The transformation runs after rule mapping, so it sees the mapped cross sections.
            // The import improver runs last, on the result of both.
            if (context.IsCssTransformationOn)
            {
                HandleCssChanges(context.Model);   
            }
            var result = modelImportImprover.Run(context.Model);
            return new NordevanModelModificatorResult(result);
        }

        public void HandleExport(DataModelDataAccess.NordevanModel model)
        {
            Guard.IsNotNull(model, "Invalid input");

            Read();
            MapCssForExport(model);
            nameFixer.Run(model);
        }

        private void MapCssForExport(DataModelDataAccess.NordevanModel model)
        {
            // Without a loaded profile library, no form codes can be looked up, so export leaves
            // cross sections unchanged.
            if (this.profileLibrary == null)
            {
                return;
            }
            
            cssModificator.ModifyCssForExport(
                model,
                profileName =>
                {
                    // Each profile name is resolved in two steps: the library gives a form code,
                    // and formCodeMapper then maps that code.
                    long formCode = profileLibraryService.FindFormCode(profileLibrary, profileName);
                    return formCodeMapper.MapFormCode(formCode);
                });
        }

        private void Read()
        {
            ReadProfileLibrary();
            ReadMappingRules();
        }

        private void ReadProfileLibrary()
        {
            // A missing file is checked again on the next call, so the library is loaded as soon
            // as the file appears.
            if (this.profileLibrary != null || !File.Exists(store.RolledProfilesRepoFileFullPath))
                return;

            var jsonModel = profileLibraryJsonReader.Read(store.RolledProfilesRepoFileFullPath);
            profileLibrary = profileLibraryService.ReadFromJsonData(jsonModel);
        }

        private void ReadMappingRules()
        {
            // Resetting before the existence check means a missing file leaves empty rules rather
            // than the rules read on an earlier call.
            rules = new MappingRulesStorage();
            if (!File.Exists(store.MappingRulesFileFullPath))
                return;

            rules = rulesStorageService.ReadJsonRules(store.MappingRulesFileFullPath);
        }

        private void MapCrossSections(DataModelDataAccess.NordevanModel model)
        {
            // ReadMappingRules always assigns a new storage first, so rules is null here only if
            // ReadJsonRules returned null.
            if (rules == null)
            {
                return;
            }
            
            // For each current cross section, the callback asks the rules service which cross
            // section the loaded rules assign to it.
            cssModificator.ModifyCssForMapping(model, actual => rulesStorageService.GetRuleCrossSection(rules, actual));
        }

        private void HandleCssChanges(DataModelDataAccess.NordevanModel model)
        {
            transformationService.TransformCrossSections(model, ModelExchanger.Tortetra.DataAccess.Contracts.Modification.NordevanObjectTransformationWorkflow.Import);
        }
    }
}
