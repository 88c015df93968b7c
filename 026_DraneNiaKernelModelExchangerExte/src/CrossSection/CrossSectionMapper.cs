/*
 * Builds a cross-section mapping from an exchanged analysis model. It collects each structural
 * cross section, takes its profile name and looks that name up in a profile library. Cross
 * sections without a profile name go to the Ignored list. The two Improve methods copy names
 * between a mapping and a rules storage through the rules storage service: rules overwrite mapping
 * names, and mapped entries seed rules where none exist yet.
 */
using System.Linq;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Libraries;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.MappingRules;
using DraneNia.Kernel.ModelExchangerExtension.Models;
using DraneNia.Kernel.ModelExchangerExtension.Models.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.Kernel.ModelExchangerExtension.Models.MappingRules;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.CrossSection
{
    internal sealed class CrossSectionMapper : ICrossSectionMapper
    {
        /// <summary>
        /// Used only by MapAdm to resolve profile names into whole-name mappings.
        /// </summary>
        private readonly IProfileLibraryService profileLibraryService;
        /// <summary>
        /// Shared by both Improve methods, which treat a null rule lookup as "no rule for this
        /// source name".
        /// </summary>
        private readonly IMappingRulesStorageService mappingRulesStorageService;

        public CrossSectionMapper(
            IProfileLibraryService profileLibraryService,
            IMappingRulesStorageService mappingRulesStorageService)
        {
            this.profileLibraryService = profileLibraryService.IsNotNull(nameof(profileLibraryService));
            this.mappingRulesStorageService = mappingRulesStorageService.IsNotNull(nameof(mappingRulesStorageService));
        }

        /// <summary>
        /// Existing rules are never replaced. Entries that are unmapped or mapped as source are
        /// skipped, so only real user mappings become rules.
        /// </summary>
        public void ImproveRulesWithMapping(MappingRulesStorage rules, CrossSectionMapping mapping)
        {
            rules.IsNotNull(nameof(rules));
            mapping.IsNotNull(nameof(mapping));
            foreach (var item in mapping.Storage)
            {
                var value = item.Value;
                string existMapping = mappingRulesStorageService.GetRuleCrossSection(rules, value.SourceName);

                // Suggest rule only if doesnt exist for this file
                if (value.IsMapped && !value.IsMappedAsSource && existMapping == null)
                {
                    mappingRulesStorageService.AddRuleCrossSectionDirect(rules, value.SourceName, value.MappingName);
                }
            }
        }

        /// <summary>
        /// Changes only the MappingName of existing entries in place. The dictionary itself is not
        /// modified, so enumerating Storage stays valid. Entries without a rule keep their current
        /// name.
        /// </summary>
        public void ImproveMappingWithRules(MappingRulesStorage rules, CrossSectionMapping mapping)
        {
            rules.IsNotNull(nameof(rules));
            mapping.IsNotNull(nameof(mapping));
            foreach (var item in mapping.Storage)
            {
                var value = item.Value;
                string existMapping = mappingRulesStorageService.GetRuleCrossSection(rules, value.SourceName);
                if (existMapping != null)
                {
                    value.MappingName = existMapping;
                }
            }
        }

        /// <summary>
        /// Process exchange ADM to prepare set of all sections and prepare mapping info. 
        /// </summary>
        /// <param name="profileLibrary">library model</param>
        /// <param name="exchange">exchanged result model</param>
        /// <returns>mapping info</returns>
        public CrossSectionMapping MapAdm(ProfileLibraryModel profileLibrary, ExchangeCoreResult exchange)
        {
            var mapping = new CrossSectionMapping();
            // A null model or library, or any status other than Ok, yields an empty mapping
            // rather than an error.
            if (exchange?.Model == null ||
                profileLibrary == null ||
                exchange.Status != AdmChangeStatus.Ok)
            {
                return mapping;
            }

            // OfType skips every model object that is not a structural cross section.
            foreach (StructuralCrossSection css in exchange.Model.OfType<StructuralCrossSection>())
            {
                string profileName = GetProfileForCrossSection(css);
                // Covers kinds other than manufactured and compound, and also those kinds when
                // their Profile is null.
                if (profileName == null)
                {
                    mapping.Ignored.Add(css);
                    continue;
                }

                var cssMapping = profileLibraryService.FindProfileWholeName(profileLibrary, profileName);
                PutToData(mapping, cssMapping);
            }

            return mapping;
        }

        private static void PutToData(CrossSectionMapping mapping, ProfileWholeNameMapping wholeNameMapping)
        {
            // The indexer replaces any earlier entry, so cross sections that resolve to the same
            // SourceName end up as a single entry holding the last one processed.
            mapping.Storage[wholeNameMapping.SourceName] = wholeNameMapping;
        }

        /// <summary>
        /// Only the manufactured and compound kinds carry a Profile here. Any other kind returns
        /// null.
        /// </summary>
        private static string GetProfileForCrossSection(StructuralCrossSection css)
        {
            if (css is StructuralManufacturedCrossSection sManufacturedCs)
            {
                return sManufacturedCs.Profile;
            }

            if (css is StructuralCompoundCrossSection sCompoundCs)
            {
                return sCompoundCs.Profile;
            }

            return null;
        }
    }
}
