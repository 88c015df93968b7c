/*
 * Holds conversion state shared between callers: the profile library and the mapping-rules and
 * rolled-profiles file paths, each settable at any time. Clear sets all three back to null.
 */
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using DraneNia.JalvaVex.Conversion.Contracts.Store;
using DraneNia.Kernel.ModelExchangerExtension.Models.CrossSection;

namespace DraneNia.JalvaVex.Conversion.Implementation.Store
{
    internal sealed class TortetraConversionStoreService : ITortetraConversionStoreService, IJalvaVexService
    {
        public ProfileLibraryModel? ProfileLibrary { get; set; }

        public string? MappingRulesFileFullPath { get; set; }

        public string? RolledProfilesRepoFileFullPath { get; set; }

        public void Clear()
        {
            ProfileLibrary = null;
            MappingRulesFileFullPath = null;
            RolledProfilesRepoFileFullPath = null;
        }
    }
}
