/*
 * The types here chain into a pipeline. IProfileLibraryJsonReader turns a database path into a
 * ProfileLibraryJsonModel. IProfileLibraryService turns that into the ProfileLibraryModel that
 * most of its lookups take. ICrossSectionMapper combines that model with an ExchangeCoreResult
 * into a CrossSectionMapping. ICrossSectionMappingService then sorts a mapping into ignored,
 * unmapped and mapped lists.
 */
using System;
using System.Collections.Generic;
using DraneNia.Kernel.Common.Contracts.Files;
using DraneNia.Kernel.ModelExchangerExtension.Models.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.Kernel.ModelExchangerExtension.Models.MappingRules;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Enums;

namespace DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection
{
    /// <summary>
    /// Maps the cross-sections of a model to the profile library, and keeps mapping and rules in step.
    /// </summary>
    public interface ICrossSectionMapper
    {
        /// <summary>
        /// The two Improve calls run in opposite directions, rules from mapping and mapping from
        /// rules. Both return nothing, so any result must land in the objects passed in or in the
        /// mapper's state.
        /// </summary>
        void ImproveRulesWithMapping(MappingRulesStorage rules, CrossSectionMapping mapping);

        void ImproveMappingWithRules(MappingRulesStorage rules, CrossSectionMapping mapping);

        CrossSectionMapping MapAdm(ProfileLibraryModel profileLibrary, ExchangeCoreResult exchange);
    }

    public interface ICrossSectionMappingService
    {
        /// <summary>
        /// GetIgnored returns analysis objects, while the other three return
        /// ProfileWholeNameMapping entries.
        /// </summary>
        IReadOnlyList<IAnalysisObject> GetIgnored(CrossSectionMapping storage);

        IReadOnlyList<ProfileWholeNameMapping> GetNotMapped(CrossSectionMapping storage);

        IReadOnlyList<ProfileWholeNameMapping> GetMapped(CrossSectionMapping storage);

        IReadOnlyList<ProfileWholeNameMapping> GetMappedAsSource(CrossSectionMapping storage);
    }

    /// <summary>
    /// Between the library's numeric form codes and FormCode.
    /// </summary>
    public interface IFormCodeMapper
    {
        /// <summary>
        /// Both directions return a nullable, so a code with no counterpart can yield null instead
        /// of a value.
        /// </summary>
        FormCode? MapFormCode(long tortetraFormCode);

        long? MapFormCode(FormCode formCode);

        FormCode MapFormCodeChange(FormCode oldCode, FormCode newCode);

        bool IsFormCodeChange(FormCode oldCode, FormCode newCode);

        /// <summary>
        /// The name-to-code lookup is passed in as a function; a lambda such as key =&gt;
        /// libraryService.FindFormCode(model, key) fits its Func&lt;string, long&gt; shape.
        /// </summary>
        string CheckMappingRule(MappingRule actualRule, Func<string, long> findFormCodeFunc);
    }

    public interface IProfileLibraryJsonReader
    {
        ProfileLibraryJsonModel Read(string databaseFullPath);
    }

    /// <summary>
    /// Looks up profile names in the rolled-profile library.
    /// </summary>
    public interface IProfileLibraryService
    {
        ProfileLibraryModel ReadFromJsonData(ProfileLibraryJsonModel jsonData);

        CrossSectionProfile GetProfileData(string wholeName);

        bool IsProfileNameInLibrary(ProfileLibraryModel profileLibraryModel, string name);

        ProfileWholeNameMapping FindProfileWholeName(ProfileLibraryModel profileLibraryModel, string wholeName);

        long FindFormCode(ProfileLibraryModel profileLibraryModel, string key);

        ISet<long> GetAllFormCodes(ProfileLibraryModel profileLibraryModel);

        /// <summary>
        /// The lookups narrow step by step: GetAllFormCodes gives the codes, GetProfileTypes gives
        /// the types for one code, and GetProfileCodes gives the codes for one code and type.
        /// </summary>
        IList<string> GetProfileTypes(ProfileLibraryModel profileLibraryModel, long formCode);

        IList<string> GetProfileCodes(ProfileLibraryModel profileLibraryModel, long formCode, string type);
    }

    /// <summary>
    /// The rolled-profile library that ships inside the program.
    /// </summary>
    public interface IRolledProfilesDatabaseEmbeddedFileService : IEmbeddedFileService
    {
    }
}
